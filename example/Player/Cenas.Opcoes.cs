// The player's scene table, options, mods, saved games, purchases and credits: see Cenas.cs.
using System;
using Cyvevia;
using UnityEngine;

public static partial class Cenas
{
    static void RegistraOpcoes()
    {
        Host.RegisterScene("opcoes novas", 10, Objs(typeof(CenaOpcoesNovas), typeof(TraduzCenaOpcoesNovas)));
        Host.RegisterScene("op som", 11, Objs(typeof(CyveviaCanvasMenuOpcoes), typeof(TraduzCenaOpSom), typeof(traduzCanvasOpVozes)));
        Host.RegisterScene("op jogo", 12, Objs(typeof(CyveviaCanvasMenuOpcoes), typeof(TraduzCenaOpJogo)));
        Host.RegisterScene("op graficos", 13, Objs(typeof(CyveviaCanvasMenuOpcoes), typeof(TraduzCenaOpGraficos)));
        Host.RegisterScene("op extras", 14, Objs(typeof(CyveviaCanvasMenuOpcoes), typeof(cenaOpcoesExtras)));
        Host.RegisterScene("op extras 2", 15, Objs(typeof(CyveviaCanvasMenuOpcoes), typeof(traduzCenaExtras2)));
        Host.RegisterScene("cenaMods", 16, Objs(typeof(cenaMods), typeof(traduzCenaMods)));
        Host.RegisterScene("cenaModManager", 17, Objs(typeof(cenaModManager), typeof(traduzModManager)));
        Host.RegisterScene("MOD_letreiros", 18, Objs(typeof(cenaModLetreiro), typeof(traduzCenaModsLetreiro)));
        Host.RegisterScene("cenaSavegames", 19, Objs(typeof(cenaCarregaSavegames), typeof(traduzCarregaSavegames)));
        Host.RegisterScene("cenaComprasAntes1", 20, Objs(typeof(cenaComprasAntes1), typeof(adsPBS), typeof(IAPComprar), typeof(TraduzCenaComprar)));
        Host.RegisterScene("cenaAgradecimentos", 21, Objs(typeof(cenaAgradecimentos), typeof(traduzCenaSobre)));
        Host.RegisterScene("cenaSenha", 22, Objs(typeof(TraduzCenaSenha)));
    }
}
