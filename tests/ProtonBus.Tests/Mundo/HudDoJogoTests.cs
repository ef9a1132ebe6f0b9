using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// what the map scenes hold of the HUD, the map's skin scenes and the menus' wiring, entered as the line chooser does
public class HudDoJogoTests : MundoTeste
{
    /// <summary>
    /// Boots the game only when no scene is up yet, so a test that set up mods after its own Comeca
    /// keeps them. The language is set before entering, so the map's texts load already translated.
    /// </summary>
    void NoMapaEm(string idioma = "en-US", string mapa = "Uipe")
    {
        if (Cena == "") Comeca();
        CyveviaPrefs.SetString("idioma", idioma);
        NoMapa(mapa);
    }

    [Fact] // the map's texts in the chosen language (the scene's own are the Portuguese ones)
    public void TextosDoMapaNoIdiomaEscolhido()
    {
        NoMapaEm("pt-BR");
        Assert.Equal("Uipe", Cena);
        Assert.Equal("Início", Ache<TraduzCanvasGame>().botaoHome.text);
        Assert.Equal("Sair do Jogo", Ache<TraduzCanvasPC>().Sair.text);
        // A second entry, now in English, skips Comeca and shows the texts follow the language on
        // every load.
        NoMapaEm();
        Assert.Equal("Home", Ache<TraduzCanvasGame>().botaoHome.text);
        Assert.Equal("Exit Game", Ache<TraduzCanvasPC>().Sair.text);
    }

    [Fact] // the map's skin scene loads the skins of its bus, which the map's AI buses take
    public void SkinsDoMapaVaoProsOnibusDaIA()
    {
        // The 3×3 skin is written before the map loads, so the skin manager reads it on load. Its
        // width of 3 tells it apart from any built-in skin.
        Png(Path.Combine(Application.persistentDataPath, "skinsAI/Uipe/0/pbc/a.png"), 3, 3);
        NoMapaEm();
        var gerente = Ache<CyveviaSkinManagerV2>();
        Assert.Equal(3, gerente.grupoDeSkins[0].skins[0].width);
        var onibusAI = ((GameObject)Resources.Load("objsMapas/Uipe/AIBuses_high")).GetComponent<MEPAI_BusesSlots>().prefabsBusesRight[0];
        // The AI bus comes from the map's Resources prefab, not from the scene. Calling
        // AlteraSkinDoMapa directly applies the loaded skin to it.
        var trocaSkin = Object.Instantiate(onibusAI).GetComponent<TrocaSkin_AI>();
        trocaSkin.AlteraSkinDoMapa();
        Assert.Equal(3, trocaSkin.pecasPraMudarSkin[0].material.mainTexture.width);
    }

    [Fact] // on a mod map: the skins come from the map's own skins folder
    public void SkinsDoMapaModVemDaPastaDoMapa()
    {
        Comeca();
        // baseDir S in the ini is the folder the next line writes the 5×5 skin into.
        Mods("maps/t.ini", "[map]\nbaseDir=S\nmodelsDir=0x0\n");
        Png(Path.Combine(ProtonPaths.pastaModsMapas, "S/skins/0/pbc/a.png"), 5, 5);
        // Both prefs are set before entering, so the map chooser goes to ModMap.
        CyveviaPrefs.SetString("mapamod", "t.ini");
        CyveviaPrefs.SetInt("ehModMapa", 1);
        NoMapaEm(mapa: "ModMap");
        Assert.Equal("ModMap", Cena);
        Assert.Equal(5, Ache<CyveviaSkinManagerV2>().grupoDeSkins[0].skins[0].width);
    }

    [Fact] // with mostrarControlesMobile.txt: the touch pedal drives the throttle; without it the hub hides them
    public void ControlesDeToqueAparecemComOArquivo()
    {
        Comeca();
        Mods("mostrarControlesMobile.txt", "");
        NoMapaEm();
        var pedal = Ache<Accelerator>();
        // A non-zero alpha means the hub left the touch pedal visible.
        Assert.NotEqual(0, pedal.GetComponent<UnityEngine.UI.Image>().color.a);
        pedal.PressEvent(null);
        // Sixty frames give the pressed pedal time to raise the throttle.
        Frames(60);
        Assert.True(Accelerator.acceleration > 0);
    }

