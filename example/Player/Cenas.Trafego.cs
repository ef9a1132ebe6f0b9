// The player's scene table, the traffic, trains and people of the game scene: see Cenas.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Cenas
{
    static void RegistraTrafego()
    {
        // the people the traffic code loads by name (Resources/pedsAI/...)
        Host.RegisterPrefab("pedsAI/v2/pedestreVazio", new ObjectSpec("pedestreVazio", typeof(Animator), typeof(Rigidbody), typeof(CapsuleCollider), typeof(PedsCYVEVIASegueWayPointSoPedestre)) { tag = "CYVEVIAPeds" });
        for (int i = 0; i < 6; i++)
            Host.RegisterPrefab("pedsAI/ciclistas/ciclista" + i, new ObjectSpec("ciclista" + i, typeof(Animator), typeof(Rigidbody), typeof(PedsCYVEVIASegueWayPointCiclista)) { tag = "CYVEVIAPeds" });
        Passageiro("pedsAI/v2/passageiroVazio", "passageiroVazio");
        Passageiro("pedsAI/Model_M_Salesman", "Model_M_Salesman");

        // what the hub of each map loads by name (objsMapas/...): the slots with the map's AI cars and buses, the people's models
        Host.RegisterPrefab("trafego/carroAI", CarroAI("carroAI"));
        Host.RegisterPrefab("trafego/onibusAI", CarroAI("onibusAI", typeof(MEPAI_Bus), typeof(TrocaSkin_AI), typeof(BusaoParador)));
        RegistraVeiculosDoTrafego();
        foreach (string mapa in mapas.Append("ModMap"))
            foreach (string q in new[] { "low", "mid", "high" })
            {
                Host.RegisterPrefab("objsMapas/" + mapa + "/AIVehicles_" + q, new ObjectSpec("AIVehicles_" + q, typeof(MEPAI_VehicleSlots))
                {
                    init = g => { var s = g.GetComponent<MEPAI_VehicleSlots>(); s.prefabsCars = new[] { Prefab("trafego/carroAI") };
                        s.prefabsSpecials = s.prefabsTrucks = new[] { Prefab("trafego/caminhaoAI") }; s.prefabsParkedCars = new[] { Prefab("trafego/carroEstacionado") }; }
                });
                Host.RegisterPrefab("objsMapas/" + mapa + "/AIBuses_" + q, new ObjectSpec("AIBuses_" + q, typeof(MEPAI_BusesSlots))
                {
                    init = g => { var s = g.GetComponent<MEPAI_BusesSlots>(); s.prefabsBusesRight = s.prefabsBusesLeft = new[] { Prefab("trafego/onibusAIMapa") }; }
                });
            }
        foreach (string sexo in new[] { "homem", "mulher" })
            Host.RegisterPrefab("trafego/" + sexo, new ObjectSpec(sexo, typeof(Animator)));
        foreach (string q in new[] { "low", "mid", "high", "extras" })
            Host.RegisterPrefab("objsMapas/AIPeople_" + q, new ObjectSpec("AIPeople_" + q, typeof(PeopleContainer))
            {
                init = g =>
                {
                    var c = g.GetComponent<PeopleContainer>();
                    c.homens = c.homensEmPe = c.homensSentados = c.homensFigurantes = new[] { Prefab("trafego/homem") };
                    c.mulheres = c.mulheresEmPe = c.mulheresSentados = c.mulheresFigurantes = new[] { Prefab("trafego/mulher") };
                }
            });
    }

    // the AI vehicles of the slots besides carroAI: a truck with its trailer (the specials), a parked car;
    // each map's trains (objsMapas/<map>/AITrains): the pool that the train stations ask for a train
    static void RegistraVeiculosDoTrafego()
    {
        Host.RegisterPrefab("trafego/caminhaoAI", CarroAI("caminhaoAI").With(new ObjectSpec("reboque", typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(CyveviaTremTrailer)) { tag = "AIBus" }));
        var caminhao = Prefab("trafego/caminhaoAI");
        var reboque = caminhao.GetComponentsInChildren<CyveviaTremTrailer>(true)[0];
        reboque.transform.localPosition = new Vector3(0, 0, -8);
        reboque.vagaoDaFrente = caminhao.transform;
        reboque.scriptDoVagaoDaFrente = caminhao.GetComponent<NovoAI_SegueWaypoint>();
        reboque.scriptDoVagaoDaFrente.trailers = new[] { reboque.gameObject };
        Host.RegisterPrefab("trafego/carroEstacionado", new ObjectSpec("carroEstacionado", typeof(MeshFilter), typeof(MeshRenderer), typeof(BoxCollider)));

        // a suburban train: the root, the locomotive (its ray point in front) and a wagon 15 m behind, wired as in the prefab
        Host.RegisterPrefab("trafego/trem", new ObjectSpec("trem", typeof(CyveviaTremRoot)).With(
            new ObjectSpec("locomotiva", typeof(AudioSource), typeof(Rigidbody), typeof(BoxCollider), typeof(NovoAI_SegueWaypointTrem)) { tag = "AIBus" }.With(new ObjectSpec("raycast")),
            new ObjectSpec("vagao", typeof(AudioSource), typeof(Rigidbody), typeof(BoxCollider), typeof(NovoAI_SegueWaypointTremVagao)) { tag = "AIBus" }));
        var trem = Prefab("trafego/trem");
        var loco = trem.GetComponentsInChildren<NovoAI_SegueWaypointTrem>(true)[0];
        var vagao = trem.GetComponentsInChildren<NovoAI_SegueWaypointTremVagao>(true)[0];
        trem.GetComponent<CyveviaTremRoot>().scriptLocomotiva = vagao.scriptLocomotiva = loco;
        loco.scriptRootTrem = vagao.scriptRootTrem = trem.GetComponent<CyveviaTremRoot>();
        loco.waypoint = vagao.waypoint = null;
        loco.posicaoDosRaycast = loco.transform.GetChild(0);
        vagao.transform.localPosition = new Vector3(0, 0, -15);
        foreach (string mapa in mapas.Append("ModMap"))
            Host.RegisterPrefab("objsMapas/" + mapa + "/AITrains", new ObjectSpec("AITrains", typeof(CyveviaTrem1Pool))
            {
                init = g => { var p = g.GetComponent<CyveviaTrem1Pool>(); p.trensSuburbio = p.trensMetro = p.trensCargas = new[] { Prefab("trafego/trem") }; }
            });
    }

    // what the map scenes hold of the traffic and the people: the pools and the map's numbers, the traffic limit of the
    // bus-station map, and a built-in map's streets by the start (a mod map's come from its files)
    static IEnumerable<ObjectSpec> ObjsTrafego() => new[]
    {
        new ObjectSpec("poolsDoMapa", typeof(PassageirosPool), typeof(PoolPessoasParadas), typeof(CYVEVIACarParkPool), typeof(VariaveisDoMapa)),
        new ObjectSpec("LimitarTrafegoNesseMapa", typeof(LimitarTrafegoNesseMapa)) { init = g => g.SetActive(NomeDaCena() == "MAPA DO RODOVIARIO") },
        RuasDoMapa()
    };

    // the parking spots of a map tile, along its road A (a spot shows a parked car once its tile is in place)
    static ObjectSpec[] VagasDoTile() => new[] { -50, -44, -38 }.Select((x, i) => Em("vaga" + i, x, 0, 46, typeof(CYVEVIACarPark))).ToArray();

    // a built-in map's streets by the start, as its scene holds them: road A east along z=40 (cars; the v1 light, the give-way to
    // road B's vehicles coming to the crossing, the player's bus pulling out of the stop), road B north along x=40 (buses; an AI
    // bus stop, the v2 and v3 lights),
    // the sidewalk along z=50, the stops, figurants, legacy walkers (the old waypoints lead a walker that follows them), a stopped train.
    // Fields the scene leaves unset are cleared as the root wakes (AutoriaDaCena, before the children wake).
    static ObjectSpec RuasDoMapa()
    {
        AutoriaDaCena.porCena["ruasDoMapa"] = SoltaRuasDoMapa;
        var luzes = new[] { "fVermelho", "fVerde", "fAmarelo" };
        return new ObjectSpec("ruasDoMapa", typeof(AutoriaDaCena)) { init = g => { LigaRuasDoMapa(g.transform); g.SetActive(NomeDaCena() != "ModMap"); } }.With(
            Em("AtivaTrafegoStart", 0, 0, 0, typeof(AtivaTrafegoStart)),
            Em("spawnCarros", -280, 0, 40, typeof(CYVEVIASpawnCar)),
            Em("a0", -60, 0, 40, typeof(WaiPointCYVEVIA)), Em("a1", -20, 0, 40, typeof(WaiPointCYVEVIA), typeof(BrakeZone)),
            Em("a2", 30, 0, 40, typeof(WaiPointCYVEVIA)), Em("a3", 280, 0, 40, typeof(WaiPointCYVEVIA), typeof(BoxCollider), typeof(CYVEVIAKillBus)),
            Em("semaforoA", -18, 0, 46, typeof(MEPAI_TrafficLights)).With(luzes.Take(2).Select(l => Em(l + "A", 0, 4, 0)).ToArray()),
            Em("preferenciaY", 40, 0, 28, typeof(BoxCollider), typeof(MEPAI_PreferenciaY)).With(Em("bloqueioY", 0, 0, 0)),
            Em("respeitoBusJogador", 0, 0, 30, typeof(BoxCollider), typeof(respeitoBusJogador)).With(Em("bloqueioJogador", 0, 0, 0)),
            Em("spawnOnibus", 40, 0, -280, typeof(CYVEVIASpawnCarCustom)), Em("spawnOnibusAuto", 44, 0, -260, typeof(MeshRenderer), typeof(CYVEVIASpawnBusAUTOMATICO)),
            Em("b0", 40, 0, -60, typeof(WaiPointCYVEVIA)), Em("b1", 40, 0, 20, typeof(WaiPointCYVEVIA)),
            Em("b2", 40, 0, 120, typeof(WaiPointCYVEVIA)), Em("b3", 40, 0, 280, typeof(WaiPointCYVEVIA)),
            Em("pontoOnibusAI", 46, 0, -60, typeof(pontoBusAIv1)).With(Em("bloqueioPonto", 0, 0, 0)),
            Em("semaforoB", 46, 0, 22, typeof(MEPAI_TrafficLights2)).With(luzes.Take(2).Select(l => Em(l + "B", 0, 4, 0)).ToArray()),
            Em("semaforoC", 46, 0, 122, typeof(MEPAI_TrafficLightsV3_4fases)).With(luzes.Select(l => Em(l + "C", 0, 4, 0)).ToArray()),
            Em("spawnPedestres", -200, 0, 50, typeof(CYVEVIASpawnPED)),
            Em("c1", -100, 0, 50, typeof(WaiPointPeds)), Em("c2", 0, 0, 50, typeof(WaiPointPeds)),
            Em("c3", 100, 0, 50, typeof(WaiPointPeds), typeof(BoxCollider), typeof(CYVEVIAKillPessoas)),
            PontoDeOnibus("pontoInicial", 3, 0), PontoDeOnibus("pontoDireitaCorredor", -3, 200, typeof(PontoDireitaOpcionalNoCorredor)),
            Em("figurante0", 8, 0, -6, typeof(SpawnPedParado)), Em("figurante1", 9, 0, -6, typeof(SpawnPedParado)),
            Em("caminhoAntigo0", 10, 0, -20, typeof(SphereCollider), typeof(PedsCYVEVIAWayPoint)), Em("caminhoAntigo1", 20, 0, -20, typeof(SphereCollider), typeof(PedsCYVEVIAWayPoint)),
            Em("caminhanteAntigo", 0, 0, -20, typeof(Animator), typeof(CapsuleCollider), typeof(CYVEVIATraffic_PedWalk)),
            new ObjectSpec("pedestreAntigo", typeof(Rigidbody), typeof(CapsuleCollider), typeof(Passageiros), typeof(PedsCYVEVIASegueWayPoint))
                { tag = "CYVEVIAPeds", unassigned = new[] { "meuPonto" }, init = g => g.transform.localPosition = new Vector3(5, 0, -20) },
            Em("tremParado", -30, 0, -100, typeof(CyveviaTremParadoRandom)).With(Em("vagoesParados", 0, 0, 0)));
    }

    static ObjectSpec Em(string nome, float x, float y, float z, params Type[] tipos) =>
        new ObjectSpec(nome, tipos) { init = g => g.transform.localPosition = new Vector3(x, y, z) };

    // a bus stop: its trigger, three standing and two seated places (children of posicoesEmPe / posicoesSentados), in one row along the curb
    static ObjectSpec PontoDeOnibus(string nome, float x, float z, params Type[] mais) =>
        new ObjectSpec(nome, new[] { typeof(SphereCollider), typeof(Rigidbody), typeof(CYVEVIABusStop) }.Concat(mais).ToArray())
        {
            tag = "CYVEVIABusStop",
            init = g =>
            {
                g.transform.localPosition = new Vector3(x, 0, z);
                var c = g.GetComponent<SphereCollider>();
                c.isTrigger = true;
                c.radius = 6;
                var p = g.GetComponent<CYVEVIABusStop>();
                p.posicoesEmPe = g.transform.Find("posicoesEmPe");
                p.posicoesSentados = g.transform.Find("posicoesSentados");
                p.transformPosicaoDoPonto = g.transform;
                p.qtdePedsEntrando = 10;
            }
        }.With(new ObjectSpec("posicoesEmPe").With(Em("emPe0", 2, 0, -2), Em("emPe1", 2, 0, -1), Em("emPe2", 2, 0, 0)),
            new ObjectSpec("posicoesSentados").With(Em("sentado0", 2, 0, 1), Em("sentado1", 2, 0, 2)));

    // the scene's references between the streets' objects
    static void LigaRuasDoMapa(Transform r)
    {
        Transform T(string n) => r.Find(n);
        GameObject G(string n) => r.Find(n).gameObject;
        C Comp<C>(string n) where C : Component => r.Find(n).GetComponent<C>();
        void Rota(params string[] pontos)
        {
            for (int i = 0; i + 1 < pontos.Length; i++) Comp<WaiPointCYVEVIA>(pontos[i]).nextWayPoint = T(pontos[i + 1]);
        }
        void Parada(string ponto, string obj) { var w = Comp<WaiPointCYVEVIA>(ponto); w.useForceStop = true; w.objForceStop = G(obj); }
        void Gatilho(string n, float lado) { var c = Comp<BoxCollider>(n); c.isTrigger = true; c.size = new Vector3(lado, 4, lado); }

        var ativa = Comp<AtivaTrafegoStart>("AtivaTrafegoStart");
        ativa.objsDoTrafegoCarros = new[] { G("spawnCarros") };
        ativa.objsDoTrafegoPeds = new[] { G("spawnPedestres") };
        ativa.objsDoTrafegoOnibus = new[] { G("spawnOnibus"), G("spawnOnibusAuto") };
        Comp<CYVEVIASpawnCar>("spawnCarros").proximoPathProAI = T("a0");
        Rota("a0", "a1", "a2", "a3");
        Parada("a0", "respeitoBusJogador/bloqueioJogador");
        Parada("a1", "semaforoA/fVermelhoA");
        Parada("a2", "preferenciaY/bloqueioY");
        var luzA = Comp<MEPAI_TrafficLights>("semaforoA");
        luzA.Phases = new[] { G("semaforoA/fVermelhoA"), G("semaforoA/fVerdeA") };
        luzA.eachPhaseTimer = new[] { 30, 15 };
        Comp<MEPAI_PreferenciaY>("preferenciaY").objBloqueio = G("preferenciaY/bloqueioY");
        Comp<respeitoBusJogador>("respeitoBusJogador").objBloqueios = G("respeitoBusJogador/bloqueioJogador");
        Gatilho("preferenciaY", 8);
        Gatilho("respeitoBusJogador", 10);
        Gatilho("a3", 10);

        Comp<CYVEVIASpawnCarCustom>("spawnOnibus").proximoPathProAI = T("b0");
        Comp<CYVEVIASpawnBusAUTOMATICO>("spawnOnibusAuto").carrosPraSpawn = Prefab("trafego/onibusAI");
        Rota("b0", "b1", "b2", "b3");
        Parada("b0", "pontoOnibusAI/bloqueioPonto");
        Parada("b1", "semaforoB/fVermelhoB");
        Parada("b2", "semaforoC/fVermelhoC");
        Comp<pontoBusAIv1>("pontoOnibusAI").objBloqueio = G("pontoOnibusAI/bloqueioPonto");
        Comp<MEPAI_TrafficLights2>("semaforoB").clockInSeconds = 20;
        Comp<MEPAI_TrafficLights2>("semaforoB").lightSections = new[] { "fVerdeB", "fVermelhoB" }.Select(l => new MEPAI_TrafficLights2.trafficLightsSections
        { objs = new MEPAI_TrafficLights2.trafficLightsObjects { objsToEnable = new[] { G("semaforoB/" + l) }, objsToDisable = new GameObject[0] } }).ToArray();
        var luzC = Comp<MEPAI_TrafficLightsV3_4fases>("semaforoC");
        luzC.tdsADesativar = new[] { G("semaforoC/fVermelhoC"), G("semaforoC/fVerdeC"), G("semaforoC/fAmareloC") };
        (luzC.fase1PreOn, luzC.fase1RealOn, luzC.fase1PosOn) = (new[] { luzC.tdsADesativar[0] }, new[] { luzC.tdsADesativar[1] }, new[] { luzC.tdsADesativar[2] });
        (luzC.timeFase1Pre, luzC.timeFase1Real, luzC.timeFase1Pos) = (20, 20, 3);

        Comp<CYVEVIASpawnPED>("spawnPedestres").proximoPathProAI = T("c1");
        Comp<WaiPointPeds>("c1").nextWayPoint = T("c2");
        Comp<WaiPointPeds>("c2").nextWayPoint = T("c3");
        Gatilho("c3", 4);
        Comp<SpawnPedParado>("figurante0").tipo = SpawnPedParado.TipoAnim.emPeConversando;
        Comp<SpawnPedParado>("figurante1").tipo = SpawnPedParado.TipoAnim.sentadoSozinho;
        Comp<PedsCYVEVIAWayPoint>("caminhoAntigo0").nextWayPoint = T("caminhoAntigo1");
        foreach (string n in new[] { "caminhoAntigo0", "caminhoAntigo1" }) Comp<SphereCollider>(n).isTrigger = true;
        var andante = Comp<CYVEVIATraffic_PedWalk>("caminhanteAntigo");
        andante.waypoint = T("caminhoAntigo0");
        andante.posicaoDosRaycast = andante.transform;
        andante.speedLimit = 1;
        andante.gameObject.tag = "CYVEVIAPeds";
        var pedestre = Comp<PedsCYVEVIASegueWayPoint>("pedestreAntigo");
        (pedestre.waypoint, pedestre.tipoMovimento, pedestre.speed) = (T("caminhoAntigo0"), 1, 1f);
        Comp<CyveviaTremParadoRandom>("tremParado").objPraAtivar = G("tremParado/vagoesParados");
    }

    // what the scene file leaves unset (no route after the last point, no alternative route, no bus at the stops yet)
    static void SoltaRuasDoMapa()
    {
        var r = GameObject.Find("ruasDoMapa");
        foreach (var w in r.GetComponentsInChildren<WaiPointCYVEVIA>(true)) { w.altWayPoint = null; if (w.name == "a3" || w.name == "b3") w.nextWayPoint = null; }
        foreach (var w in r.GetComponentsInChildren<WaiPointPeds>(true)) { w.altWayPoint = null; if (w.name == "c3") w.nextWayPoint = null; }
        foreach (var w in r.GetComponentsInChildren<PedsCYVEVIAWayPoint>(true)) { w.altWayPoint = null; if (w.name == "caminhoAntigo1") w.nextWayPoint = null; }
        foreach (var p in r.GetComponentsInChildren<CYVEVIABusStop>(true)) { p.busaoQueTaNoPonto = null; p.scriptPortasBusaoNoPonto = null; }
        foreach (var s in r.GetComponentsInChildren<SpawnPedParado>(true)) s.modelo = s.modeloEmPe = s.modeloSentado = null;
    }

    static string NomeDaCena() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    // what the player's bus holds for the traffic and the stops: the "Player" tag on the body's collider (the stops' triggers and the
    // AI's rays meet it), the crash trigger, the passengers' voices, the circle where AI buses are not spawned
    static ObjectSpec PecasDoOnibusTrafego(ObjectSpec bus)
    {
        bus.tag = "Player";
        bus.components = bus.components.Append(typeof(PlayerCollision)).ToArray();
        return bus.With(new ObjectSpec("vozesPassageiros", typeof(VozesPassageiros))
        {
            init = g =>
            {
                var v = g.GetComponent<VozesPassageiros>();
                foreach (var f in typeof(VozesPassageiros).GetFields().Where(f => f.FieldType == typeof(AudioClip[])))
                    f.SetValue(v, new[] { AudioClip.Create(f.Name, 22050, 1, 44100, false) });
            }
        }, new ObjectSpec("circuloSpawnKillBus", typeof(CYVEVIACirculoPlayerSpawnKillBus)));
    }

    static GameObject Prefab(string caminho) => (GameObject)Resources.Load(caminho);

    // an AI car of the traffic: tagged AIBus, its body, engine sound and AI, the raycast point in front, the engine sound's
    // manager with its looping sound under it
    static ObjectSpec CarroAI(string nome, params Type[] mais) =>
        new ObjectSpec(nome, new[] { typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(NovoAI_SegueWaypoint) }.Concat(mais).ToArray())
        {
            tag = "AIBus",
            init = g =>
            {
                var ai = g.GetComponent<NovoAI_SegueWaypoint>();
                ai.posicaoDosRaycast = g.transform.GetChild(0);
                ai.useNewSoundSystem = true;
                ai.somMngAI = g.transform.GetChild(1).GetComponent<CyveviaSomMotorManagerAI>();
            }
        }.With(new ObjectSpec("raycast"), new ObjectSpec("somMotor", typeof(CyveviaSomMotorManagerAI)).With(new ObjectSpec("somLigado", typeof(CyveviaSomMotorAI))
        {
            init = g =>
            {
                var som = g.GetComponent<CyveviaSomMotorAI>();
                som.somMng = g.transform.parent.GetComponent<CyveviaSomMotorManagerAI>();
                som.onClip = AudioClip.Create("motorAI", 44100, 1, 44100, false);
                som.volCurve = new AnimationCurve(new Keyframe(0, 0.2f), new Keyframe(1, 1));
                som.pitchCurve = new AnimationCurve(new Keyframe(0, 0.6f), new Keyframe(1, 1.4f));
            }
        }));

    // a person who boards: the walker, the passenger and the trigger on its back (behind it: it stops whoever walks up behind), wired as in the prefab
    static void Passageiro(string caminho, string nome)
    {
        Host.RegisterPrefab(caminho, new ObjectSpec(nome, typeof(Rigidbody), typeof(CapsuleCollider), typeof(Passageiros), typeof(PedsCYVEVIASegueWayPoint)) { tag = "CYVEVIAPeds" }
            .With(new ObjectSpec("triggerNasCostas", typeof(SphereCollider), typeof(pessoaNaFrente)) { tag = "CYVEVIAPeds", init = g => { Gatilho(g); g.transform.localPosition = new Vector3(0, 0, -0.5f); g.GetComponent<SphereCollider>().radius = 0.4f; } }));
        var p = (GameObject)Resources.Load(caminho);
        var costas = p.transform.GetChild(0).GetComponent<pessoaNaFrente>();
        var passageiro = p.GetComponent<Passageiros>();
        passageiro.objTriggerNasCostas = costas.gameObject;
        passageiro.scriptTriggerPessoaNaFrente = costas;
        costas.scriptPassageiro = passageiro;
        costas.scriptMovimento = p.GetComponent<PedsCYVEVIASegueWayPoint>();
        foreach (var f in new[] { "meuPonto", "MeuBusaoQueTou", "scriptDoMeuBusaoQueTou", "meuLugarNoBusao", "posPortaEntrada", "pathDeSaidaMaisProximo",
            "pathDeSaidaMaisProximoCandidato", "portaEscolhidaEntrada", "posicaoCatraca", "scriptCatraca" })
            typeof(Passageiros).GetField(f).SetValue(passageiro, null);
        var andante = p.GetComponent<PedsCYVEVIASegueWayPoint>();
        andante.speed = 1f;
        andante.waypoint = andante.waypointTeleportNovo = null;
        andante.pessoaQueTaNaFrente = null;
        andante.scriptAndanteSobreposto = null;
        andante.transformAndanteSobreposto = null;
    }
}
