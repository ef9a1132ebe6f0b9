// The player's scene table, the traffic, trains and people of the game scene: see Cenas.cs.
using System;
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
    }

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
