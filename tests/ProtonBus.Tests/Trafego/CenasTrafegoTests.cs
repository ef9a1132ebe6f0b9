// The traffic and the people as the player's scenes hold them (example/Player/Cenas.Trafego.cs): a built-in map's streets,
// its tiles' parking spots, the AI cars' prefab, each map's trains, the player's bus tagged Player, entered as the line chooser does.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CenasTrafegoTests : TrafegoTeste
{
    // the program's start, then the prefs the menus write (a free user's game, the built-in bus Mi2M or a bus mod), then the line chooser's last step
    void Entra(string mapa = "Aricanduva", int carros = 3, int pessoas = 0, int onibus = 0, string modBus = null, string opcao = null, int valor = 1, string linha = "")
    {
        // The prefs are written after Inicia and before CarregaMapaAgora, so the map load reads
        // these values.
        Inicia();
        // This is set only when a test names an option. valor defaults to 1, which turns a flag
        // option on.
        if (opcao != null) CyveviaPrefs.SetInt(opcao, valor);
        CyveviaPrefs.SetString("entrypoint", linha);
        CyveviaPrefs.SetString("mapa", mapa);
        // Only the name "ModMap" counts as a map mod. Every other name loads a built-in map.
        CyveviaPrefs.SetInt("ehModMapa", mapa == "ModMap" ? 1 : 0);
        CyveviaPrefs.SetInt("usarModBus", modBus == null ? 0 : 1);
        CyveviaPrefs.SetString("onibusDaPasta", modBus ?? "");
        // The built-in bus stays Mi2M even with a bus mod. usarModBus decides which of the two is
        // used.
        CyveviaPrefs.SetString("bus", "Mi2M");
        CyveviaPrefs.SetInt("maxCars", carros);
        CyveviaPrefs.SetInt("maxPeds", pessoas);
        CyveviaPrefs.SetInt("maxBuses", onibus);
        ProtonConstantes.CarregaMapaAgora();
        // These frames let the loaded scene start before a test looks at it.
        Frames(6);
    }

    // a map mod "teste.map" whose tile 0x0 holds these route files (folder, text)
    static void MapaMod(params (string pasta, string texto)[] rotas)
    {
        ProtonPaths.AssociaPastaMods();
        // With no routes given, only the map file below is written.
        foreach (var r in rotas)
            Arquivo(Path.Combine(ProtonPaths.pastaModsMapas, "Teste", "tiles", "0x0", r.pasta, "rota.txt"), r.texto);
        // The path is joined by plain concatenation, so pastaModsMapas must end in a separator.
        // baseDir and modelsDir name the Teste/tiles/0x0 folder filled above.
        File.WriteAllText(ProtonPaths.pastaModsMapas + "teste.map", "[map]\nbaseDir=Teste\nmodelsDir=0x0\n");
        CyveviaPrefs.SetString("mapamod", "teste.map");
    }

    /// <summary>
    /// If the child is missing, Find returns null and .gameObject fails the test right here.
    /// </summary>
    static GameObject Ruas(string nome) => GameObject.Find("ruasDoMapa").transform.Find(nome).gameObject;

    [Fact] // the map's car spawner sends cars down road A; the v1 light's red holds the first car at its stop line, green lets it go
    public void SemaforoDoMapaTrocaECarroEsperaNoVermelho()
    {
        Entra();
        GameObject vermelho = Ruas("semaforoA/fVermelhoA"), verde = Ruas("semaforoA/fVerdeA");
        // 1400 frames must land inside the red phase. The 300 more below must reach green.
        Frames(1400);
        // Road A runs toward +x, since the car later passes x > 0. So the largest x is the front
        // of the queue.
        var primeiro = Object.FindObjectsOfType<NovoAI_SegueWaypoint>().OrderByDescending(c => c.transform.position.x).First();
        Assert.True(vermelho.activeSelf && !verde.activeSelf);
        // The stop line of light A lies near x = -20, and ±2 m is allowed.
        Assert.InRange(primeiro.transform.position.x, -22f, -18f);
        // Precision 1 means the speed must round to 0.0, that is, below 0.05.
        Assert.Equal(0f, primeiro.currentSpeed, 1);
        Frames(300);
        Assert.True(!vermelho.activeSelf && verde.activeSelf);
        Assert.True(primeiro.transform.position.x > 0f);
    }

    [Fact] // the parked-car pool fills from the map's slots, and the spots of the start tile show a parked car each once the tile is in place
    public void VagasDoTileRecebemCarrosEstacionados()
    {
        Entra(carros: 0, opcao: "porcentagemCarrosEstacionados", valor: 100);
        // The full pool count is taken before the tile's spots draw from it.
        int cheio = CYVEVIACarParkPool.poolParkedCars.Count;
        Frames(200);
        var vagas = Object.FindObjectsOfType<CYVEVIACarPark>().Where(v => v.transform.parent.name == "0x0").ToArray();
        Assert.Equal(3, vagas.Length);
        var estacionados = Object.FindObjectsOfType<Transform>().Where(t => t.name == "carroEstacionado(Clone)").Select(t => t.position).ToList();
        Assert.All(vagas, v => Assert.Contains(v.transform.position, estacionados));
        // Each parked car shown came out of the pool, so the pool shrinks by exactly that count.
        Assert.Equal(cheio - estacionados.Count, CYVEVIACarParkPool.poolParkedCars.Count);
    }

    [Fact] // a map mod's AI car comes up behind the player's bus (tagged Player: its rays meet the bus's collider) and waits there, its engine sound playing
    public void CarroDaIAParaAtrasDoOnibusDoJogadorComMotorSoando()
    {
        // The defaults turn spawning off, so only point 1 (z = -300) spawns. Its car heads for z =
        // -100 and then z = 100.
        MapaMod(("aivehicles", "[defaults]\nisSpawner=false\n[1]\nposZ=-300\nisSpawner=true\n[2]\nposZ=-100\n[3]\nposZ=100\n"));
        Entra("ModMap", carros: 1);
        var onibus = CyveviaMobileControls.instance.busaoJogador;
        Assert.Equal("Player", onibus.tag);
        var carro = Object.FindObjectsOfType<NovoAI_SegueWaypoint>().Single();
        Frames(1500);
        // The car must stop between 2 and 15 m behind the bus, on the z axis.
        Assert.InRange(carro.transform.position.z, onibus.transform.position.z - 15f, onibus.transform.position.z - 2f);
        Assert.Equal(0f, carro.currentSpeed, 1);
        var motor = carro.GetComponentsInChildren<CyveviaSomMotorAI>()[0].GetComponent<AudioSource>();
        Assert.True(carro.somMngAI.isEngineOn && motor.isPlaying && motor.loop);
        // Pitch follows 0.6 + 0.8·rpmRatio. For example, rpmRatio 0.5 gives 1.0.
        Assert.Equal(0.6f + 0.8f * carro.somMngAI.rpmRatio, motor.pitch, 2);
    }

    [Fact] // the map's trains (objsMapas/ModMap/AITrains) give the station of a map mod's aitrains route a train, which runs the route
    public void EstacaoDoMapaModSoltaUmTremQuePercorreATrilha()
    {
        // Paths come from 3D objects whose names start with "trilho" (at most 5 checked). Point
        // 000 spawns after 1 with no random wait.
        MapaMod(("aitrains", "[defaults]\nisSpawner=0\n[from_3d]\nreadFrom3D=1\nprefix=trilho\nmaxPathsToCheck=5\n[000]\nisSpawner=1\nrandomTimeToWaitAtStart=0\nspawnTimeToWaitAtStart=1\n"));
        // These are three triangles, trilho.000 to .002, centred at x 50 and z 500, 600, 700. The
        // face indices 3i+1 to 3i+3 count vertices from 1 across the whole file.
        Arquivo(Path.Combine(ProtonPaths.pastaModsMapas, "Teste", "tiles", "0x0", "trilhos.obj"), string.Concat(Enumerable.Range(0, 3).Select(i =>
            $"o trilho.00{i}\nv 49 0 {499 + 100 * i}\nv 51 0 {499 + 100 * i}\nv 50 1 {501 + 100 * i}\nf {3 * i + 1} {3 * i + 2} {3 * i + 3}\n")));
        Entra("ModMap", carros: 0);
        Frames(100);
        var loco = Object.FindObjectsOfType<NovoAI_SegueWaypointTrem>().Single();
        // The train starts on trilho.000, so its first target is the next one.
        Assert.Equal("trilho.001", loco.waypoint.name);
        float z = loco.transform.position.z;
        Frames(200);
        Assert.True(loco.transform.position.z > z + 10f);
        // The wagon follows the locomotive's waypoint.
        Assert.Equal(loco.waypoint, Object.FindObjectsOfType<NovoAI_SegueWaypointTremVagao>().Single().waypoint);
    }

    [Fact] // with standing people on, each figurant spot takes its three models (animated near the camera); no pedestrian spawner with no pedestrians
    public void FigurantesDoMapaAparecemAnimadosPertoDaCamera()
    {
        Entra(opcao: "usarPessoasParadasCenario");
        // With pessoas = 0, the map's pedestrian spawner stays off.
        Assert.False(Ruas("spawnPedestres").activeSelf);
        Frames(300);
        var f = Ruas("figurante0").GetComponent<SpawnPedParado>();
        Assert.Equal(3, f.transform.Find("figurante").childCount);
        Assert.True(f.modelo.activeSelf);
        Assert.False(f.modeloEmPe.activeSelf);
    }

    [Fact] // the map's pedestrian spawner sends walkers (or a cyclist) down the sidewalk
    public void SpawnerDoMapaSoltaPedestresNaCalcada()
    {
        Entra(carros: 0, pessoas: 50);
        Transform[] andantes = new Transform[0];
        // The loop polls at most 100 × 50 = 5000 frames, until some walker on c1 passes x = -198.
        for (int i = 0; i < 100 && !andantes.Any(p => p.position.x > -198f); i++)
        {
            Frames(50);
            // waypoint is null-checked, so walkers without one are left out.
            andantes = Object.FindObjectsOfType<PedsCYVEVIASegueWayPointSoPedestre>().Where(p => p.waypoint?.name == "c1").Select(p => p.transform)
                .Concat(Object.FindObjectsOfType<PedsCYVEVIASegueWayPointCiclista>().Where(p => p.waypoint?.name == "c1").Select(p => p.transform)).ToArray();
        }
        Assert.Contains(andantes, p => p.position.x > -198f);
        // The sidewalk runs at z = 50, and every walker on c1 must stay within 1 m of it.
        Assert.All(andantes, p => Assert.InRange(p.position.z, 49f, 51f));
    }

    [Fact] // the legacy walkers: one walks to its old waypoint; an old waypoint sends its walker on
    public void CaminhantesAntigosAndam()
    {
        Entra(carros: 0);
        Frames(500);
        Assert.Same(Ruas("caminhoAntigo1").transform, Ruas("pedestreAntigo").GetComponent<PedsCYVEVIASegueWayPoint>().waypoint);
        Assert.InRange(Vector3.Distance(Ruas("caminhanteAntigo").transform.position, Ruas("caminhoAntigo0").transform.position), 0f, 2f);
    }

    [Fact] // on a map mod: the camera is at the bus at its line's entry point, and a bus spawner 300 m from it (422 m from the origin) spawns
    public void SpawnerDoMapaModPertoDoOnibusSolta()
    {
        // Only point 1, at (40, 420), spawns buses. It is 300 m from the L1 entry point at (40,
        // 120).
        MapaMod(("aivehicles", "[defaults]\nisSpawner=false\nisBusSpawner=false\nspawnInterval=5\n[1]\nposX=40\nposZ=420\nisBusSpawner=true\n[2]\nposX=40\nposZ=440\n"));
        Arquivo(Path.Combine(ProtonPaths.pastaModsMapas, "Teste", "tiles", "0x0", "entrypoints.txt"), "[entrypoint_1]\nname=L1\nposX=40\nposZ=120\n");
        Entra("ModMap", carros: 0, onibus: 2, linha: "L1");
        // The entry point of line L1 places the camera exactly at (40, 0, 120).
        Assert.Equal(new Vector3(40, 0, 120), Camera.main.transform.position);
        int livres = MEPAI_Traffic_System_Controller.poolBuses.Count;
        // The loop polls at most 1000 frames, until a bus leaves the bus pool.
        for (int i = 0; i < 100 && MEPAI_Traffic_System_Controller.poolBuses.Count == livres; i++) Frames(10);
        // Exactly one bus was spawned.
        Assert.Equal(livres - 1, MEPAI_Traffic_System_Controller.poolBuses.Count);
    }

    [Fact] // a truck's trailer far from the camera hides with its truck; the car pool holds only cars
    public void ReboqueLongeNaoEntraNoPoolDeCarros()
    {
        Entra(carros: 100);
        Frames(20);
        Assert.Contains(MEPAI_Traffic_System_Controller.poolCar, c => c.name.StartsWith("caminhaoAI"));
        Assert.All(MEPAI_Traffic_System_Controller.poolCar, c => Assert.NotNull(c.GetComponent<NovoAI_SegueWaypoint>()));
    }

    [Fact] // the player's bus where it pulls out onto road A (respeitoBusJogador's trigger) holds road A's cars at the point before
    public void OnibusDoJogadorNaSaidaSeguraOsCarros()
    {
        Entra();
        // The bus stands at z = 30, inside the trigger where it pulls out onto road A.
        CyveviaMobileControls.instance.busaoJogador.transform.position = new Vector3(0, 0, 30);
        Frames(1300);
        Assert.True(Ruas("respeitoBusJogador/bloqueioJogador").activeSelf);
        var primeiro = Object.FindObjectsOfType<NovoAI_SegueWaypoint>().OrderByDescending(c => c.transform.position.x).First();
        // The car is held near x = -60, ahead of the light's stop line at -20.
        Assert.InRange(primeiro.transform.position.x, -62f, -58f);
        Assert.Equal(0f, primeiro.currentSpeed, 1);
    }

    // a map mod of lines L1 (at the origin) and L2, L1 starting in a stop (three standing places), another stop 200 m on; a bus mod with
    // seats and a right door whose entrance path passes its turnstile; the game entered with it, every passenger the options allow
    Cyvevia.CYVEVIAControlesBus OnibusModNoPonto()
    {
        ProtonPaths.AssociaPastaMods();
        string b = ProtonPaths.pastaModsBuses, tile = Path.Combine(ProtonPaths.pastaModsMapas, "Teste", "tiles", "0x0");
        // The turnstile path is at (0.5, 3), on the way from the right door at (1.2, 3).
        Arquivo(b + "test.ini", "[config]\nbaseDir=t\nseats1=st.ini\n[data]\ntemplate=4x2\n[collision1]\nsizeX=2.5\nsizeY=3\nsizeZ=12\n[doors]\nrightdoor1=d1.ini\n" +
            "[pathTurnstile1_1]\nenabled=1\nposX=0.5\nposZ=3\n");
        // There are two seats and one standing place: three places for the stop's three
        // passengers.
        Arquivo(b + "t/st.ini", "[sitting1]\nposX=-0.5\nposZ=2\n[sitting2]\nposX=-0.5\nposZ=1\n[standing1]\n");
        // The pef points run out from (0, 2.5), a passenger place, to the door, which waits for
        // the open door. Then they reach (2.5, 3), where the passenger is released.
        Arquivo(b + "t/d1.ini", "[rightdoor1]\nposX=1.2\nposZ=3\nanim_rotate_1=90\nisExit=1\ngetPathsFromModel=0\n[pib1]\nposX=1\nposZ=3\n[pia1]\nposX=1\nposZ=3\n[pia2]\nposZ=3\n" +
            "[pef1]\nposZ=2.5\nped_place=1\n[pef2]\nposX=1\nposZ=3\nwait_open_door=1\n[pef3]\nposX=2.5\nposZ=3\nrelease=1\n");
        MapaMod();
        Arquivo(Path.Combine(tile, "entrypoints_list.txt"), "L1\nL2\n");
        // L1 has no position, so it starts at the origin. L2 is at (40, 120), where a line change
        // moves the bus.
        Arquivo(Path.Combine(tile, "entrypoints.txt"), "[entrypoint_1]\nname=L1\n[entrypoint_2]\nname=L2\nposX=40\nposZ=120\n");
        // Ponto1, the first stop, has three standing places at x = 5 and z = -1, 0, 1.
        Arquivo(Path.Combine(tile, "busstops", "p1.txt"), "[busstop]\nname=Ponto1\nposX=3\nradius=8\nisFirstStop=1\n[standing_1]\nposX=5\nposZ=-1\n[standing_2]\nposX=5\n[standing_3]\nposX=5\nposZ=1\n");
        // Ponto2 has paxAmount 0, so nobody waits there to board.
        Arquivo(Path.Combine(tile, "busstops", "p2.txt"), "[busstop]\nname=Ponto2\nposX=3\nposZ=200\nradius=8\npaxAmount=0\n");
        Entra("ModMap", carros: 0, modBus: "test.ini", opcao: "porcentagemPassageiros", valor: 100, linha: "L1");
        return CyveviaMobileControls.instance.busaoJogador.GetComponent<Cyvevia.CYVEVIAControlesBus>();
    }

    [Fact] // a map mod's first line starts in a stop: the stop sees the bus (tagged Player), its passengers board through
    // the opened door, pass the turnstile one at a time and take the places; at a later stop (the bus put there, as a saved game's place
    // does) they alight, counted; the driver stays in his seat
    public void PassageirosEntramPelaPortaViajamEDescemEmOutroPonto()
    {
        var bus = OnibusModNoPonto();
        var ponto = GameObject.Find("Ponto1").GetComponent<CYVEVIABusStop>();
        Frames(300);
        Assert.True(ponto.temBusaoNoPonto);
        Assert.Same(bus.GetComponent<CYVEVIACtrlPortasPeds>(), ponto.scriptPortasBusaoNoPonto);
        var passageiros = Object.FindObjectsOfType<Passageiros>().Where(p => p.meuPonto == ponto).ToArray();
        Assert.Equal(3, passageiros.Length);
        Program.Executa("call CYVEVIACtrlPortasPeds.AbreFechaPortaDir1");
        var catraca = bus.posCatraca.GetComponent<Catraca>();
        var naCatraca = new System.Collections.Generic.List<Passageiros>();
        for (int i = 0; i < 1500; i++)
        {
            Frames(1);
            // Every change is recorded, including the turnstile going back to null between
            // passengers.
            if (catraca.passageiroNaCatraca != naCatraca.LastOrDefault()) naCatraca.Add(catraca.passageiroNaCatraca);
        }
        // Three passengers with a null after each one give 6 entries.
        Assert.Equal(6, naCatraca.Count);   // each in turn, the turnstile free between them
        Assert.True(naCatraca.Where((p, i) => i % 2 == 1).All(p => p == null) && passageiros.All(naCatraca.Contains));
        Assert.Equal(3, bus.qtdePassageirosNoBusao);
        Assert.All(passageiros, p => Assert.Contains(p.transform.parent.name, new[] { "sitting1", "sitting2", "standing1" }));

        // This puts the bus at Ponto2, 200 m on.
        bus.transform.position = new Vector3(0, 0, 200);
        Frames(50);
        Program.Executa("call CyveviaMobileControls.ClicouForcarDesembarque");
        Frames(500);
        Assert.Equal(0, bus.qtdePassageirosNoBusao);
        Assert.Equal(3, bus.qtdeCatracadosSessao);
        // After the three alight, the only Passageiros left is the driver.
        Assert.Equal("motorista", Object.FindObjectsOfType<Passageiros>().Single().transform.parent.name);
    }

    [Fact] // the driver of a bus mod, made as the bus starts, sits in his seat with his model
    public void MotoristaDoOnibusModSentaComSeuModelo()
    {
        OnibusModNoPonto();
        var banco = Ache<spawnMotorista>().transform;
        var motorista = banco.GetComponentsInChildren<PedsCYVEVIASegueWayPoint>().Single();
        Assert.Equal(banco.position, motorista.transform.position);
        Assert.True(motorista.tahSentado && motorista.modeloSentado.activeSelf && !motorista.modelo.activeSelf);
        // The seated driver has no Rigidbody.
        Assert.Null(motorista.GetComponent<Rigidbody>());
    }

    [Fact] // hub: a line change takes the passengers aboard off the bus
    public void TrocaDeLinhaTiraOsPassageirosDoOnibus()
    {
        var bus = OnibusModNoPonto();
        Frames(300);
        Program.Executa("call CYVEVIACtrlPortasPeds.AbreFechaPortaDir1");
        Frames(1500);
        Assert.Equal(3, bus.qtdePassageirosNoBusao);
        // Choosing entry point 2 (L2) is the line change.
        Program.Executa("set CyveviaMobileControls.dropEntrypoints 2");
        Frames(20);
        Assert.Equal(new Vector3(40, 0, 120), bus.transform.position);
        Assert.Equal(0, bus.qtdePassageirosNoBusao);
        // The turnstile count of the session keeps the three, even though they are off the bus.
        Assert.Equal(3, bus.qtdeCatracadosSessao);
    }

    [Fact] // a built-in bus at the map's stop boards its passengers through door 1 (past the turnstile) to its places,
    // the full stop's five one behind another at the door; wanting to get off, they wait for its exit door and alight, counted
    public void OnibusEmbutidoEmbarcaPelaPorta1EDesembarcaPelaSaida()
    {
        Entra("Uipe", carros: 0, opcao: "porcentagemPassageiros", valor: 100, linha: "275-01");
        var bus = CyveviaMobileControls.instance.busaoJogador.GetComponent<Cyvevia.CYVEVIAControlesBus>();
        Frames(100);
        Program.Executa("button Door 1");
        Frames(2500);
        Assert.Equal(5, bus.qtdePassageirosNoBusao);
        // Everyone who entered sits in a place whose name starts with "lugar".
        Assert.All(Object.FindObjectsOfType<Passageiros>().Where(p => p.jaEntrou), p => Assert.StartsWith("lugar", p.transform.parent.name));
        Program.Executa("button Door 1");
        Program.Executa("call CyveviaMobileControls.ClicouForcarDesembarque");
        Frames(300);
        // With door 1 closed, the forced disembark moves nobody until exit door 3 opens.
        Assert.Equal(5, bus.qtdePassageirosNoBusao);
        Program.Executa("button Door 3");
        Frames(500);
        Assert.Equal(0, bus.qtdePassageirosNoBusao);
        Assert.Equal(5, bus.qtdeCatracadosSessao);
    }

    [Fact] // the driver is no passenger: with nobody aboard, the force-disembark button (the exit door open) counts nobody
    public void ForcarDesembarqueSemPassageirosNaoContaNinguem()
    {
        Entra(carros: 0);
        var bus = CyveviaMobileControls.instance.busaoJogador.GetComponent<Cyvevia.CYVEVIAControlesBus>();
        Program.Executa("call CyveviaMobileControls.ClicouForcarDesembarque");
        Program.Executa("button Door 3");
        Frames(300);
        Assert.Equal(0, bus.qtdePassageirosNoBusao);
        Assert.Equal(0, bus.qtdeCatracadosSessao);
        // The driver clone stays on its spawn seat.
        Assert.Equal(Ache<spawnMotorista>().transform.position, Ache<spawnMotorista>().cloneAI.transform.position);
    }

    [Fact] // the bus-station map's traffic limit lowers the pools the options ask for
    public void MapaDaRodoviariaLimitaOTrafego()
    {
        Entra("MAPA DO RODOVIARIO", carros: 50, onibus: 5);
        // The requested 50 cars and 5 buses are capped at 10 and 1.
        Assert.Equal(10, MEPAI_Traffic_System_Controller.maxCars);
        Assert.Equal(1, MEPAI_Traffic_System_Controller.maxBuses);
        // Pooled cars plus active non-bus cars make up the whole limit of 10.
        Assert.Equal(10, MEPAI_Traffic_System_Controller.poolCar.Count + Object.FindObjectsOfType<NovoAI_SegueWaypoint>().Count(c => !c.GetComponent<MEPAI_Bus>()));
    }

    [Fact] // the kill zone at road A's end puts a car back into the pool as it drives in, before it reaches the last point
    public void ZonaNoFimDaRuaDevolveOCarroAoPool()
    {
        Entra(carros: 1);
        var carro = Object.FindObjectsOfType<NovoAI_SegueWaypoint>().Single();
        float x = 0;
        // x is read before each frame, so it holds the last position while the car was active. The
        // loop runs at most 4000 frames.
        for (int i = 0; i < 4000 && carro.gameObject.activeSelf; i++) { x = carro.transform.position.x; Frames(1); }
        Assert.False(carro.gameObject.activeSelf);
        // The car vanished between x = 273 and 276, short of road A's last point.
        Assert.InRange(x, 273f, 276f);
        Assert.Contains(carro.gameObject, MEPAI_Traffic_System_Controller.poolCar);
    }
}
