// The player's scene table: for each scene that src/ loads, the project's components it holds, each on its own
// GameObject (what the Unity scene files would hold; nothing of their art is written).
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvevia;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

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
        RegistraHud();
    }

    static void RegistraMenus()
    {
        Host.RegisterScene("menu", 0, Autor("menu", AutoriaMenu, typeof(CYVEVIACanvasStart), typeof(scriptVersao), typeof(IAP), typeof(CyveviaSettings)));
        Host.RegisterScene("avisoCompatibilidade", 1, Objs(typeof(avisoCompatibilidade)));
        Host.RegisterScene("avisoRecursos", 2, Objs(typeof(avisoRecursos)).Append(new ObjectSpec("txtUmAnuncio", typeof(Text), typeof(TraduzUmAdPoderaAparecer))).ToArray());
        Host.RegisterScene("LOAD1_cenaEscolhaOnibus", 3, Autor("LOAD1_cenaEscolhaOnibus", AutoriaOnibus, typeof(cenaEscolhaOnibus), typeof(listaOnibusRestritos)));
        Host.RegisterScene("LOAD1_cenaEscolhaOnibusMod", 4, Autor("LOAD1_cenaEscolhaOnibusMod", AutoriaOnibus, typeof(cenaEscolhaOnibus), typeof(listaOnibusRestritos), typeof(traduzCenaEscolhaMod)));
        Host.RegisterScene("LOAD2_cenaEscolhaSkin", 5, Autor("LOAD2_cenaEscolhaSkin", () => { var c = Cena<cenaEscolhaSkin>(); Liga(c.listaEscolhaSkin, c.textoNomeSkin, c.listaSkinsTrocouAtualizaVisualizacao); },
            typeof(cenaEscolhaSkin), typeof(TraduzCenaSkin), typeof(spawnBusuSkin)));
        Host.RegisterScene("LOAD2_cenaEscolhaSkinPasta", 6, Autor("LOAD2_cenaEscolhaSkinPasta", () => { var c = Cena<cenaEscolhaSkinPasta>(); Liga(c.listaEscolhaSkin, c.textoNomeSkin, c.listaSkinsTrocouAtualizaVisualizacao); },
            typeof(cenaEscolhaSkinPasta), typeof(TraduzCenaSkinPasta)));
        Host.RegisterScene("LOAD2_cenaEscolhaSkinMod", 7, Autor("LOAD2_cenaEscolhaSkinMod", () => { var c = Cena<cenaEscolhaSkinPastaMod>(); Liga(c.listaEscolhaSkin, c.textoNomeSkin, c.listaSkinsTrocouAtualizaVisualizacao); },
            typeof(cenaEscolhaSkinPastaMod), typeof(traduzCenaEscolhaModSkin)));
        Host.RegisterScene("LOAD3_cenaEscolhaMapa", 8, Autor("LOAD3_cenaEscolhaMapa", AutoriaMapa, typeof(cenaEscolhaMapa)));
        Host.RegisterScene("LOAD4_cenaEscolhaLinha", 9, Autor("LOAD4_cenaEscolhaLinha", () => { var c = Cena<cenaEscolhaLinha>(); Liga(c.listaEscolhaLinha, c.textoLinhaEscolhida, c.listaLinhasTrocouAtualizaVisualizacao); },
            typeof(cenaEscolhaLinha)));
    }

    // What the scene files author (dropdown options, slider ranges, linked objects, events), set before the scene's own Awake.
    static ObjectSpec[] Autor(string cena, Action autoria, params Type[] tipos)
    {
        AutoriaDaCena.porCena[cena] = autoria;
        return new[] { new ObjectSpec(cena, typeof(AutoriaDaCena)) }.Concat(Objs(tipos)).ToArray();
    }

    static T Cena<T>() where T : UnityEngine.Object => (T)UnityEngine.Object.FindObjectOfType(typeof(T));

    // the menu's toggles start off and call their handlers; its button group starts hidden, as its flag starts
    static void AutoriaMenu()
    {
        var m = Cena<CYVEVIACanvasStart>();
        m.grupoBotoesUIEntrada.SetActive(false);
        m.jogarANoite.isOn = m.jogarTempoLocal.isOn = m.jogarComChuva.isOn = m.tgMaisAds.isOn = m.tgSystemInfo.isOn = false;
        m.jogarANoite.onValueChanged.AddListener(_ => m.ToggleTempoAlterouNoite());
        m.jogarTempoLocal.onValueChanged.AddListener(_ => m.ToggleTempoAlterouHorarioLocal());
        m.tgSystemInfo.onValueChanged.AddListener(_ => m.ToggleMostrarSystemInfo());
    }

    static void AutoriaOnibus() { var c = Cena<cenaEscolhaOnibus>(); Liga(c.listaEscolhaBus, c.textoDaListaBus, c.AtualizaImagemDoBus); }

    static void AutoriaMapa()
    {
        var c = Cena<cenaEscolhaMapa>();
        Liga(c.listaEscolhaMapa, c.txtEscolhaMapa, c.listaMapasAtualizaImagem);
        c.usarSkinsDoMapa.onValueChanged.AddListener(_ => c.tgSkinsMapaAlterou());
    }

    // a selector's Dropdown shows its choice in the selector's caption Text and calls its preview method on change
    static void Liga(Dropdown d, Text legenda, UnityAction mudou)
    {
        d.captionText = legenda;
        d.onValueChanged.AddListener(_ => mudou());
    }
}

// Placed first in a scene: runs what that scene's file authors (Cenas.Autor), keyed by this object's name.
public class AutoriaDaCena : MonoBehaviour
{
    internal static readonly Dictionary<string, Action> porCena = new Dictionary<string, Action>();
    void Awake() => porCena[name]();
}
