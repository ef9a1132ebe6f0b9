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
        UnityEngine.Random.InitState(10);
        camera = new GameObject("Main Camera").transform;
        CyveviaMobileControls.transformCamera = camera;
        CyveviaMobileControls.usarSomCarros = false;
        CyveviaMobileControls.temColisao = false;
        CyveviaMobileControls.porcentagemPassageiros = 10f;
        CyveviaMobileControls.EhNoite = CyveviaMobileControls.TahChovendo = CyveviaMobileControls.usarPessoasParadasCenario = false;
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
        foreach (var f in c.GetType().GetFields())
            if (f.GetValue(c) == null && !f.IsStatic && !f.IsInitOnly)
            {
                if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType == typeof(string)) f.SetValue(c, "");
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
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
        for (int i = pontos.Length - 1; i >= 0; i--)
            w[i] = Novo<WaiPointCYVEVIA>("wp" + i, pontos[i], p => { p.nextWayPoint = i + 1 < pontos.Length ? w[i + 1].transform : null; monta?.Invoke(i, p); });
        return w;
    }

    // a contact the engine stand-in does not simulate: the component's own message called with the collider, as the engine would
    protected static void Toca(Component c, string mensagem, object outro) =>
        c.GetType().GetMethod(mensagem, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
            .Invoke(c, new[] { outro });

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
        var raiz = GameObject.Find("aaa_root_ai") ?? Obj("aaa_root_ai", V(0, -1000, 0));
        var c = (GameObject)UnityEngine.Object.Instantiate(prefab ?? PrefabCarro());
        c.transform.SetParent(raiz.transform);
        MEPAI_Traffic_System_Controller.poolCar.Add(c);
        return c.GetComponent<NovoAI_SegueWaypoint>();
    }

    // the scene's PeopleContainer: n male and n female models (with their Animator) for each use
    protected static PeopleContainer Pessoas(int n = 2)
    {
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
        for (int i = pontos.Length - 1; i >= 0; i--)
            w[i] = Novo<WaiPointPeds>("calcada" + i, pontos[i], p => p.nextWayPoint = i + 1 < pontos.Length ? w[i + 1].transform : null);
        return w;
    }

    protected static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);
}
