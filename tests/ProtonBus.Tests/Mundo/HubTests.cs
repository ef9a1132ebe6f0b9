/*
 * Exercises the game hub, CyveviaMobileControls, which turns prefs and switch files into static
 * settings when the scene starts. Jogo builds the camera and hub, fills in the hub's wheel-force
 * slider and orbit script, adds any extra objects, and runs two frames. The tests then check
 * camera planes, sky, weather, traffic, effects, controls, signs, line changes, screenshots and
 * the pause and UI toggles. Many settings are static on CyveviaMobileControls or in CyveviaPrefs,
 * so tests set prefs before Jogo, and Reinicia separates two starts within one test.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HubTests : MundoTeste
{
    // the game scene's camera and hub (CyveviaMobileControls), after the player's start
    void Jogo(params ObjectSpec[] extras)
    {
        if (Cena == "") Comeca();
        CyveviaCanvasPC.consoleAtivo = false;
        var objs = new System.Collections.Generic.List<ObjectSpec> { Cam(typeof(MouseOrbitCSHARP)), Obj("hub", g =>
        {   // the wheel-force slider of the scene goes from 2 to 11
            var s = new GameObject("sliderForcaRodasAltaVelocidade").AddComponent<Slider>();
            s.minValue = 2; s.maxValue = 11;
            g.GetComponent<CyveviaMobileControls>().sliderForcaRodasAltaVelocidade = s;
            g.GetComponent<CyveviaMobileControls>().scriptMouseOrbit = Camera.main.GetComponent<MouseOrbitCSHARP>();
        }, typeof(CyveviaMobileControls)) };
        objs.AddRange(extras);
        CenaDeTeste(objs.ToArray());
        Frames(2);
    }

    static CyveviaMobileControls Hub => CyveviaMobileControls.instance;

    [Theory]
    [InlineData(40, 50f, 0f)]
    [InlineData(300, 300f, 120f)]
    public void DistanciaVisivelDaOPlanoDistanteDaCamera(int distancia, float far, float decorativos)
    {
        Comeca();
        CyveviaPrefs.SetInt("distanciaVisivel", distancia);
        CyveviaPrefs.SetFloat("camera_near_clip_plane", 0.5f);
        Jogo();
        Assert.Equal(far, Camera.main.farClipPlane);
        Assert.Equal(decorativos, Camera.main.layerCullDistances[21]);
        Assert.Equal(0.5f, Camera.main.nearClipPlane);
    }

    [Fact] // prefs and switch files into the hub's settings
    public void PreferenciasEArquivosViramAjustes()
    {
        Comeca();
        // tahChovendo 1 is expected to give TipoChuva 3. The empty showdebug.txt and intelgpu.txt
        // mod files switch on their flags by existing. The volume pref goes to
        // AudioListener.volume.
        CyveviaPrefs.SetInt("tahChovendo", 1);
        CyveviaPrefs.SetInt("jogarANoite", 1);
        CyveviaPrefs.SetInt("usarFog", 1);
        CyveviaPrefs.SetFloat("volume", 0.4f);
        CyveviaPrefs.SetInt("tipoAmbiente", 0);
        Mods("showdebug.txt", "");
        Mods("intelgpu.txt", "");
        Jogo();
        Assert.True(CyveviaMobileControls.TahChovendo);
        Assert.Equal(3, CyveviaMobileControls.TipoChuva);
        Assert.True(CyveviaMobileControls.EhNoite);
        Assert.True(CyveviaMobileControls.showDebugOnScreen);
        Assert.True(CyveviaMobileControls.gpusIntelIntegradas);
        Assert.False(CyveviaMobileControls.gerarModCodificadoC1);
        Assert.True(CyveviaMobileControls.esconderControlesMobile);
        Assert.Equal(CyveviaMobileControls.TipoDataHoraClima.SimplesStaticSkybox, CyveviaMobileControls.tipoAmbiente);
        Assert.True(RenderSettings.fog);
        Assert.Equal(0.4f, AudioListener.volume);

        // A value of 9 set on this start's slider is saved, and the next start's new slider must
        // read 9 back.
        Hub.sliderForcaRodasAltaVelocidade.value = 9;
        Hub.SalvaControles();
        Reinicia();
        Jogo();
        Assert.Equal(9f, Hub.sliderForcaRodasAltaVelocidade.value);
    }

    [Fact]
    public void MapaTrazTrafegoSkinsEAnuncios()
    {
        Comeca();
        CyveviaPrefs.SetString("mapa", "Uipe");
        // Each pref picks a prefab variant or a scene. configAIBuses 2 gives AIBuses_high,
        // configAICarros 1 gives AIVehicles_mid and tiposBonecos 1 gives AIPeople_mid. The skins,
        // ads and umbrella scenes are loaded for the "Uipe" map.
        CyveviaPrefs.SetInt("configAIBuses", 2);
        CyveviaPrefs.SetInt("configAICarros", 1);
        CyveviaPrefs.SetInt("usarSkinsDoMapa", 1);
        CyveviaPrefs.SetInt("usarGuardaChuva", 1);
        CyveviaPrefs.SetInt("usarTrensDoMapa", 1);
        CyveviaPrefs.SetInt("tiposBonecos", 1);
        Jogo();
        Assert.NotNull(GameObject.Find("AITrains(Clone)"));
        Assert.NotNull(GameObject.Find("AIPeople_mid(Clone)"));
        Assert.True(GerenciaTiles.isScene_CurrentlyLoaded("Uipe_skins_high"));
        Assert.True(GerenciaTiles.isScene_CurrentlyLoaded("Uipe_ads_high"));
        Assert.True(GerenciaTiles.isScene_CurrentlyLoaded("pool_umbrellas_high"));
        Assert.NotNull(GameObject.Find("AIVehicles_mid(Clone)"));
        Assert.NotNull(GameObject.Find("AIBuses_high(Clone)"));
        Assert.NotNull(anunciosCyveviaPontos.instance);
    }

    [Fact]
    public void CeuEstaticoDoDiaETrocaDeCeu()
    {
        Comeca();
        CyveviaPrefs.SetInt("tipoAmbiente", 0);
        CyveviaPrefs.SetInt("jogarANoite", 0);
        CyveviaPrefs.SetInt("tahChovendo", 0);
        // indexCeu 3 picks skybox "imgsSkyBoxDia/3". ClicouTrocaCeu moves to 4 and saves 4 in the
        // pref.
        CyveviaPrefs.SetInt("indexCeu", 3);
        Jogo();
        Assert.Equal("imgsSkyBoxDia/3", RenderSettings.skybox.name);
        CyveviaMobileControls.ClicouTrocaCeu();
        Assert.Equal("imgsSkyBoxDia/4", RenderSettings.skybox.name);
        Assert.Equal(4, CyveviaPrefs.GetInt("indexCeu", 0));
    }

    [Fact]
    public void RelogiosDeRuaAlternamHoraETemperatura()
    {
        Comeca();
        CyveviaPrefs.SetInt("tipoAmbiente", 0);
        Jogo(new ObjectSpec("relogio", typeof(Leguar.DotMatrix.DotMatrix)) { tag = "RelogiosDeRua" });
        var tela = GameObject.Find("relogio").GetComponent<Leguar.DotMatrix.DotMatrix>().GetController();
        // Within 210 frames, the clock shows two texts: an hour as digits colon digits, and the
        // external temperature cut to an int with " C".
        Frames(210);   // two turns, 3 s apart: the hour and the temperature, one after the other
        var textos = tela.Commands.ConvertAll(c => c.Text);
        Assert.Equal(2, textos.Count);
        Assert.Contains(textos, t => System.Text.RegularExpressions.Regex.IsMatch(t, @"^\d+:\d+$"));
        Assert.Contains((int)CyveviaMobileControls.temperaturaExterna + " C", textos);
    }

    [Fact]
    public void TrocaLetreiroPersonalizadoCriaAPastaEAtualizaOLetreiro()
    {
        Comeca();
        Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "dest", "0"));
        // Because dest/0 holds intercity.txt, the first TrocaLetreiroAcima stores letreiro 0 and
        // sets the road-coach sign flag. The second step creates dest/1, which has no such file,
        // so the flag clears.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "dest", "0", "intercity.txt"), "");
        Jogo(new ObjectSpec("busao", typeof(MeshRenderer), typeof(TrocaItinerario)));
        Hub.busaoJogador = Ache<TrocaItinerario>().gameObject;
        CyveviaMobileControls.ehLetreiroRodoviario = false;
        Hub.TrocaLetreiroAcima();
        Assert.Equal(0, CyveviaPrefs.GetInt("letreiro", -1));
        Assert.True(CyveviaMobileControls.ehLetreiroRodoviario);
        Hub.TrocaLetreiroAcima();
        Assert.True(Directory.Exists(Path.Combine(Application.persistentDataPath, "dest", "1")));
        Assert.False(CyveviaMobileControls.ehLetreiroRodoviario);
        // A step of -5 leaves the stored letreiro at -1.
        Hub.TrocaLetreiro(-5);
        Assert.Equal(-1, CyveviaPrefs.GetInt("letreiro", 0));
    }

    [Fact]
    public void BotaoDeScreenshotGravaAImagemE360SoNoModoComMaisAnuncios()
    {
        Comeca();
        // With modoFreeComMaisAnuncios 0, the button writes one PNG. Shift plus the button writes
        // no 360 image. With the mode set to 1 and Shift still held, one 360 JPG appears.
        CyveviaPrefs.SetInt("modoFreeComMaisAnuncios", 0);
        Jogo(new ObjectSpec("onibus", typeof(Cyvevia.CYVEVIAControlesBus)));   // the 360 capture fits the bus's parts first
        Host.PressButton("Screenshot");
        Frames(2);
        Assert.Matches(@"^\d{8}-\d{6}\.png$", Path.GetFileName(Assert.Single(Directory.GetFiles(ProtonPaths.pastaScreenshots))));
        Host.HoldKey(KeyCode.LeftShift, true);
        Host.PressButton("Screenshot");
        Frames(2);
        Assert.Empty(Directory.GetFiles(ProtonPaths.pastaScreenshots360));
        CyveviaPrefs.SetInt("modoFreeComMaisAnuncios", 1);
        Host.PressButton("Screenshot");
        Frames(2);
        Assert.EndsWith(".jpg", Assert.Single(Directory.GetFiles(ProtonPaths.pastaScreenshots360)));
    }

    [Fact] // the pause button, and no game keys while Tab is held
    public void PauseParaOTempoETabBloqueiaAsTeclas()
    {
        Jogo();
        Host.PressButton("Pause");
        Frames(2);
        Assert.Equal(0f, Time.timeScale);
        Host.PressButton("Pause");
        Frames(2);
        Assert.Equal(1f, Time.timeScale);
        // With Tab held, the pause button leaves timeScale at 1 and allowGameInput is false. Ctrl
        // held at the same time is reported by both apertandoCtrl and
        // apertandoTeclaModificadoraGeral.
        Host.HoldKey(KeyCode.Tab, true);
        Host.HoldKey(KeyCode.LeftControl, true);
        Host.PressButton("Pause");
        Frames(2);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(CyveviaMobileControls.allowGameInput);
        Assert.True(CyveviaMobileControls.apertandoCtrl);
        Assert.True(CyveviaMobileControls.apertandoTeclaModificadoraGeral());
    }

    [Fact]
    public void ModificadorMaisEspacoDeixaAInterfaceTransparente()
    {
        // esconderControlesMobile is static and reset before the start, so the
        // mostrarControlesMobile.txt switch file decides it.
        CyveviaMobileControls.esconderControlesMobile = false;
        Comeca();
        Mods("mostrarControlesMobile.txt", "");
        CyveviaPrefs.SetInt("mostrarFPSNovo", 1);
        Jogo(new ObjectSpec("botao", typeof(Image)));
        Hub.botoesDaUI = new[] { Ache<Image>() };
        var botao = Hub.botoesDaUI[0];
        Host.HoldKey(KeyCode.LeftControl, true);
        Assert.True(FPSDisplayNovo.mostrarFPSNovo);
        // Ctrl plus Space cycles the buttons' alpha from the starting 0.15 to 0, then 1, then back
        // to 0.15. The first press also hides the FPS display.
        Host.PressKey(KeyCode.Space);   // the game starts at 15%
        Frames(2);
        Assert.Equal(0f, botao.color.a);
        Assert.False(FPSDisplayNovo.mostrarFPSNovo);
        Host.PressKey(KeyCode.Space);
        Frames(2);
        Assert.Equal(1f, botao.color.a);
        Host.PressKey(KeyCode.Space);
        Frames(2);
        Assert.Equal(0.15f, botao.color.a);
    }

    [Fact]
    public void TrocarALinhaNoDropLevaOOnibusAoPontoDeEntrada()
    {
        Comeca();
        CyveviaPrefs.SetString("entrypoint", "L1");
        CyveviaPrefs.SetInt("reposicionarOnibus", 1);
        CyveviaPrefs.SetInt("letreiro", 3);
        var gps = Obj("rootGPS", g => g.GetComponent<rootGPS>().tdsAsLinhas = new[] { g.transform.GetChild(0).gameObject, g.transform.GetChild(1).gameObject }, typeof(rootGPS))
            .With(new ObjectSpec("L1"), new ObjectSpec("L2"));
        var entradas = Obj("Entrypoints", g => g.GetComponent<rootEntrypoints>().entrypointsFilhos = new[] { g.transform.GetChild(0).gameObject, g.transform.GetChild(1).gameObject }, typeof(rootEntrypoints))
            .With(new ObjectSpec("L1"), new ObjectSpec("L2") { init = g => g.transform.position = new Vector3(100, 0, 50) });
        CenaDeTeste(Cam(typeof(MouseOrbitCSHARP)), entradas, gps, new ObjectSpec("busao", typeof(MeshRenderer), typeof(TrocaItinerario)),
            Obj("hub", g =>
            {   // the line dropdown of the hub's canvas: its caption is textoEntrypoint, a change calls AlterouDropEntrypoints
                var hub = g.GetComponent<CyveviaMobileControls>();
                hub.dropEntrypoints = new GameObject("dropEntrypoints").AddComponent<Dropdown>();
                hub.textoEntrypoint = hub.dropEntrypoints.captionText = new GameObject("textoEntrypoint").AddComponent<Text>();
                hub.dropEntrypoints.onValueChanged.AddListener(_ => hub.AlterouDropEntrypoints());
            }, typeof(CyveviaMobileControls)));
        Frames(2);
        Hub.busaoJogador = GameObject.Find("busao");
        // The first option "..." sits at index 0, so value 2 selects L2. The listener wired above
        // runs AlterouDropEntrypoints. That call saves entrypoint L2, sets letreiro to -1, moves
        // the bus to the L2 entry at (100,0,50), turns off the L1 entry and GPS line, and resets
        // the dropdown to 0.
        Assert.Equal(new[] { "...", "L1", "L2" }, Hub.dropEntrypoints.options.ConvertAll(o => o.text));
        Hub.dropEntrypoints.value = 2;
        Assert.Equal("L2", CyveviaPrefs.GetString("entrypoint", ""));
        Assert.Equal(-1, CyveviaPrefs.GetInt("letreiro", 0));
        Assert.Equal(new Vector3(100, 0, 50), Hub.busaoJogador.transform.position);
        Assert.False(GameObject.Find("Entrypoints").transform.GetChild(0).gameObject.activeSelf);
        var linhas = Ache<rootGPS>().tdsAsLinhas;
        Assert.True(linhas[1].activeSelf && !linhas[0].activeSelf);
        Assert.Equal(0, Hub.dropEntrypoints.value);
    }

    [Fact] // on a tiled map the bus goes to the tile of the new line
    public void TrocarALinhaNoMapaEmTilesCarregaATileDaLinha()
    {
        Comeca();
        CyveviaPrefs.SetString("mapa", "Aricanduva");
        CyveviaPrefs.SetString("tileQueTemOEntryPoint", "0x0");
        CyveviaPrefs.SetInt("reposicionarOnibus", 1);
        GerenciaTiles.contadorCenasCarregando = 0;
        FloatingOrigin.TahAtivado = true;
        // The L2 point sits at local (10,0,0) inside tile 1x1, which starts at (3000,0,3000).
        RegistraCena("Aricanduva_1x1", Obj("1x1", g => g.transform.position = new Vector3(3000, 0, 3000), typeof(CYVEVIATile))
            .With(Obj("L2", g => g.transform.localPosition = new Vector3(10, 0, 0))));
        // Lines and tiles are paired by index, so L2 belongs to tile "1x1".
        var linhas = Obj("LISTADELINHAS", g => { var l = g.GetComponent<rootListaDeLinhas>(); l.tdsAsLinhas = new[] { "L1", "L2" }; l.tdsOsTilesDasLinhas = new[] { "0x0", "1x1" }; }, typeof(rootListaDeLinhas));
        CenaDeTeste(Cam(typeof(MouseOrbitCSHARP), typeof(FloatingOrigin)), new ObjectSpec("GerenciaTiles", typeof(GerenciaTiles)), linhas,
            new ObjectSpec("busao", typeof(MeshRenderer), typeof(TrocaItinerario)), new ObjectSpec("hub", typeof(CyveviaMobileControls)));
        Frames(5);
        Hub.busaoJogador = GameObject.Find("busao");
        Hub.textoEntrypoint.text = "L2";
        Hub.dropEntrypoints.value = 2;
        // Here the hub builds its own dropdown, so the change handler is called directly after the
        // caption text and value are set.
        Hub.AlterouDropEntrypoints();
        Frames(10);
        Assert.Equal(new[] { "...", "L1", "L2" }, Hub.dropEntrypoints.options.ConvertAll(o => o.text));
        // After ten frames, tile 0x0 is unloaded and tile 1x1 is moved to the origin. The bus ends
        // at the L2 point's (10,0,0), and the pref names the new tile. The camera is external with
        // FloatingOrigin enabled.
        Assert.False(GerenciaTiles.isScene_CurrentlyLoaded("Aricanduva_0x0"));
        Assert.Equal(Vector3.zero, GameObject.Find("1x1").transform.position);
        Assert.Equal(new Vector3(10, 0, 0), Hub.busaoJogador.transform.position);
        Assert.Equal("1x1", CyveviaPrefs.GetString("tileQueTemOEntryPoint", ""));
        Assert.Equal(MouseOrbitCSHARP.ZipoCamera.camExternaGiro, MouseOrbitCSHARP.CYVEVIA_SelCamera);
        Assert.True(Camera.main.GetComponent<FloatingOrigin>().enabled);
    }

    [Fact] // loading icon, trip report, the message to non-supporters
    public void IndicadorDeCarregamentoRelatorioEMensagemAosNaoColaboradores()
    {
        Comeca();
        CyveviaPrefs.SetInt("modoFreeComMaisAnuncios", 0);
        Jogo();
        // Any scene counted as loading shows the loading icon, and a count of 0 hides it.
        GerenciaTiles.contadorCenasCarregando = 1;
        Frames(1);
        Assert.True(Hub.indicadorLoading.gameObject.activeSelf);
        GerenciaTiles.contadorCenasCarregando = 0;
        Frames(1);
        Assert.False(Hub.indicadorLoading.gameObject.activeSelf);

        Hub.scriptControlesBus.reclamacaoFreada = 3;
        Hub.scriptControlesBus.reclamacaoVelocidadeAlta = 2;
        // Three braking and two speeding complaints, five in all, give a satisfaction line of 95%
        // in either language.
        Hub.MostrarRelatorioFinalDaViagem();
        Assert.Matches("(Passenger satisfaction|Satisfação dos passageiros): 95%", Caixa);

        Assert.False(string.IsNullOrEmpty(Hub.msgNaoColaborador.text));

        int dica = CyveviaPrefs.GetInt("dicaDoDiaID", -1);
        // Each tip click advances dicaDoDiaID by one and shows the status text. Both the text and
        // its background are cleared within 1010 frames.
        Hub.clicouMostrarDica();
        Assert.Equal(dica + 1, CyveviaPrefs.GetInt("dicaDoDiaID", -1));
        Assert.NotEqual("", Hub.txtCanvasStatus.text);
        Assert.True(Hub.fundoCanvasStatus.activeSelf);
        Frames(1010);
        Assert.Equal("", Hub.txtCanvasStatus.text);
        Assert.False(Hub.fundoCanvasStatus.activeSelf);
    }

    [Fact] // the keyboard scheme, the numeric keypad one, and the speed limiter
    public void TecladoViraVolanteAceleradorEFreio()
    {
        Comeca();
        // Saved id 4 selects the keyboard. With sensitivity off, steering and throttle reach -1
        // and 1 in one frame.
        CyveviaPrefs.SetInt("tipoControleIdSalvo", 4);
        CyveviaPrefs.SetInt("desativarSensibilidadeTeclado", 1);
        Jogo();
        Assert.Equal(CyveviaMobileControls.tdsControles.teclado, CyveviaMobileControls.tipoControleEscolhido);
        Host.HoldButton("Left Turn", true);
        Host.HoldButton("Throttle", true);
        Frames(1);
        Assert.Equal(-1f, CyveviaMobileControls.inputVolante);
        Assert.Equal(1f, CyveviaMobileControls.inputAcelerador);
        Assert.Equal(0f, CyveviaMobileControls.inputFreio);
        // With a limiter at 60 and a speed of 70, the throttle is cut to 0.
        Hub.scriptControlesBus.temLimitadorDeVelocidade = true;
        Hub.scriptControlesBus.speedLimit = 60;
        Hub.scriptControlesBus.speedkmh = 70;
        Frames(1);
        Assert.Equal(0f, CyveviaMobileControls.inputAcelerador);
        Host.HoldButton("Left Turn", false);
        Host.HoldButton("Throttle", false);

        // Choice 6 is the numeric keypad. Keypad8 and Keypad2 held together at 10 km/h give 0.8
        // throttle and full brake.
        Hub.EscolhaControlesAlterou(6);
        Host.HoldKey(KeyCode.Keypad8, true);
        Host.HoldKey(KeyCode.Keypad2, true);
        Hub.scriptControlesBus.speedkmh = 10;
        Frames(1);
        Assert.Equal(0.8f, CyveviaMobileControls.inputAcelerador);
        Assert.Equal(1f, CyveviaMobileControls.inputFreio);
    }

    [Fact] // with Enviro: its hour makes the night and the clocks, its preset the rain
    public void EnviroDaAHoraEOTempo()
    {
        Comeca();
        CyveviaPrefs.SetInt("tipoAmbiente", 1);
        // The sky starts at 20:05 with "Heavy Rain". Within 210 frames that gives night, rain of
        // type 2 and a clock text "20:5" with unpadded minutes. Setting the hour to 10 ends the
        // night in one frame.
        Jogo(Obj("Enviro Sky Manager", g => { var e = g.GetComponent<EnviroSky>(); e.GameTime.Hours = 20; e.GameTime.Minutes = 5; e.Weather.currentActiveWeatherPreset.Name = "Heavy Rain"; }, typeof(EnviroSky)),
            new ObjectSpec("relogio", typeof(Leguar.DotMatrix.DotMatrix)) { tag = "RelogiosDeRua" });
        Frames(210);
        Assert.True(CyveviaMobileControls.EhNoite);
        Assert.True(CyveviaMobileControls.TahChovendo);
        Assert.Equal(2, CyveviaMobileControls.TipoChuva);
        var tela = GameObject.Find("relogio").GetComponent<Leguar.DotMatrix.DotMatrix>().GetController();
        Assert.Contains("20:5", tela.Commands.ConvertAll(c => c.Text));
        EnviroSky.instance.GameTime.Hours = 10;
        Frames(1);
        Assert.False(CyveviaMobileControls.EhNoite);
    }

    [Fact] // the graphics effects on the camera
    public void EfeitosDaCameraPelasPreferencias()
    {
        Comeca();
        CyveviaPrefs.SetInt("tipoAmbiente", 1);
        // These prefs are expected to give an enabled global volume and layer, SMAA for antialias
        // type 2, and HDR. They also give a bloom at intensity 0.6 with threshold 0.52, an
        // XFrameManager on the camera, and MSAA off.
        CyveviaPrefs.SetInt("usarEfeitos", 2);
        CyveviaPrefs.SetInt("usarAntialiasing", 1);
        CyveviaPrefs.SetInt("tipoAntiAliasing", 2);
        CyveviaPrefs.SetInt("usarAmpBloom", 1);
        CyveviaPrefs.SetFloat("abloom_intensity", 0.6f);
        CyveviaPrefs.SetInt("jogarANoite", 1);
        CyveviaPrefs.SetInt("usarXFrameAccelerator", 1);
        CyveviaPrefs.SetBool("forceVertexLit", false);
        CenaDeTeste(Cam(typeof(MouseOrbitCSHARP), typeof(UnityEngine.Rendering.PostProcessing.PostProcessLayer), typeof(UnityEngine.Rendering.PostProcessing.PostProcessVolume)),
            new ObjectSpec("hub", typeof(CyveviaMobileControls)));
        var cam = Camera.main;
        var camada = cam.GetComponent<UnityEngine.Rendering.PostProcessing.PostProcessLayer>();
        var volume = cam.GetComponent<UnityEngine.Rendering.PostProcessing.PostProcessVolume>();
        Assert.True(camada.enabled && volume.enabled && volume.isGlobal);
        Assert.Equal(UnityEngine.Rendering.PostProcessing.PostProcessLayer.Antialiasing.SubpixelMorphologicalAntialiasing, camada.antialiasingMode);
        Assert.True(cam.allowHDR);
        var bloom = cam.GetComponent<AmplifyBloom.AmplifyBloomEffect>();
        Assert.Equal(0.6f, bloom.OverallIntensity);
        Assert.Equal(0.52f, bloom.OverallThreshold);
        Assert.NotNull(cam.GetComponent<XFrameEffect.XFrameManager>());
        Assert.False(cam.allowMSAA);
    }

    [Fact] // the dark night and the rainy day
    public void CeuDeNoiteEscuraEDeChuva()
    {
        Comeca();
        CyveviaPrefs.SetInt("tipoAmbiente", 0);
        CyveviaPrefs.SetInt("jogarANoite", 1);
        // The dark simple-night mode with effects off gives night skybox 2 and a sun at 0.3. The
        // sky change wraps from 2 to 0 and saves 0.
        CyveviaPrefs.SetInt("modoNoiteSimples", (int)CyveviaMobileControls.tiposmodoNoiteSimples.Escura);
        CyveviaPrefs.SetInt("usarEfeitos", 0);
        CyveviaPrefs.SetInt("indexCeuNoite", 2);
        Jogo();
        Assert.Equal("imgsSkyBoxNoite/2", RenderSettings.skybox.name);
        Assert.Equal(0.3f, Hub.lampadaSol.intensity);
        CyveviaMobileControls.ClicouTrocaCeu();
        Assert.Equal("imgsSkyBoxNoite/0", RenderSettings.skybox.name);
        Assert.Equal(0, CyveviaPrefs.GetInt("indexCeuNoite", -1));

        // The second start reloads scene "saida" before the rainy-day prefs. Rain sky index 4 with
        // simpler graphics gives "imgsSkyBoxDiaChuva/4" and a sun at 0.5.
        Reinicia();
        UnityEngine.SceneManagement.SceneManager.LoadScene("saida");
        Frames(1);
        CyveviaPrefs.SetInt("jogarANoite", 0);
        CyveviaPrefs.SetInt("tahChovendo", 1);
        CyveviaPrefs.SetInt("indexCeuChuva", 4);
        CyveviaPrefs.SetInt("graficosMaisSimples", 1);
        Jogo();
        Assert.Equal("imgsSkyBoxDiaChuva/4", RenderSettings.skybox.name);
        Assert.Equal(0.5f, Hub.lampadaSol.intensity);
    }

    [Fact] // the camera buttons go through the camera's MouseOrbitCSHARP
    public void BotoesDeCameraTrocamOModo()
    {
        Jogo();
        var orbita = Camera.main.GetComponent<MouseOrbitCSHARP>();
        Assert.Same(orbita, MouseOrbitCSHARP.instance);
        // The camera starts inside, parented to PosicaoCamF1. Camera 1 goes to camSalao, which
        // still counts as inside, and then to camExternaGiro with no parent. Free Camera gives
        // camExternaLivre, and Camera 1 from there returns to camInterna.
        Assert.Equal(MouseOrbitCSHARP.ZipoCamera.camInterna, MouseOrbitCSHARP.CYVEVIA_SelCamera);
        Assert.Same(orbita.PosicaoCamF1, Camera.main.transform.parent);
        Host.PressButton("Camera 1");
        Frames(2);
        Assert.Equal(MouseOrbitCSHARP.ZipoCamera.camSalao, MouseOrbitCSHARP.CYVEVIA_SelCamera);
        Assert.True(CyveviaMobileControls.ehCameraInterna);
        Host.PressButton("Camera 1");
        Frames(2);
        Assert.Equal(MouseOrbitCSHARP.ZipoCamera.camExternaGiro, MouseOrbitCSHARP.CYVEVIA_SelCamera);
        Assert.False(CyveviaMobileControls.ehCameraInterna);
        Assert.Null(Camera.main.transform.parent);
        Host.PressButton("Free Camera");
        Frames(2);
        Assert.Equal(MouseOrbitCSHARP.ZipoCamera.camExternaLivre, MouseOrbitCSHARP.CYVEVIA_SelCamera);
        Host.PressButton("Camera 1");
        Frames(2);
        Assert.Equal(MouseOrbitCSHARP.ZipoCamera.camInterna, MouseOrbitCSHARP.CYVEVIA_SelCamera);
        Assert.True(CyveviaMobileControls.ehCameraInterna);
    }
}
