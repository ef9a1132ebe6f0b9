// The player's scene table: for each scene that src/ loads, the project's components it holds, each on its own
// GameObject (what the Unity scene files would hold; nothing of their art is written).
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvevia;
using UnityEngine;

public static partial class Cenas
{
    // components that every scene of the game carries
    static readonly Type[] comuns = { typeof(ProtonPaths) };

    static ObjectSpec[] Objs(params Type[] tipos) =>
        comuns.Concat(tipos).Select(t => new ObjectSpec(t.Name, t)).ToArray();

    public static void Registra()
    {
        RegistraMenus();
        RegistraOpcoes();
        RegistraJogo();
        RegistraTrafego();
        RegistraMapas();
    }

    static void RegistraMenus()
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
    }
}