    [Fact] // the hub's button shows the help text with the counts; the FPS text shows the bus's speed
    public void AjudaEFpsNoMapa()
    {
        NoMapaEm();
        CyveviaMobileControls.instance.ClicouBotaoMostrarEsconderFPS();
        Frames(1);
        Assert.Contains("Total de carros: ", Ache<InfoDisplay>().GetComponent<UnityEngine.UI.Text>().text);
        Assert.EndsWith(" km/h", Ache<FPSDisplayNovo>().textoFPS.text);
    }

    [Fact] // the console's "inspector" shows the inspector, which picks the player's bus after 3 s
    public void InspetorDoConsoleSelecionaOOnibus()
    {
        NoMapaEm();
        Host.PressKey(KeyCode.Pause);
        Frames(2);
        Ache<CyveviaCanvasPC>().objConsole.GetComponent<CyveviaConsole>().txtField.text = "inspector";
        Host.PressKey(KeyCode.Return);
        // Enough frames to pass 3.2 s at the current step (160 at 0.02 s), just beyond the
        // inspector's 3 s wait.
        Frames(Mathf.CeilToInt(3.2f / Time.deltaTime));
        var inspetor = Ache<RuntimeInspectorNamespace.RuntimeInspector>();
        Assert.True(inspetor.gameObject.activeInHierarchy);
        Assert.Same(CyveviaMobileControls.instance.busaoJogador, inspetor.InspectedObject);
    }

    [Fact] // the map's triggers, met by the bus: leaving the stop's sets the side of the next one; falling under the map reloads it
    public void GatilhosDoMapa()
    {
        NoMapaEm();
        var bus = CyveviaMobileControls.instance.busaoJogador;
        var lado = Ache<AlteraLadoDasPortasAoSair>();
        // Setting the trigger's side to left makes its effect on the bus visible.
        lado.proximoPontoEhEsquerda = true;
        bus.transform.position = lado.transform.position;
        Frames(2);
        // Moving 50 units along z takes the bus out of the trigger, and that exit is what copies
        // the side.
        bus.transform.position = lado.transform.position + new Vector3(0, 0, 50);
        Frames(2);
        Assert.True(bus.GetComponent<Cyvevia.CYVEVIAControlesBus>().proximoPontoEhEsquerda);
        // At y = -200 the bus is below the map.
        bus.transform.position = new Vector3(0, -200, 0);
        Frames();
        Assert.Equal("Uipe", Cena);
        // After the reload there is a new player bus. The ?. covers an instance that is not up
        // yet.
        Assert.NotSame(bus, CyveviaMobileControls.instance?.busaoJogador);
    }

    [Fact] // the main menu's buttons start hidden, as their flag; Escape shows them
    public void BotoesDoMenuComecamComoABandeira()
    {
        Comeca();
        SceneManager.LoadScene("menu");
        Frames();
        var menu = Ache<CYVEVIACanvasStart>();
        Assert.False(menu.grupoBotoesUIEntrada.activeSelf);
        Host.PressKey(KeyCode.Escape);
        Frames();
        Assert.True(menu.grupoBotoesUIEntrada.activeSelf);
    }

    [Fact] // the older options scene: the ambience dropdown enables the simple night light only on the static sky
    public void OpcoesExtrasLigamAmbienteALuzNoturna()
    {
        Comeca();
        SceneManager.LoadScene("op extras");
        Frames();
        var ex = Ache<cenaOpcoesExtras>();
        // Value 1 is a non-static sky, so the night light is disabled; value 0 is the static sky.
        ex.dropAmbiente.value = 1;
        Assert.False(ex.dropLuzNoturnaSimples.interactable);
        ex.dropAmbiente.value = 0;
        Assert.True(ex.dropLuzNoturnaSimples.interactable);
    }
}
