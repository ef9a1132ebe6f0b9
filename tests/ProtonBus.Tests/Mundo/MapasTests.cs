// The world's jobs as the player's map scenes hold them: into a built-in map (or a map mod) with a built-in bus, as "continue the game" does.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MapasTests : MundoTeste
{
    /// <summary>
    /// Names ending in _det1 are left out of the list, so the asserts compare tile names only.
    /// </summary>
    static string[] Tiles => GerenciaTiles.listaDeCenas.Where(t => !t.EndsWith("_det1")).ToArray();

    [Fact] // the rain falls around the camera at the bus; the bus driven near the tile's side brings the next tile in
    public void ChuvaETilesSeguemACameraNoOnibus()
    {
        // Start first. The menu saves its settings as it leaves, so prefs set before this would be
        // overwritten.
        Comeca();
        CyveviaPrefs.SetInt("tahChovendo", 1);
        CyveviaPrefs.SetInt("tipoAmbiente", 0);   // the static sky (the map's Enviro sky has its own weather)
        NoMapa("Uipe", "77-01");
        var bus = CyveviaMobileControls.instance.busaoJogador.transform;
        var chuva = Ache<CyveviaChuva>();
        // (0, 0, 80) is where the main camera starts in the camera test below, so the rain starts
        // around the camera.
        Assert.Equal(new Vector3(0, 0, 80), chuva.transform.position);
        var tipos = new[] { chuva.chuvaLeve, chuva.chuvaMedia, chuva.chuvaPesada };   // the rain of the hour's type (Enviro's weather may set it)
        // TipoChuva counts from 1, so TipoChuva - 1 picks from light, medium and heavy. Exactly
        // one of the three may be active.
        Assert.Same(tipos[CyveviaMobileControls.TipoChuva - 1], Assert.Single(tipos, t => t.activeInHierarchy));
        // 1500 m along x brings the bus near the side shared with 1x0. The 400 frames give the
        // tile's trigger time to load it.
        bus.position = new Vector3(1500, 0, 0);
        Frames(400);
        Assert.Equal(new[] { "0x0", "1x0" }, Tiles);
        // After the move the rain sits on the bus itself, not at its starting spot.
        Assert.Equal(bus.position, chuva.transform.position);
    }

    [Fact] // E: the game's camera rides with the player's bus: at the driver's head, then Camera 1 through the passengers' view and the
    // orbit around the bus (each going with the bus), back to the driver; the hub's button puts the bus where the free camera looks
    public void CamerasDoJogoFicamComOOnibus()
    {
        NoMapa("Uipe", "77-01");
        var bus = CyveviaMobileControls.instance.busaoJogador.transform;
        var cam = Camera.main.transform;
        // At the start the camera sits at the driver's head, under posicaoCamF1.
        Assert.Equal(new Vector3(0, 0, 80), cam.position);
        Assert.Same(bus.GetComponent<Cyvevia.CYVEVIAControlesBus>().posicaoCamF1, cam.parent);
        Host.PressButton("Camera 1");
        // Each press is given two frames to be read and to move the camera.
        Frames(2);
        Assert.Same(bus.GetComponent<SetupModsCyveviaBus>().posPassengerCam, cam.parent);
        Host.PressButton("Camera 1");
        // The bus is moved before the frames run, so the orbit has to follow the bus's new spot.
        bus.position = new Vector3(30, 0, 80);
        Frames(2);
        Assert.Equal(MouseOrbitCSHARP.ZipoCamera.camExternaGiro, MouseOrbitCSHARP.CYVEVIA_SelCamera);
        // The orbit keeps 14 m, to 3 decimals, from a point 1.5 m above the bus's origin.
        Assert.Equal(14f, Vector3.Distance(bus.position + Vector3.up * 1.5f, cam.position), 3);
        // A dot product above 0.99 means the camera looks at the bus within about 8 degrees.
        Assert.True(Vector3.Dot(cam.forward, (bus.position - cam.position).normalized) > 0.99f);
        Host.PressButton("Camera 1");
        Frames(2);
        Assert.Same(bus.GetComponent<Cyvevia.CYVEVIAControlesBus>().posicaoCamF1, cam.parent);
        // F4 frees the camera, so its position can be set by hand.
        MouseOrbitCSHARP.instance.CameraF4();
        cam.position = new Vector3(200, 10, 300);
        cam.rotation = Quaternion.Euler(0, 180, 0);
        CyveviaMobileControls.instance.ClicouReposicionaOBusNoMeioDaTela();
        // Facing yaw 180 means looking down -z. The bus lands 14 m ahead at height 0.5, so z is
        // 300 - 14 = 286.
        Assert.Equal(new Vector3(200, 0.5f, 286), bus.position);
    }

    [Fact]
    public void GpsMostraOsPontosDaLinhaEscolhida()
    {
        NoMapa("Uipe", "77-01");
        // The GPS line gets 110 frames to be built before it is read.
        Frames(110);
        var linhas = Ache<rootGPS>().tdsAsLinhas;
        Assert.Equal(new[] { "77-01" }, linhas.Where(l => l.activeSelf).Select(l => l.name));
        var gps = linhas.Single(l => l.activeSelf).GetComponent<LineRenderer>();
        // The line's renderer holds one point per child of the line's object. The third point is
        // the third child's position.
        Assert.Equal(3, gps.positionCount);
        Assert.Equal(linhas.Single(l => l.activeSelf).transform.GetChild(2).position, gps.GetPosition(2));
    }

    [Fact] // a line that starts far out on Aricanduva, and the hub's line list
    public void LinhaComecaNaSuaTileEOHubListaAsLinhas()
    {
        // The third argument names the tile that holds the entry point.
        NoMapa("Aricanduva", "880 TP", "-3x2");
        Frames(5);
        Assert.Equal(new[] { "-3x2" }, Tiles);
        // The floating origin puts the start tile at the world's origin, however far out it lies
        // on the map.
        Assert.Equal(Vector3.zero, GameObject.Find("-3x2").transform.position);
        var linhas = CyveviaMobileControls.instance.dropEntrypoints.options.Select(o => o.text).ToList();
        Assert.Equal(39, linhas.Count);
        Assert.Contains("880 TP", linhas);
        // The log is checked for a scene that the tile manager failed to load.
        Assert.DoesNotContain(Host.Log, l => l.Contains("couldn't be loaded"));
    }

    [Fact] // on a tiled built-in map: the hub's line list puts the bus, active, at the other line's entry point, with that line's GPS
    public void TrocaDeLinhaNoMapaEmTilesLevaOOnibusAoEntrypoint()
    {
        NoMapa("Uipe", "275-01");
        // Option 2 of the hub's dropdown is chosen as the player would pick it. On Uipe that
        // option is 276-01.
        Program.Executa("set CyveviaMobileControls.dropEntrypoints 2");
        Frames(20);
        var bus = CyveviaMobileControls.instance.busaoJogador;
        // The bus has to stay active after the jump to the new entry point.
        Assert.True(bus.activeSelf);
        Assert.Equal(GameObject.Find("Entrypoints/276-01").transform.position, bus.transform.position);
        Assert.Equal(new[] { "276-01" }, Ache<rootGPS>().tdsAsLinhas.Where(l => l.activeSelf).Select(l => l.name));
    }

    [Fact] // a map without tiles has no tile manager, no tile to load
    public void MapaSemTilesNaoCarregaTile()
    {
        NoMapa("empty_test_bus_fps");
        // A map without tiles must not try a scene named after its own 0x0 tile.
        Assert.DoesNotContain(Host.Log, l => l.Contains("empty_test_bus_fps_0x0"));
    }

    [Fact] // with the main camera's floating origin: each tile loaded once, on the side the camera flies to; unloaded when far
    public void CameraLivreCarregaCadaTileUmaVez()
    {
        NoMapa("Uipe");
        MouseOrbitCSHARP.instance.CameraF4();
        Camera.main.transform.position = new Vector3(1500, 0, 0);
        Frames(400);
        Assert.Equal(new[] { "0x0", "1x0" }, Tiles);
        // The tile's offset from the camera is compared, not its absolute position. A floating
        // origin shift moves both together.
        Assert.Equal(new Vector3(1500, 0, 0), GameObject.Find("1x0").transform.position - Camera.main.transform.position);
        Camera.main.transform.position += new Vector3(0, 0, 1500);   // within reach of 0x1 too (2121 m of 2122)
        Frames(400);
        // Sorted, because the order in which tiles are loaded is not fixed.
        Assert.Equal(new[] { "0x0", "0x1", "1x0", "1x1" }, Tiles.OrderBy(t => t).ToArray());
        // Back in the bus, the tiles near the free camera's spot are far again. The 1600 frames
        // give them time to unload.
        MouseOrbitCSHARP.instance.CameraF1();
        Frames(1600);
        Assert.DoesNotContain("1x1", Tiles);   // back in the bus: the far tile unloaded, none loaded twice
        Assert.Equal(Tiles.Length, Tiles.Distinct().Count());
    }

    [Fact] // a map mod's lines go to the hub's list
    public void MapaModEncheAListaDeLinhas()
    {
        Comeca();
        Mods("maps/t.ini", "[map]\nbaseDir=S\nmodelsDir=0x0\n");
        Mods("maps/S/tiles/0x0/entrypoints.txt", "[entrypoint_1]\nname=L1\n[entrypoint_2]\nname=L2\nposZ=50\n");
        CyveviaPrefs.SetInt("ehModMapa", 1);
        CyveviaPrefs.SetString("mapamod", "t.ini");
        NoMapa("ModMap");
        Assert.Equal(new[] { "...", "L1", "L2" }, CyveviaMobileControls.instance.dropEntrypoints.options.Select(o => o.text));
    }

    [Fact] // the bus test map's buses, switched with Backspace, their old signs cycling
    public void OnibusDeTesteTrocamNoBackspace()
    {
        NoMapa("empty_test_bus_fps");
        var orbita = MouseOrbitCSHARP.instance;
        Assert.Equal("onibusTeste1", orbita.Target.name);
        Host.PressKey(KeyCode.Backspace);
        Frames(2);
        Assert.Equal("onibusTeste2", orbita.Target.name);
        Assert.False(GameObject.Find("onibusTeste1"));
        var velho = GameObject.Find("onibusTeste2").GetComponent<TrocaItinerarioOld>();
        Frames(150);
        // The old sign changes every 2.33 s through three textures. At Time.time 5 the index is
        // floor(2.14) % 3 = 2.
        Assert.Same(velho.destinosLetreiro[0].texturasLetreiro[Mathf.FloorToInt(Time.time / 2.33f) % 3], velho.meshsLetreiros[0].material.mainTexture);
    }

    [Fact] // Longeee's radial roots load the tiles around once; the endless road puts its next piece ahead; the block of houses
    public void LongeeeCarregaAsTilesEmVoltaEAEstradaSemFim()
    {
        NoMapa("Longeee", "1");
        Frames(100);
        // Nine distinct names among nine entries means no tile root loaded its tile twice.
        Assert.Equal(9, Tiles.Distinct().Count());
        Assert.Equal(9, Tiles.Length);
        Assert.Equal(new Vector3(0, 0, 1000), GameObject.Find("pecaEstrada(Clone)").transform.position);
        Assert.Equal(100, Object.FindObjectsOfType<MeshRenderer>().Count(r => r.name.StartsWith("predioAlto") || r.name.StartsWith("predioNYC")));
    }

    [Fact]
    public void RuaMolhaEPocasAparecemNaChuva()
    {
        NoMapa("Uipe");
        // Renaming the active preset is enough to make the map's Enviro sky report heavy rain.
        Ache<EnviroSky>().Weather.currentActiveWeatherPreset.Name = "Heavy Rain";   // the map's Enviro sky (the default Ultra ambience) rains
        // The road needs 1100 frames to turn wet and show the puddles.
        Frames(1100);
        var rua = GameObject.Find("0x0").transform.Find("rua").GetComponent<MeshRenderer>();
        // Each road material takes the bump map numbered by the rain type, from texBumpMap1 to
        // texBumpMap3.
        Assert.All(rua.sharedMaterials, m => Assert.Equal("texBumpMap" + CyveviaMobileControls.TipoChuva, m.GetTexture("_BumpMap").name));
        Assert.True(GameObject.Find("0x0").transform.Find("pocas/objeto").gameObject.activeSelf);
    }

    [Theory]
    [InlineData(2, true, false)]
    [InlineData(1, false, true)]
    public void AguaDoLagoPelaPreferencia(int agua, bool pc, bool simples)
    {
        Comeca();
        CyveviaPrefs.SetInt("agua", agua);
        NoMapa("Uipe");
        // A water pref of 2 keeps only aguaPC, and a pref of 1 keeps only aguaSimples.
        Assert.Equal(pc, GameObject.Find("lago/aguaPC") != null);
        Assert.Equal(simples, GameObject.Find("lago/aguaSimples") != null);
    }

    [Fact] // the GPS camera over the main camera's shadow zooms out over a terminal; the overlay camera goes where the main one is
    public void CameraDoGpsSegueEDaZoomNoTerminal()
    {
        NoMapa("Uipe");
        MouseOrbitCSHARP.instance.CameraF4();
        Camera.main.transform.position = new Vector3(100, 3, 100);
        var gps = Ache<camGPSsemFog>().GetComponent<Camera>();
        float normal = gps.orthographicSize;
        // The 510 frames let the GPS camera reach its spot and finish its zoom.
        Frames(510);
        // The GPS camera stays 250 m up, over the main camera's x and z.
        Assert.Equal(new Vector3(100, 250, 100), gps.transform.position);
        Assert.Equal(3 * normal, gps.orthographicSize);
        Assert.Equal(Camera.main.transform.position, Ache<AcompanhaCamera>().transform.position);
    }

    [Fact] // the mirror camera of the player's bus renders one frame in two
    public void EspelhoDoOnibusRenderizaUmQuadroEmDois()
    {
        NoMapa("Uipe");
        CyveviaMobileControls.mostrarEspelhosVirtuais = false;
        var cam = Ache<ativadorCamEspelho>().GetComponent<Camera>();
        int ligada = 0;
        for (int i = 0; i < 12; i++) { Frames(1); if (cam.enabled) ligada++; }
        // Of 12 sampled frames the camera is on in 6, so it is on every other frame.
        Assert.Equal(6, ligada);
    }

    [Fact] // the map's detail scenes, the scenery near the camera, the 3D trees, the tiles' optimizer, the umbrellas' pool
    public void CenarioPertoDaCameraEArvores3D()
    {
        Comeca();
        CyveviaPrefs.SetInt("usarDetalhesExtras1", 1);
        CyveviaPrefs.SetInt("arvores3D", 1);
        // An empty otimi.txt in the mods folder is enough for the optimizer asserted on the tile
        // below.
        Mods("otimi.txt", "");
        NoMapa("Uipe");
        Frames(300);
        // With usarDetalhesExtras1 set, both of the map's detail scenes load.
        Assert.True(GerenciaTiles.isScene_CurrentlyLoaded("Uipe_det1") && GerenciaTiles.isScene_CurrentlyLoaded("Uipe_det2"));
        var tile = GameObject.Find("0x0").transform;
        Assert.True(tile.Find("praca/pracaModelo").gameObject.activeSelf);
        Assert.True(tile.Find("torre/torreModelo").gameObject.activeSelf);
        Assert.Equal("arvore1(Clone)", tile.Find("arvoreAsync").GetChild(0).name);
        // With 3D trees on, no objects tagged as medium trees remain.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Arvores1Medias"));
        Assert.NotNull(GameObject.Find("arvore2(Clone)"));
        Assert.NotNull(tile.GetComponent<CyveviaOtimiCenaViaTileDistribuido>());
        Assert.NotNull(PoolUmbrellas.instance.GetUmbrellaFromPool(false));
    }

    [Fact] // the cameras around the bus test map's first bus, its camera tilting as it steers
    public void CamerasDoMapaDeTesteSeguemOOnibus()
    {
        NoMapa("empty_test_bus_fps");
        // Steering is held for 100 frames so the bus moves and camInclina tilts.
        Host.HoldButton(CyveviaInputConstants.strKeyRightTurn, true);
        Frames(100);
        var bus = GameObject.Find("onibusTeste1").transform;
        var orbita = Ache<CyveviaCamera>().transform;
        Assert.True(Vector3.Dot(orbita.forward, (bus.position - orbita.position).normalized) > 0.99f);
        // SmoothFollow2 sits at the bus's local point (0, 3, -3), that is 3 m up and 3 m behind,
        // within 10 cm.
        Assert.True(Vector3.Distance(bus.TransformPoint(0, 3, -3), Ache<SmoothFollow2>().transform.position) < 0.1f);
        Assert.True(Quaternion.Angle(Quaternion.identity, bus.Find("camInclina").rotation) > 0.1f);
        Assert.True(Vector3.Distance(GameObject.Find("pedAnda").transform.position, bus.position) < 20f);   // the walker goes to the camera's bus (22 m off)
    }

    [Fact] // the tile's tunnel hides its blocks while the player's bus is in it, the station shows while the bus is near (the engine's contacts)
    public void TunelEEstacaoDaTilePeloOnibus()
    {
        NoMapa("Uipe");
        var tile = GameObject.Find("0x0").transform;
        var bus = CyveviaMobileControls.instance.busaoJogador.transform;
        // At local z -400 the bus is inside the tunnel. The two frames let the engine report the
        // trigger contact.
        bus.position = tile.TransformPoint(0, 0, -400);
        Frames(2);
        Assert.False(tile.Find("tunel/predios").gameObject.activeSelf);
        // At local z 700 the bus is out of the tunnel but near the station.
        bus.position = tile.TransformPoint(0, 0, 700);
        Frames(2);
        Assert.True(tile.Find("tunel/predios").gameObject.activeSelf);
        Assert.True(tile.Find("estacao/estacaoModelo").gameObject.activeSelf);
    }
}
