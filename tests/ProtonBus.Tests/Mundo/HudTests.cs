/*
 * Tests for HUD, scenery and helper behaviours, each built from a small scene made by CenaDeTeste
 * (a camera plus objects carrying the components under test), then run for a set number of frames
 * before checking the result. Several tests change static flags on CyveviaMobileControls before
 * building the scene and set them back at the end, because static fields outlive the scene and
 * would still hold the test's value in whatever runs next.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : MundoTeste
{
    [Fact]
    public void SlidesComTabENumero()
    {
        Comeca();
        // An empty file is enough here; the test only needs the slides switch file to exist under
        // the mods folder.
        Mods("slides/enabled.txt", "");
        // Only a 2.png slide is written, so key 2 has an image to show and key 5 has none.
        File.WriteAllBytes(ProtonPaths.pastaSlides + "2.png", new Texture2D(2, 2).EncodeToPNG());
        // Holding Tab is simulated through the static flag rather than a key press, and it stays
        // set while the number keys below are pressed.
        CyveviaMobileControls.apertandoTab = true;
        CenaDeTeste(Cam(), new ObjectSpec("slides", typeof(SlideFundoCanvas)));
        var slides = Ache<SlideFundoCanvas>();
        // One frame runs first so the component is started before the key press reaches it.
        Frames(1);
        Host.PressKey(KeyCode.Alpha2);
        Frames(1);
        // The 2×2 texture written above is the only image two pixels wide, so this width proves
        // slide 2 was loaded.
        Assert.Equal(2, slides.img.texture.width);
        Assert.True(slides.obj.activeSelf);
        Host.PressKey(KeyCode.Alpha5);
        Frames(1);
        // Asking for a slide with no file clears the image and hides the panel rather than keeping
        // the previous slide on screen.
        Assert.Null(slides.img.texture);
        Assert.False(slides.obj.activeSelf);
        CyveviaMobileControls.apertandoTab = false;
    }

    [Fact]
    public void InfoMostraAjudaEContagens()
    {
        CyveviaMobileControls.mostrarInfo = true;
        // Counts are chosen so the expected line reads exactly "3/10".
        MEPAI_Traffic_System_Controller.currentCars = 3;
        MEPAI_Traffic_System_Controller.maxCars = 10;
        CenaDeTeste(Cam(), new ObjectSpec("info", typeof(Text), typeof(InfoDisplay)));
        Frames(1);
        var texto = Ache<InfoDisplay>().GetComponent<Text>();
        Assert.Contains("Total de carros: 3/10", texto.text);
        CyveviaMobileControls.mostrarInfo = false;
        // Turning the flag off disables the Text component on the next frame instead of removing
        // the object.
        Frames(1);
        Assert.False(texto.enabled);
    }

    [Fact]
    public void PontosDeOnibusRecebemAnunciosEmSequencia()
    {
        var t1 = new Texture2D(1, 1);
        var t2 = new Texture2D(2, 2);
        // Three stops share two textures, so the third stop wrapping back to t1 shows the textures
        // are handed out in turn and cycled.
        CenaDeTeste(Cam(), Obj("anuncios", g => g.GetComponent<anunciosCyveviaPontos>().texturasPontoAqui = new Texture[] { t1, t2 }, typeof(anunciosCyveviaPontos)),
            new ObjectSpec("ponto1", typeof(MeshRenderer), typeof(scriptTrocaTexPonto)),
            new ObjectSpec("ponto2", typeof(MeshRenderer), typeof(scriptTrocaTexPonto)),
            new ObjectSpec("ponto3", typeof(MeshRenderer), typeof(scriptTrocaTexPonto)));
        Frames(1);
        Assert.Same(t1, GameObject.Find("ponto1").GetComponent<MeshRenderer>().material.mainTexture);
        Assert.Same(t2, GameObject.Find("ponto2").GetComponent<MeshRenderer>().material.mainTexture);
        Assert.Same(t1, GameObject.Find("ponto3").GetComponent<MeshRenderer>().material.mainTexture);
    }

    [Fact]
    public void EpochContaSegundosDesde2018()
    {
        // The expected value counts seconds from 2018-01-01 UTC, and a 2 s margin absorbs the time
        // between this line and the call.
        double esperado = (DateTime.UtcNow - new DateTime(2018, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        Assert.InRange(Epoch.Current(), esperado - 2, esperado + 2);
        // Elapsed time is the second argument minus the first: 15 − 10 = 5.
        Assert.Equal(5, Epoch.SecondsElapsed(10, 15));
    }

    [Fact] // with the ambient sound on
    public void SonsDoCenarioTocam()
    {
        CyveviaMobileControls.usarSomAmbiente = true;
        var anuncio = AudioClip.Create("anuncio", 44100 * 25, 1, 44100, false);   // 25 s: still playing at 31 s whenever it started (10-30 s)
        CenaDeTeste(Cam(),
            Obj("terminal", g => g.GetComponent<SomTerminal>().sons = new[] { anuncio }, typeof(AudioSource), typeof(SomTerminal)),
            Obj("carroParado", g => { var s = g.GetComponent<somCarroAleatorioTocaOuNao>(); s.chanceEm100 = 100; s.meuSom = g.GetComponent<AudioSource>(); s.meuSom.clip = anuncio; },
                typeof(AudioSource), typeof(somCarroAleatorioTocaOuNao)));
        var radio = GameObject.Find("carroParado").GetComponent<AudioSource>();
        Assert.True(radio.enabled && radio.loop && radio.isPlaying);
        var terminal = Ache<SomTerminal>().GetComponent<AudioSource>();
        Assert.False(terminal.isPlaying);
        // At 0.02 s per frame, 1550 frames reach 31 s, past the latest start time described above.
        Frames(1550);
        Assert.True(terminal.isPlaying);
    }

    [Fact] // with the ambient sound off
    public void SemSomAmbienteOsSonsSeCalam()
    {
        CyveviaMobileControls.usarSomAmbiente = false;
        CenaDeTeste(Cam(), new ObjectSpec("terminal", typeof(AudioSource), typeof(SomTerminal)),
            new ObjectSpec("motorParado", typeof(AudioSource), typeof(AtivaDesativaSomIdleEstacionado)),
            Obj("carroParado", g => g.GetComponent<somCarroAleatorioTocaOuNao>().chanceEm100 = -1, typeof(somCarroAleatorioTocaOuNao)));
        Frames(1);
        // With ambient sound off the terminal object is removed outright, while the other two
        // sources are only disabled.
        Assert.Null(GameObject.Find("terminal"));
        Assert.False(GameObject.Find("motorParado").GetComponent<AudioSource>().enabled);
        Assert.False(Ache<somCarroAleatorioTocaOuNao>().meuSom.enabled);
        CyveviaMobileControls.usarSomAmbiente = true;
    }

    [Fact] // with the entry point marker
    public void DemoInspetorEEditorDeMapa()
    {
        CenaDeTeste(Cam(typeof(FreeCameraView)), new ObjectSpec("busaoDemo", typeof(rodaBusDemo)),
            new ObjectSpec("busaoJogador") { tag = "Player" },
            new ObjectSpec("inspetor", typeof(RuntimeInspectorNamespace.RuntimeInspector), typeof(RuntimeInspectorSelectPlayer)),
            new ObjectSpec("editor", typeof(ModMapEditor)),
            new ObjectSpec("entrada", typeof(MeshRenderer), typeof(CYVEVIABus_EntryPoint)));
        // The entry point marker's renderer is already hidden right after the scene is built.
        Assert.False(GameObject.Find("entrada").GetComponent<MeshRenderer>().enabled);
        // 151 frames carry the scene past the inspector's delay before it selects the object
        // tagged Player.
        Frames(151);
        Assert.Equal(60f, GameObject.Find("busaoDemo").transform.eulerAngles.y, 0);
        Assert.Same(GameObject.Find("busaoJogador"), Ache<RuntimeInspectorNamespace.RuntimeInspector>().InspectedObject);
        var livre = Camera.main.GetComponent<FreeCameraView>();
        Assert.True(livre.enabled);
        // Switching the map editor to point placing turns the free camera off on the next frame.
        Ache<ModMapEditor>().modoAtual = ModMapEditor.ModosMapEditor.colocandoPontos;
        Frames(1);
        Assert.False(livre.enabled);
    }

    [Fact] // the stats monitor (one, kept across scenes) and the blinking icon
    public void MonitorDeSistemaEIconePiscando()
    {
        CyveviaMobileControls.mostrarSystemInfo = true;
        // Two monitors are created so the second can be seen destroyed, leaving one instance.
        CenaDeTeste(Cam(), new ObjectSpec("stats", typeof(CyveviaStatsMonitor)), new ObjectSpec("stats2", typeof(CyveviaStatsMonitor)));
        Frames(1);
        Assert.Null(GameObject.Find("stats2"));
        var monitor = CyveviaStatsMonitor.instac;
        Assert.True(monitor.obj.activeSelf);
        CyveviaMobileControls.mostrarSystemInfo = false;
        Frames(1);
        Assert.False(monitor.obj.activeSelf);
        // Loading another scene keeps the first monitor, which is then still found by name.
        UnityEngine.SceneManagement.SceneManager.LoadScene("saida");
        Frames(2);
        Assert.NotNull(GameObject.Find("stats"));

        CenaDeTeste(new ObjectSpec("icone", typeof(Image), typeof(piscaPiscaIcone)));
        Frames(1);
        piscaPiscaIcone.instance.ComecaPiscada();
        var icone = piscaPiscaIcone.instance.GetComponent<Image>();
        // 505 frames into the blink the icon is off and 500 frames later it is on again, so two
        // phases of the blink are sampled.
        Frames(505);
        Assert.False(icone.enabled);
        Frames(500);
        Assert.True(icone.enabled);
    }
}
