/*
 * Exercise the traffic controller's shared static pools and the AI cars, buses, pedestrians and
 * signals that take objects out of them and put them back. Controlador writes the traffic prefs,
 * then creates the controller, the vehicle and bus slots and the map limiter, and runs one frame
 * so the pools are filled. Other tests spawn a pooled car with CYVEVIASpawnCarroAgora along a path
 * from Caminho, advance frames and check where it stops, whether it is active and whether it has
 * returned to poolCar. Because the pools and several flags are static, some tests clear or null
 * them first so that values left by earlier tests do not leak in.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using TSC = MEPAI_Traffic_System_Controller;

public class CarrosTests : TrafegoTeste
{
    // the controller, the slots and the limiter of the scene (then the spawners the scene also holds), one frame
    void Controlador(int maxCars, int maxPeds, int maxBuses, int tipos, int limiteCarros, GameObject carro, System.Action spawners = null)
    {
        // The prefs are written before any traffic component is created, so they are already in
        // place on the first frame those components run.
        CyveviaPrefs.SetInt("maxCars", maxCars);
        CyveviaPrefs.SetInt("maxPeds", maxPeds);
        CyveviaPrefs.SetInt("maxBuses", maxBuses);
        CyveviaPrefs.SetInt("tiposBonecos", tipos);
        Novo<MEPAI_Traffic_System_Controller>("trafego", Vector3.zero);
        Novo<MEPAI_VehicleSlots>("slots", Vector3.zero, s => { s.prefabsCars = new[] { carro }; s.prefabsSpecials = new[] { carro }; });
        Novo<MEPAI_BusesSlots>("slotsOnibus", Vector3.zero, s => s.prefabsBusesRight = new[] { carro });
        Novo<LimitarTrafegoNesseMapa>("limite", Vector3.zero, l => { l.limitAICars = limiteCarros; l.limitAIBuses = 0; });
        // Extra spawners are created after the controller and the slots but before the frame, so
        // they run together with the freshly filled pools.
        spawners?.Invoke();
        Frames(1);
    }

    [Fact]
    public void PoolDeCarrosLimitadoPeloMapa()
    {
        // maxCars 3 is cut to the map limit of 2, giving two inactive cars parked under
        // aaa_root_ai at y -1000, a spawn interval factor of 2 and no cyclists with tiposBonecos
        // 1.
        Controlador(3, 0, 0, 1, 2, PrefabCarro());
        Assert.Equal(2, TSC.poolCar.Count);
        Assert.All(TSC.poolCar, c => Assert.False(c.activeSelf));
        Assert.Equal(V(0, -1000, 0), TSC.poolCar[0].transform.parent.position);
        Assert.Equal("aaa_root_ai", TSC.poolCar[0].transform.parent.name);
        Assert.Equal(2f, TSC.intervaloPraSpawnFatorCars);
        Assert.False(TSC.usarCiclistas);
    }

    /// <summary>
    /// The rows show a limit of 0 leaving the pref alone but with the pool capped at 500, and a map
    /// limit of 10 above a pref of 5 keeping 5; the factor rises from 1 to 2 as the pool gets
    /// smaller.
    /// </summary>
    [Theory]
    [InlineData(600, 0, 500, 1f)]
    [InlineData(60, 0, 60, 1.5f)]
    [InlineData(5, 10, 5, 2f)]
    public void LimitesDoPoolEFatorDeIntervalo(int prefs, int limite, int pool, float fator)
    {
        Controlador(prefs, 0, 0, 1, limite, PrefabCarro());
        Assert.Equal(pool, TSC.poolCar.Count);
        Assert.Equal(fator, TSC.intervaloPraSpawnFatorCars);
    }

    [Fact]
    public void PedestresCiclistasEOnibusNoPool()
    {
        // With tiposBonecos 3 cyclists are used: next to the 4 pedestrians asked for, the pool
        // holds 5 cyclists and the 2 buses, and all are inactive.
        Controlador(0, 4, 2, 3, 0, PrefabCarro(typeof(MEPAI_Bus)));
        Assert.True(TSC.usarCiclistas);
        Assert.Equal(4, TSC.poolPeople.Count);
        Assert.All(TSC.poolPeople, p => Assert.NotNull(p.GetComponent<PedsCYVEVIASegueWayPointSoPedestre>()));
        Assert.Equal(5, TSC.poolCiclistas.Count);
        Assert.All(TSC.poolCiclistas, p => Assert.NotNull(p.GetComponent<PedsCYVEVIASegueWayPointCiclista>()));
        Assert.Equal(2, TSC.poolBuses.Count);
        Assert.All(TSC.poolBuses.Concat(TSC.poolPeople), p => Assert.False(p.activeSelf));
    }

    [Fact]
    public void SkinDosOnibusDaIAEmbutidaOuDaPasta()
    {
        // The skin field is static, so it is nulled before each half so the assertion depends only
        // on that half's setup.
        TSC.skPBC_skinAI = null;
        var azul = new Texture2D(2, 2);
        // The embedded skin is found by the "skin" pref "azul" under the onibus/pbc/skins resource
        // path.
        Host.RegisterResource("onibus/pbc/skins/azul", azul);
        CyveviaPrefs.SetString("skin", "azul");
        Controlador(0, 0, 0, 1, 0, PrefabCarro());
        Assert.Same(azul, TSC.skPBC_skinAI);

        // In the second half usarSkinEmbutida 0 makes the controller read skinDaPasta from
        // persistentDataPath/skins/pbc; its width of 4 tells it apart from the 2x2 embedded
        // texture.
        Host.Reset();
        TSC.skPBC_skinAI = null;
        var pasta = System.IO.Path.Combine(Application.persistentDataPath, "skins", "pbc");
        System.IO.Directory.CreateDirectory(pasta);
        System.IO.File.WriteAllBytes(System.IO.Path.Combine(pasta, "minha.png"), new Texture2D(4, 2).EncodeToPNG());
        CyveviaPrefs.SetInt("usarSkinEmbutida", 0);
        CyveviaPrefs.SetString("skinDaPasta", "minha.png");
        Controlador(0, 0, 0, 1, 0, PrefabCarro());
        Assert.Equal(4, TSC.skPBC_skinAI.width);
    }

    [Fact]
    public void AtivaTrafegoConformeAsOpcoes()
    {
        // maxCars 0 and maxBuses 0 switch the car and bus spawner objects off, while maxPeds 5
        // switches on the pedestrian one even though it started inactive; all is checked without
        // advancing a frame.
        CyveviaPrefs.SetInt("maxCars", 0);
        CyveviaPrefs.SetInt("maxPeds", 5);
        CyveviaPrefs.SetInt("maxBuses", 0);
        var carros = Obj("spawnersCarros", Vector3.zero);
        var peds = Obj("spawnersPeds", Vector3.zero);
        peds.SetActive(false);
        var onibus = Obj("spawnersOnibus", Vector3.zero);
        Novo<AtivaTrafegoStart>("ativaTrafego", Vector3.zero, a =>
        {
            a.objsDoTrafegoCarros = new[] { carros }; a.objsDoTrafegoPeds = new[] { peds }; a.objsDoTrafegoOnibus = new[] { onibus };
        });
        Assert.False(carros.activeSelf);
        Assert.True(peds.activeSelf);
        Assert.False(onibus.activeSelf);
    }

    [Fact]
    public void OnibusDaIAPegaASkinDoSetorDoMapa()
    {
        // With map skins on, the bus gets a sector in 0..2 (from qtdeIdsSkins 3) and takes the one
        // texture of that sector's skin group.
        CyveviaMobileControls.usarSkinsDoMapa = true;
        var skins = new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
        Novo<VariaveisDoMapa>("variaveisDoMapa", Vector3.zero, v => v.qtdeIdsSkins = 3);
        Novo<CyveviaSkinManager>("skins", Vector3.zero, m => m.grupoDeSkins = skins.Select(t => new CyveviaSkinManager.skinsDoBusao { skinsPBC = new Texture[] { t } }).ToArray());
        Host.RegisterPrefab("testes/onibusSkin", new ObjectSpec("onibus", typeof(Rigidbody), typeof(MeshRenderer), typeof(TrocaSkin_AI), typeof(MEPAI_Bus), typeof(NovoAI_SegueWaypoint)) { tag = "AIBus" });
        var p = Resources.Load<GameObject>("testes/onibusSkin");
        // The references are set on the loaded prefab, so the instance made below points at its
        // own renderer and TrocaSkin_AI.
        p.GetComponent<TrocaSkin_AI>().pecasPraMudarSkin = new Renderer[] { p.GetComponent<MeshRenderer>() };
        p.GetComponent<MEPAI_Bus>().scriptTrocadorSkin = p.GetComponent<TrocaSkin_AI>();
        var bus = Object.Instantiate(p);
        // The bus is put into the bus pool by hand, so CYVEVIASpawnBusaoAgora takes this instance.
        TSC.poolBuses.Add(bus);
        var w = Caminho(V(0, 0, 0), V(0, 0, 50));
        TSC.CYVEVIASpawnBusaoAgora(w[0].transform.position, Quaternion.identity, w[1].transform, "");
        var setor = bus.GetComponent<MEPAI_Bus>().setorDesteBus;
        Assert.InRange(setor, 0, 2);
        Assert.Same(skins[setor], bus.GetComponent<MeshRenderer>().material.mainTexture);
        Assert.True(bus.GetComponent<TrocaSkin_AI>().jaAplicouSkin);
    }

    [Fact]
    public void SpawnerColocaOsCarrosDoPoolNoCircuito()
    {
        // poolCar is static, so it is cleared to hold just the two cars made here.
        TSC.poolCar.Clear();
        CarroNoPool(); CarroNoPool();
        var w = Caminho(V(0, 0, 300), V(0, 0, 320));
        // Linking the last point back to the first makes a loop, so the spawned cars keep
        // circulating instead of returning to the pool.
        w[1].nextWayPoint = w[0].transform;
        // isSpawner is set while the waypoint is inactive, and the object is then enabled again,
        // so the flag is already in place when the waypoint is enabled.
        var w0 = w[0].gameObject; w0.SetActive(false); w[0].isSpawner = true; w0.SetActive(true);
        Frames(1000);
        Assert.Empty(TSC.poolCar);
        var carros = Object.FindObjectsOfType<NovoAI_SegueWaypoint>();
        Assert.Equal(2, carros.Length);
        // Both cars stay on the loop between z 300 and 320, a metre of slack allowed at each end.
        Assert.All(carros, c => Assert.InRange(c.transform.position.z, 299f, 321f));
        var andou = new float[2];
        // Summing the distance each car covers over ten frames checks that both keep moving on the
        // loop rather than standing still.
        for (int i = 0; i < 10; i++)
        {
            var antes = carros.Select(c => c.transform.position).ToArray();
            Frames(1);
            for (int k = 0; k < 2; k++) andou[k] += Vector3.Distance(carros[k].transform.position, antes[k]);
        }
        Assert.All(andou, d => Assert.True(d > 1f));
    }

    [Fact]
    public void OnibusSaemDoPoolDeOnibusNoInicioEVoltamPraEle()
    {
        // Nulling the static bus pool lets the controller build a new one with just the two buses
        // of maxBuses 2.
        TSC.poolBuses = null;
        var onibus = PrefabCarro(typeof(MEPAI_Bus));
        Controlador(0, 0, 2, 1, 0, onibus, () =>
        {
            // Only the first point at z 300 is a custom spawner; a CYVEVIASpawnCarCustom at z -300
            // leads to the point at -320, so one bus starts at each end.
            Caminho((i, p) => p.isCustomSpawner = i == 0, V(0, 0, 300), V(0, 0, 320));
            var fim = Caminho(V(0, 0, -320));
            Novo<CYVEVIASpawnCarCustom>("spawnOnibus", V(0, 0, -300), s => s.proximoPathProAI = fim[0].transform);
        });
        Assert.Empty(TSC.poolBuses);
        var ativos = Object.FindObjectsOfType<MEPAI_Bus>();
        Assert.Equal(2, ativos.Length);
        Assert.Contains(ativos, b => b.transform.position.z > 299);
        Assert.Contains(ativos, b => b.transform.position.z < -299);
        // After 150 frames both buses are back in the pool, and with maxCars 0 the car pool stays
        // empty.
        Frames(150);
        Assert.Equal(2, TSC.poolBuses.Count);
        Assert.Empty(TSC.poolCar);
    }

    [Fact]
    public void SpawnerAutomaticoPoeOOnibusOndeEleEsta()
    {
        // The model sits at y -50; the clones must appear at the spawner's world position (100, 0,
        // 10), not at the model or relative to the parent.
        var modelo = Obj("onibusAuto", V(0, -50, 0));
        var pai = Obj("quarteirao", V(100, 0, 0));
        Novo<CYVEVIASpawnBusAUTOMATICO>("spawnAuto", V(100, 0, 10), s => { s.carrosPraSpawn = modelo; s.gameObject.AddComponent<MeshRenderer>(); }, pai.transform);
        Frames(1);
        var clones = Object.FindObjectsOfType<Transform>().Where(t => t.name == "onibusAuto(Clone)").ToArray();
        Assert.NotEmpty(clones);
        Assert.All(clones, c => Assert.Equal(V(100, 0, 10), c.position));
        Assert.Single(clones);   // one as it starts, then one every 3 s
        Frames(150);
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "onibusAuto(Clone)"));
    }

    [Fact]
    public void CarroSegueOsWaypointsEVoltaAoPool()
    {
        var carro = CarroNoPool();
        var w = Caminho(V(0, 0, 0), V(0, 0, 20), V(20, 0, 20));
        TSC.CYVEVIASpawnCarroAgora(w[0].transform.position, Quaternion.identity, w[1].transform);
        Assert.Empty(TSC.poolCar);
        // pertoDeB starts at 99, above any distance here; the loop stops after 250 frames or when
        // the car deactivates, and ultima keeps its last active position.
        float pertoDeB = 99; Vector3 ultima = default;
        for (int i = 0; i < 250 && carro.gameObject.activeSelf; i++)
        {
            ultima = carro.transform.position;
            pertoDeB = Mathf.Min(pertoDeB, Vector3.Distance(ultima, w[1].transform.position));
            Frames(1);
        }
        Assert.False(carro.gameObject.activeSelf);
        Assert.True(pertoDeB < 2f);
        Assert.True(Vector3.Distance(ultima, w[2].transform.position) < 2.5f);
        // A car passing the end of its path keeps its full speed up to the moment it returns to
        // the pool.
        Assert.Equal(carro.speedLimit, carro.currentSpeed);
        Assert.Single(TSC.poolCar);
    }
}

public class CarrosLuzesEVarianteTests : TrafegoTeste
{
    [Fact]
    public void FarolANoitePiscaDoWaypointEApagaLonge()
    {
        // At night the headlight is on; the blinker flag on the third point makes the right light
        // switch both on and off within 60 frames while the left one stays off.
        CyveviaMobileControls.EhNoite = true;
        var carro = CarroNoPool();
        var w = Caminho((i, p) => p.rightBlinker = i == 2, V(0, 0, 0), V(0, 0, 10), V(0, 0, 80));
        TSC.CYVEVIASpawnCarroAgora(w[0].transform.position, Quaternion.identity, w[1].transform);
        Frames(60);
        Assert.True(carro.objLuzFarol.activeSelf);
        bool acesa = false, apagada = false;
        for (int i = 0; i < 60; i++) { Frames(1); acesa |= carro.objLuzSetaD.activeSelf; apagada |= !carro.objLuzSetaD.activeSelf; Assert.False(carro.objLuzSetaE.activeSelf); }
        Assert.True(acesa && apagada);
        // With the camera 150 m behind, the car turns its headlight and its blinker off.
        camera.position = V(0, 0, -150);
        Frames(1);
        Assert.False(carro.objLuzFarol.activeSelf);
        Assert.False(carro.objLuzSetaD.activeSelf);
    }

    [Fact]
    public void VarianteV1SegueEVoltaAoPoolUmaVez()
    {
        Host.RegisterPrefab("testes/carroV1", new ObjectSpec("carroV1", typeof(Rigidbody), typeof(NovoAI_SegueWaypointV1)) { tag = "AIBus" });
        // The V1 car is parented under aaa_root_ai at y -1000 like the pooled cars; f counts
        // frames until it deactivates, which must lie between 60 and 199, after which it must be
        // the single car in poolCar.
        var raiz = Obj("aaa_root_ai", V(0, -1000, 0));
        var c = Object.Instantiate(Resources.Load<GameObject>("testes/carroV1"));
        c.transform.SetParent(raiz.transform);
        var w = Caminho(V(0, 0, 0), V(0, 0, 20));
        c.transform.position = w[0].transform.position;
        c.GetComponent<NovoAI_SegueWaypointV1>().waypoint = w[1].transform;
        c.SetActive(true);
        int f = 0;
        for (; f < 200 && c.activeSelf; f++) Frames(1);
        Assert.InRange(f, 60, 199);
        Assert.Single(TSC.poolCar);
    }
}

public class SinalizacaoTests : TrafegoTeste
{
    [Fact]
    public void CarroParaNoWaypointComParadaObrigatoriaESegueQuandoLibera()
    {
        var carro = CarroNoPool();
        var x = Obj("pare", Vector3.zero);
        // The second point forces a stop while x is active: the car waits within 4 m of it at
        // speed 0, and 27 frames after x is switched off it has speed again.
        var w = Caminho((i, p) => { if (i == 1) { p.useForceStop = true; p.objForceStop = x; } }, V(0, 0, 0), V(0, 0, 20), V(20, 0, 20));
        TSC.CYVEVIASpawnCarroAgora(w[0].transform.position, Quaternion.identity, w[1].transform);
        Frames(200);
        Assert.True(carro.gameObject.activeSelf);
        Assert.Equal(0f, carro.currentSpeed);
        Assert.InRange(Vector3.Distance(carro.transform.position, w[1].transform.position), 0f, 4f);
        x.SetActive(false);
        Frames(27);
        Assert.True(carro.currentSpeed > 0f);
        Frames(200);
        Assert.False(carro.gameObject.activeSelf);
        Assert.Single(TSC.poolCar);
    }

    [Fact]
    public void PreferenciaBloqueiaEnquantoHaCarroEColisorFrontalParaOCarro()
    {
        var bloqueio = Obj("bloqueio", Vector3.zero);
        bloqueio.SetActive(false);
        var pref = Novo<MEPAI_PreferenciaY>("preferencia", Vector3.zero, p => p.objBloqueio = bloqueio);
        var outro = Obj("outro", Vector3.zero, tag: "AIBus").AddComponent<BoxCollider>();
        Frames(1);
        // A stay from a collider tagged AIBus switches the block on; it is still on 40 frames
        // later and off 20 frames after that.
        Toca(pref, "OnTriggerStay", outro);
        Assert.True(bloqueio.activeSelf);
        Frames(40);
        Assert.True(bloqueio.activeSelf);
        Frames(20);
        Assert.False(bloqueio.activeSelf);

        var carro = CarroNoPool();
        // doExtraCheckAtFront on the second point gives the car a frontal collider, found among
        // inactive objects too by its meuAI.
        var w = Caminho((i, p) => p.doExtraCheckAtFront = i == 1, V(0, 0, 0), V(0, 0, 5), V(0, 0, 100));
        TSC.CYVEVIASpawnCarroAgora(w[0].transform.position, Quaternion.identity, w[1].transform);
        Frames(50);
        var frontal = Resources.FindObjectsOfTypeAll(typeof(MEPAI_CarFrontalCollider)).Cast<MEPAI_CarFrontalCollider>().Single(f => f.meuAI == carro.transform);
        var z = carro.transform.position.z;
        Assert.True(frontal.gameObject.activeSelf);
        Toca(frontal, "OnTriggerStay", outro);
        Frames(10);
        Assert.Equal(0f, carro.currentSpeed);
        // A stay on the frontal collider holds the car at its z within one decimal for 10 frames,
        // and it moves on within 60.
        Assert.Equal(z, carro.transform.position.z, 1);
        Frames(60);
        Assert.True(carro.transform.position.z > z + 1f);
    }

    [Fact]
    public void BloqueioDoPontoEDoJogador()
    {
        var b1 = Obj("b1", Vector3.zero);
        var b2 = Obj("b2", Vector3.zero);
        var respeito = Novo<respeitoBusJogador>("respeito", Vector3.zero, r => r.objBloqueios = b1);
        Novo<pontoBusAIv1>("pontoAI", Vector3.zero, p => p.objBloqueio = b2);
        var jogador = Obj("bus", Vector3.zero, tag: "Player").AddComponent<BoxCollider>();
        Frames(2);
        Assert.False(b2.activeSelf);
        // The Player's trigger switches on the respeito block and it clears 150 frames later; the
        // bus stop's block b2 starts off and must turn on after 250 to 1500 frames.
        Toca(respeito, "OnTriggerStay", jogador);
        Frames(60);
        Assert.True(b1.activeSelf);
        Frames(150);
        Assert.False(b1.activeSelf);
        int t = 0;
        while (!b2.activeSelf && t++ < 1500) Frames(1);
        Assert.InRange(t, 250, 1500);
    }
}

public class ColisaoTests : TrafegoTeste
{
    [Fact]
    public void CarroSobrepostoSemColisaoVoltaAoPool()
    {
        var c = CarroNoPool();
        // The second car stays inactive in the pool with a collider; an overlapping stay sends the
        // spawned car back, so both end up in poolCar.
        var outro = CarroNoPool().gameObject.AddComponent<BoxCollider>();
        var w = Caminho(V(0, 0, 0), V(0, 0, 50));
        TSC.CYVEVIASpawnCarroAgora(w[0].transform.position, Quaternion.identity, w[1].transform);
        Frames(5);
        Toca(c, "OnTriggerStay", outro);
        Assert.False(c.gameObject.activeSelf);
        Assert.Equal(2, TSC.poolCar.Count(g => g == c.gameObject || g == outro.gameObject));
    }

    [Fact]
    public void BatidaComJogadorParaOCarroEPiscaAlerta()
    {
        // With collisions on, a hit by the Player marks the car crashed, turns physics back on,
        // keeps its z for 550 frames and switches on both blinkers.
        CyveviaMobileControls.temColisao = true;
        var c = CarroNoPool();
        var w = Caminho(V(0, 0, 0), V(0, 0, 200));
        TSC.CYVEVIASpawnCarroAgora(w[0].transform.position, Quaternion.identity, w[1].transform);
        Frames(260);
        var jogador = Obj("bus", c.transform.position, tag: "Player").AddComponent<BoxCollider>();
        Toca(c, "OnCollisionEnter", new Collision { collider = jogador });
        var z = c.transform.position.z;
        Frames(550);
        Assert.True(c.hasCrashed);
        Assert.False(c.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(z, c.transform.position.z);
        Assert.True(c.ativaLuzSetaD && c.ativaLuzSetaE);
    }

    [Fact] // the car driving into the kill zone's trigger, a pedestrian standing in the other's
    public void ZonasQueMatamCarrosEPedestres()
    {
        // The car drives into the kill zone at z 20 and is pooled with its last z between 15 and
        // 20; the pedestrian 1 m from the other zone is turned off and pooled in poolPeople.
        var c = CarroNoPool(PrefabCarro(typeof(BoxCollider)));
        var w = Caminho(V(0, 0, 0), V(0, 0, 50));
        Novo<CYVEVIAKillBus>("mataBus", V(0, 0, 20), k => Gatilho(k, 3f));
        Novo<CYVEVIAKillPessoas>("mataPed", V(30, 0, 0), k => Gatilho(k, 3f));
        var ped = Obj("ped", V(31, 0, 0), tag: "CYVEVIAPeds");
        ped.AddComponent<Rigidbody>();
        ped.AddComponent<CapsuleCollider>();
        TSC.CYVEVIASpawnCarroAgora(w[0].transform.position, Quaternion.identity, w[1].transform);
        float z = 0;
        for (int i = 0; i < 400 && c.gameObject.activeSelf; i++) { z = c.transform.position.z; Frames(1); }
        Assert.False(c.gameObject.activeSelf);
        Assert.InRange(z, 15f, 20f);
        Assert.Single(TSC.poolCar);
        Assert.False(ped.activeSelf);
        Assert.Single(TSC.poolPeople);
    }
}
