// The player's scene table: for each scene that src/ loads, the project's components it holds, each on its own
// GameObject (what the Unity scene files would hold; nothing of their art is written).
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvevia;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// what the menu scene files set in the editor, done before the scene's own Awake (first object of the scene):
// a selector's Dropdown shows its choice in the selector's caption Text and calls its preview method on change;
// the menu's toggles start off and call their handlers.
public class LigaCena : MonoBehaviour
{
    void Awake()
    {
        if (Ache<CYVEVIACanvasStart>() is CYVEVIACanvasStart m)
        {
            m.jogarANoite.isOn = m.jogarTempoLocal.isOn = m.jogarComChuva.isOn = m.tgMaisAds.isOn = m.tgSystemInfo.isOn = false;
            m.jogarANoite.onValueChanged.AddListener(_ => m.ToggleTempoAlterouNoite());
            m.jogarTempoLocal.onValueChanged.AddListener(_ => m.ToggleTempoAlterouHorarioLocal());
            m.tgSystemInfo.onValueChanged.AddListener(_ => m.ToggleMostrarSystemInfo());
        }
        if (Ache<cenaEscolhaOnibus>() is cenaEscolhaOnibus b) Liga(b.listaEscolhaBus, b.textoDaListaBus, b.AtualizaImagemDoBus);
        if (Ache<cenaEscolhaSkin>() is cenaEscolhaSkin s) Liga(s.listaEscolhaSkin, s.textoNomeSkin, s.listaSkinsTrocouAtualizaVisualizacao);
        if (Ache<cenaEscolhaSkinPasta>() is cenaEscolhaSkinPasta p) Liga(p.listaEscolhaSkin, p.textoNomeSkin, p.listaSkinsTrocouAtualizaVisualizacao);
        if (Ache<cenaEscolhaSkinPastaMod>() is cenaEscolhaSkinPastaMod sm) Liga(sm.listaEscolhaSkin, sm.textoNomeSkin, sm.listaSkinsTrocouAtualizaVisualizacao);
        if (Ache<cenaEscolhaMapa>() is cenaEscolhaMapa mp)
        {
            Liga(mp.listaEscolhaMapa, mp.txtEscolhaMapa, mp.listaMapasAtualizaImagem);
            mp.usarSkinsDoMapa.onValueChanged.AddListener(_ => mp.tgSkinsMapaAlterou());
        }
        if (Ache<cenaEscolhaLinha>() is cenaEscolhaLinha l) Liga(l.listaEscolhaLinha, l.textoLinhaEscolhida, l.listaLinhasTrocouAtualizaVisualizacao);
    }

    static T Ache<T>() where T : UnityEngine.Object => (T)FindObjectOfType(typeof(T));
    static void Liga(Dropdown d, Text legenda, UnityAction mudou)
    {
        d.captionText = legenda;
        d.onValueChanged.AddListener(_ => mudou());
    }
}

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
        Host.RegisterScene("menu", 0, Objs(typeof(LigaCena), typeof(CYVEVIACanvasStart), typeof(scriptVersao), typeof(IAP)));
        Host.RegisterScene("avisoCompatibilidade", 1, Objs(typeof(avisoCompatibilidade)));
        Host.RegisterScene("avisoRecursos", 2, Objs(typeof(avisoRecursos)).Append(new ObjectSpec("txtUmAnuncio", typeof(Text), typeof(TraduzUmAdPoderaAparecer))).ToArray());
        Host.RegisterScene("LOAD1_cenaEscolhaOnibus", 3, Objs(typeof(LigaCena), typeof(cenaEscolhaOnibus), typeof(listaOnibusRestritos)));
        Host.RegisterScene("LOAD1_cenaEscolhaOnibusMod", 4, Objs(typeof(LigaCena), typeof(cenaEscolhaOnibus), typeof(listaOnibusRestritos), typeof(traduzCenaEscolhaMod)));
        Host.RegisterScene("LOAD2_cenaEscolhaSkin", 5, Objs(typeof(LigaCena), typeof(cenaEscolhaSkin), typeof(TraduzCenaSkin), typeof(spawnBusuSkin)));
        Host.RegisterScene("LOAD2_cenaEscolhaSkinPasta", 6, Objs(typeof(LigaCena), typeof(cenaEscolhaSkinPasta), typeof(TraduzCenaSkinPasta)));
        Host.RegisterScene("LOAD2_cenaEscolhaSkinMod", 7, Objs(typeof(LigaCena), typeof(cenaEscolhaSkinPastaMod), typeof(traduzCenaEscolhaModSkin)));
        Host.RegisterScene("LOAD3_cenaEscolhaMapa", 8, Objs(typeof(LigaCena), typeof(cenaEscolhaMapa)));
        Host.RegisterScene("LOAD4_cenaEscolhaLinha", 9, Objs(typeof(LigaCena), typeof(cenaEscolhaLinha)));
    }
}
