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
        Host.RegisterPrefab("trafego/onibusAI", CarroAI("onibusAI", typeof(MEPAI_Bus), typeof(TrocaSkin_AI)));
        foreach (string mapa in mapas.Append("ModMap"))
            foreach (string q in new[] { "low", "mid", "high" })
            {
                Host.RegisterPrefab("objsMapas/" + mapa + "/AIVehicles_" + q, new ObjectSpec("AIVehicles_" + q, typeof(MEPAI_VehicleSlots))
                {
                    init = g => { var s = g.GetComponent<MEPAI_VehicleSlots>(); s.prefabsCars = s.prefabsSpecials = s.prefabsTrucks = s.prefabsParkedCars = new[] { Prefab("trafego/carroAI") }; }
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

    // what the map scenes hold of the traffic and the people
    static IEnumerable<ObjectSpec> ObjsTrafego() => new ObjectSpec[0];

    // what the player's bus holds for the traffic and the stops
    static ObjectSpec PecasDoOnibusTrafego(ObjectSpec bus) => bus;

    static GameObject Prefab(string caminho) => (GameObject)Resources.Load(caminho);

    // an AI car of the traffic: tagged AIBus, its body, engine sound and AI, the raycast point in front
    static ObjectSpec CarroAI(string nome, params Type[] mais) =>
        new ObjectSpec(nome, new[] { typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(NovoAI_SegueWaypoint) }.Concat(mais).ToArray())
        {
            tag = "AIBus",
            init = g => g.GetComponent<NovoAI_SegueWaypoint>().posicaoDosRaycast = g.transform.GetChild(0)
        }.With(new ObjectSpec("raycast"));

    // a person who boards: the walker, the passenger and the trigger on its back, wired as in the prefab
    static void Passageiro(string caminho, string nome)
    {
        Host.RegisterPrefab(caminho, new ObjectSpec(nome, typeof(Rigidbody), typeof(CapsuleCollider), typeof(Passageiros), typeof(PedsCYVEVIASegueWayPoint)) { tag = "CYVEVIAPeds" }
            .With(new ObjectSpec("triggerNasCostas", typeof(SphereCollider), typeof(pessoaNaFrente)) { tag = "CYVEVIAPeds" }));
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
        andante.waypoint = andante.waypointTeleportNovo = null;
        andante.pessoaQueTaNaFrente = null;
        andante.scriptAndanteSobreposto = null;
        andante.transformAndanteSobreposto = null;
    }
}
