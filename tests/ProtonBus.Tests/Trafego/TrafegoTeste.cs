// Test helper for the traffic/people tests: the player's scene table registered, the camera and the statics the
// traffic code reads, and GameObjects laid out as the game scene or a map mod holds them.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class TrafegoTeste : JogoTeste
{
    protected readonly Transform camera;

    protected TrafegoTeste()
    {
        Cenas.Registra();
        // A fixed seed makes the random picks of models and spawns repeat from run to run.
        UnityEngine.Random.InitState(10);
        camera = new GameObject("Main Camera").transform;
        CyveviaMobileControls.transformCamera = camera;
        CyveviaMobileControls.usarSomCarros = false;
        CyveviaMobileControls.temColisao = false;
        CyveviaMobileControls.porcentagemPassageiros = 10f;
        // These are statics and outlive a test, so each test resets them to known values.
        CyveviaMobileControls.EhNoite = CyveviaMobileControls.TahChovendo = CyveviaMobileControls.usarPessoasParadasCenario = false;
        CyveviaMobileControls.soEntrarComLetreiroCerto = CyveviaMobileControls.ehLetreiroReservado = CyveviaMobileControls.ehLetreiroRodoviario = false;
        CyveviaMobileControls.usarSkinsDoMapa = CyveviaMobileControls.audioTrafegoAlto = false;
        CyveviaMobileControls.usarGuardaChuva = CyveviaMobileControls.usarPessoasNoCenario = CyveviaMobileControls.otimizarPassageirosEsperandoEmPe = true;
        CyveviaMobileControls.tipoAmbiente = CyveviaMobileControls.TipoDataHoraClima.SimplesStaticSkybox;
        // No hub exists unless Onibus sets one.
        CyveviaMobileControls.instance = null;
        // Each test gets fresh pools, so counts from an earlier test never leak in.
        MEPAI_Traffic_System_Controller.poolCar = new List<GameObject>();
        MEPAI_Traffic_System_Controller.poolBuses = new List<GameObject>();
        MEPAI_Traffic_System_Controller.poolPeople = new List<GameObject>();
        MEPAI_Traffic_System_Controller.poolCiclistas = new List<GameObject>();
        MEPAI_Traffic_System_Controller.intervaloPraSpawnFatorCars = MEPAI_Traffic_System_Controller.intervaloPraSpawnFatorPeds = 1f;
        MEPAI_Traffic_System_Controller.maxCars = MEPAI_Traffic_System_Controller.maxPeds = MEPAI_Traffic_System_Controller.maxBuses = 10;
        MEPAI_Traffic_System_Controller.usarCiclistas = true;
        MEPAI_Traffic_System_Controller.speedBoost = 1.2f;
        MEPAI_Traffic_System_Controller.useRealisticMovement = false;
    }

    // a GameObject at pos (under pai), its component added while inactive, set up, then activated (Awake sees the fields)
    protected static T Novo<T>(string nome, Vector3 pos, Action<T> monta = null, Transform pai = null, string tag = null) where T : Component
    {
        var g = Obj(nome, pos, pai, tag);
        g.SetActive(false);
        var c = g.AddComponent<T>();
        Serializa(c);
        monta?.Invoke(c);
        g.SetActive(true);
        return c;
    }

    // as Unity's serializer leaves a scene component: no null public arrays, lists or strings
    protected static void Serializa(object c)
    {
        // GetFields also returns public statics, which are skipped. Readonly fields cannot be set.
        // Other null fields (object references) stay null, as an unassigned scene field would.
        foreach (var f in c.GetType().GetFields())
            if (f.GetValue(c) == null && !f.IsStatic && !f.IsInitOnly)
            {
                if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType == typeof(string)) f.SetValue(c, "");
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
    }

    // a trigger sphere of radius raio on the component's object (as GerenciaModMapa1 gives a map mod's bus stop)
    protected static void Gatilho(Component c, float raio)
    {
        var s = c.gameObject.AddComponent<SphereCollider>();
        s.radius = raio;
        s.isTrigger = true;
    }

    protected static GameObject Obj(string nome, Vector3 pos, Transform pai = null, string tag = null)
    {
        var g = new GameObject(nome);
        if (tag != null) g.tag = tag;
        if (pai != null) g.transform.SetParent(pai, false);
        g.transform.position = pos;
        return g;
    }

    // a waypoint chain: each point's nextWayPoint is the following one
    protected static WaiPointCYVEVIA[] Caminho(params Vector3[] pontos) => Caminho(null, pontos);
    protected static WaiPointCYVEVIA[] Caminho(Action<int, WaiPointCYVEVIA> monta, params Vector3[] pontos)
    {
        var w = new WaiPointCYVEVIA[pontos.Length];
        // The points are built last to first, so w[i + 1] already exists when point i is set up.
        // The lambda runs inside Novo before i changes, so capturing the loop variable is sound.
        for (int i = pontos.Length - 1; i >= 0; i--)
            w[i] = Novo<WaiPointCYVEVIA>("wp" + i, pontos[i], p => { p.nextWayPoint = i + 1 < pontos.Length ? w[i + 1].transform : null; monta?.Invoke(i, p); });
        return w;
    }

    // an AI car prefab (an asset, as the slots hold them): tagged AIBus, a Rigidbody, the AI script
    protected static GameObject PrefabCarro(params Type[] mais)
    {
        var tipos = new List<Type> { typeof(Rigidbody), typeof(NovoAI_SegueWaypoint) };
        tipos.AddRange(mais);
        Host.RegisterPrefab("testes/carro" + mais.Length, new ObjectSpec("carro", tipos.ToArray()) { tag = "AIBus" });
        return Resources.Load<GameObject>("testes/carro" + mais.Length);
    }

    // a car in poolCar, as the controller's pool holds it: inactive under an object at (0,-1000,0)
    protected static NovoAI_SegueWaypoint CarroNoPool(GameObject prefab = null)
    {
        // Later calls find the existing root, so all pooled cars share it.
        var raiz = GameObject.Find("aaa_root_ai") ?? Obj("aaa_root_ai", V(0, -1000, 0));
        var c = (GameObject)UnityEngine.Object.Instantiate(prefab ?? PrefabCarro());
        c.transform.SetParent(raiz.transform);
        MEPAI_Traffic_System_Controller.poolCar.Add(c);
        return c.GetComponent<NovoAI_SegueWaypoint>();
    }

    // the scene's PeopleContainer: n male and n female models (with their Animator) for each use
    protected static PeopleContainer Pessoas(int n = 2)
    {
        // The models sit at y = -500, away from the scene. With n = 2 they are named e.g. homem0
        // and homem1.
        GameObject[] M(string nome) { var a = new GameObject[n]; for (int i = 0; i < n; i++) { a[i] = Obj(nome + i, V(0, -500, 0)); a[i].AddComponent<Animator>(); } return a; }
        return Novo<PeopleContainer>("PeopleContainer", V(0, -500, 0), c =>
        {
            c.homens = M("homem"); c.mulheres = M("mulher"); c.homensEmPe = M("homemEmPe"); c.mulheresEmPe = M("mulherEmPe");
            c.homensSentados = M("homemSentado"); c.mulheresSentados = M("mulherSentada");
            c.homensFigurantes = M("homemFigurante"); c.mulheresFigurantes = M("mulherFigurante");
        });
    }

    protected static WaiPointPeds[] Calcada(params Vector3[] pontos)
    {
        var w = new WaiPointPeds[pontos.Length];
        // Built last to first for the same reason as Caminho.
        for (int i = pontos.Length - 1; i >= 0; i--)
            w[i] = Novo<WaiPointPeds>("calcada" + i, pontos[i], p => p.nextWayPoint = i + 1 < pontos.Length ? w[i + 1].transform : null);
        return w;
    }

    // a bus stop with its standing and seated slots (children of posicoesEmPe / posicoesSentados)
    protected static CYVEVIABusStop Ponto(Vector3 pos, int emPe, int sentados, Action<CYVEVIABusStop> monta = null)
    {
        Transform Vagas(string nome, int n, float z)
        {
            var t = Obj(nome, pos).transform;
            // Slot i sits at pos + (2 + i, 0, z). For example, two standing slots land at pos +
            // (2,0,0) and pos + (3,0,0), and seated slots one metre further in z.
            for (int i = 0; i < n; i++) Obj(nome + i, pos + V(2 + i, 0, z), t);
            return t;
        }
        var emPeT = Vagas("posicoesEmPe", emPe, 0);
        var sentadosT = Vagas("posicoesSentados", sentados, 1);
        return Novo<CYVEVIABusStop>("ponto", pos, s =>
        {
            s.posicoesEmPe = emPeT; s.posicoesSentados = sentadosT; s.qtdePedsEntrando = 10;
            monta?.Invoke(s);
        }, tag: "CYVEVIABusStop");
    }

    // the player's bus as the passengers see it: tagged Player, its controls (kept still: driving is not tested here),
    // one right entry/exit door R1 whose child(0) holds the inside paths p1, p2 (turnstile between them), child(1) q1, q2, a seat by p2 and a standing place,
    // the exit paths s0 (waits for the door) and s1 (leaves the bus) under bus/saidas/saidaR1, the hub
    protected class Bus
    {
        public GameObject go; public Cyvevia.CYVEVIAControlesBus ctrl; public CYVEVIACtrlPortasPeds portas; public CYVEVIACadaPortaBus porta;
        public Transform folha, p1, p2, assento, saida0, saida1; public Catraca catraca; public BoxCollider colisor; public CyveviaMobileControls hub;
    }

    protected static Bus Onibus(Vector3 pos)
    {
        var b = new Bus { go = Obj("onibus", pos, tag: "Player") };
        // The bus is inactive while it is built, so its components wake with every field already
        // set.
        b.go.SetActive(false);
        var t = b.go.transform;
        var rb = b.go.AddComponent<Rigidbody>();
        rb.mass = 10000;
        b.colisor = b.go.AddComponent<BoxCollider>();
        b.ctrl = b.go.AddComponent<Cyvevia.CYVEVIAControlesBus>();
        Serializa(b.ctrl);
        b.ctrl.enabled = false;
        b.ctrl.corpoRigido = rb;
        b.ctrl.temNovaSuspensao = true;
        b.ctrl.objluzParadaSolicitada = Obj("luzParadaSolicitada", pos, t);
        b.ctrl.posicaoCamF1 = Obj("posicaoCamF1", pos, Obj("cabine", pos, t).transform).transform;
        var porta = Obj("portaR1", pos + V(1.5f, 0, 3), t);
        var internos = Obj("pathsInternos", pos + V(1, 0, 3), porta.transform);
        b.p1 = Obj("p1", pos + V(1, 0, 3), internos.transform).transform;
        b.p2 = Obj("p2", pos + V(0, 0, 3), internos.transform).transform;
        var depois = Obj("pathsDepoisDaCatraca", pos + V(1, 0, 3.5f), porta.transform);
        Obj("q1", pos + V(1, 0, 3.5f), depois.transform);
        Obj("q2", pos + V(0, 0, 3.5f), depois.transform);
        b.folha = Obj("folha", pos + V(1.5f, 0, 3), t).transform;
        b.folha.localRotation = Quaternion.Euler(-90, 0, 0);
        b.porta = porta.AddComponent<CYVEVIACadaPortaBus>();
        Serializa(b.porta);
        b.porta.ehEntrada = b.porta.ehSaida = true;
        b.porta.grausGirarFolha1 = 90;
        b.porta.objPortaFolha1 = new[] { b.folha };
        b.porta.scriptCyveviaControlesBus = b.ctrl;
        var saidas = Obj("saidaR1", pos, Obj("saidas", pos, t).transform).transform;
        b.saida0 = Obj("s0", pos + V(1.2f, 0, 3), saidas, "PathsSaidaBus").transform;
        b.saida1 = Obj("s1", pos + V(2.5f, 0, 3), saidas, "PathsSaidaBus").transform;
        var s0 = b.saida0.gameObject.AddComponent<PathBus>();
        s0.esperaNaPortaDeSaida = true;
        s0.scriptDaPortaDeSaida = b.porta;
        b.saida1.gameObject.AddComponent<PathBus>().releaseParent = true;
        var assento = Obj("assento", pos + V(0, 0, 2), t);
        var lugar = assento.AddComponent<lugarNoBusao>();
        lugar.ehSentado = lugar.ehAntesDaCatraca = true;
        b.assento = assento.transform;
        b.catraca = Obj("catraca", pos + V(0.5f, 0, 3), t).AddComponent<Catraca>();
        b.ctrl.posCatraca = b.catraca.transform;
        b.portas = b.go.AddComponent<CYVEVIACtrlPortasPeds>();
        Serializa(b.portas);
        b.portas.PortasDireitas = new[] { b.porta };
        b.portas.pedsSentados = new[] { b.assento };
        b.portas.pedsEmPe = new[] { Obj("lugarEmPe", pos + V(0, 0, 2.5f), t).AddComponent<lugarNoBusao>().transform };
        var vozes = b.go.AddComponent<VozesPassageiros>();
        foreach (var f in typeof(VozesPassageiros).GetFields())
            if (f.FieldType == typeof(AudioClip[])) f.SetValue(vozes, new[] { AudioClip.Create(f.Name, 22050, 1, 44100, false) });
        b.ctrl.scriptVoz = vozes;
        b.ctrl.temScriptVoz = true;
        var hub = Obj("hub", Vector3.zero);
        // The hub stays inactive, so none of its Unity callbacks run from this helper.
        hub.SetActive(false);
        b.hub = hub.AddComponent<CyveviaMobileControls>();
        b.hub.busaoJogador = b.go;
        b.hub.botaoAlternarPortaEsquerda = Obj("botaoAlternarPortaEsquerda", Vector3.zero);
        // instance is set before the bus is activated, so the bus's components already find it
        // when they wake.
        CyveviaMobileControls.instance = b.hub;
        b.go.SetActive(true);
        return b;
    }

    // a passenger taken from the pool and placed at a stop, as CYVEVIABusStop does
    protected static Passageiros PassageiroNoPonto(CYVEVIABusStop ponto, Vector3 pos, float velocidade = 1f)
    {
        // The passenger is placed and set up before SetActive(true), so its enable logic sees
        // meuPonto and speed.
        var g = PassageirosPool.GetPassageirosFromPool();
        g.transform.position = pos;
        var p = g.GetComponent<Passageiros>();
        p.meuPonto = ponto;
        var andante = g.GetComponent<PedsCYVEVIASegueWayPoint>();
        andante.tipoMovimento = 0;
        andante.speed = velocidade;
        g.SetActive(true);
        return p;
    }

    protected static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);
}
