// The player's scene table: for each scene that src/ loads, the project's components it holds, each on its own
// GameObject (what the Unity scene files would hold; nothing of their art is written).
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvevia;
using UnityEngine;

public static class Cenas
{
    // components that every scene of the game carries
    static readonly Type[] comuns = { typeof(ProtonPaths) };

    static ObjectSpec[] Objs(params Type[] tipos) =>
        comuns.Concat(tipos).Select(t => new ObjectSpec(t.Name, t)).ToArray();

    public static void Registra()
    {
        Host.RegisterScene("menu", 0, Objs(typeof(CYVEVIACanvasStart), typeof(scriptVersao), typeof(IAP)));
        Host.RegisterScene("avisoCompatibilidade", 1, Objs(typeof(avisoCompatibilidade)));
        Host.RegisterScene("avisoRecursos", 2, Objs(typeof(avisoRecursos), typeof(TraduzUmAdPoderaAparecer)));
        Host.RegisterScene("LOAD1_cenaEscolhaOnibus", 3, Objs(typeof(cenaEscolhaOnibus), typeof(listaOnibusRestritos)));
        Host.RegisterScene("LOAD1_cenaEscolhaOnibusMod", 4, Objs(typeof(cenaEscolhaOnibus), typeof(listaOnibusRestritos), typeof(traduzCenaEscolhaMod)));
        Host.RegisterScene("LOAD2_cenaEscolhaSkin", 5, Objs(typeof(cenaEscolhaSkin), typeof(TraduzCenaSkin), typeof(spawnBusuSkin)));
        Host.RegisterScene("LOAD2_cenaEscolhaSkinPasta", 6, Objs(typeof(cenaEscolhaSkinPasta), typeof(TraduzCenaSkinPasta)));
        Host.RegisterScene("LOAD2_cenaEscolhaSkinMod", 7, Objs(typeof(cenaEscolhaSkinPastaMod), typeof(traduzCenaEscolhaModSkin)));
        Host.RegisterScene("LOAD3_cenaEscolhaMapa", 8, Objs(typeof(cenaEscolhaMapa)));
        Host.RegisterScene("LOAD4_cenaEscolhaLinha", 9, Objs(typeof(cenaEscolhaLinha)));
        Host.RegisterScene("opcoes novas", 10, Objs(typeof(CenaOpcoesNovas), typeof(TraduzCenaOpcoesNovas)));
        Host.RegisterScene("op som", 11, Objs(typeof(CyveviaCanvasMenuOpcoes), typeof(TraduzCenaOpSom), typeof(traduzCanvasOpVozes)));
        Host.RegisterScene("op jogo", 12, Objs(typeof(CyveviaCanvasMenuOpcoes), typeof(TraduzCenaOpJogo)));
        Host.RegisterScene("op graficos", 13, Objs(typeof(CyveviaCanvasMenuOpcoes), typeof(TraduzCenaOpGraficos)));
        Host.RegisterScene("op extras", 14, Objs(typeof(CyveviaCanvasMenuOpcoes), typeof(cenaOpcoesExtras)));
        Host.RegisterScene("op extras 2", 15, Objs(typeof(CyveviaCanvasMenuOpcoes), typeof(traduzCenaExtras2)));
        Host.RegisterScene("cenaMods", 16, Objs(typeof(cenaMods), typeof(traduzCenaMods)));
        Host.RegisterScene("cenaModManager", 17, Objs(typeof(cenaModManager), typeof(traduzModManager), typeof(DownloadMod)));
        Host.RegisterScene("MOD_letreiros", 18, Objs(typeof(cenaModLetreiro), typeof(traduzCenaModsLetreiro)));
        Host.RegisterScene("cenaSavegames", 19, Objs(typeof(cenaCarregaSavegames), typeof(traduzCarregaSavegames)));
        Host.RegisterScene("cenaComprasAntes1", 20, Objs(typeof(cenaComprasAntes1), typeof(adsPBS), typeof(IAPComprar), typeof(TraduzCenaComprar)));
        Host.RegisterScene("cenaAgradecimentos", 21, Objs(typeof(cenaAgradecimentos), typeof(traduzCenaSobre)));
        Host.RegisterScene("cenaSenha", 22, Objs(typeof(TraduzCenaSenha)));
        Host.RegisterScene("saida", 23, Objs());
        Host.RegisterScene("XXPCPRELOAD", 34, new ObjectSpec("cyveviaRootPreload", typeof(cyveviaRootPreload)));
        for (int i = 0; i < 10; i++)
            Host.RegisterScene("anuncioVideoProprio" + i, 24 + i, Objs(typeof(avisoSoParaColaborador)));
    }
}
