/*
 * Tests trains and trailers. A station waypoint must release a pooled suburban train only at the
 * right camera distance, a locomotive and wagon must follow a track and be removed at its end, and
 * a truck's trailer must follow it back to the pool. It also covers the Trailer wheel-pose script
 * and CyveviaTremParadoRandom's chance. PrefabTrem wires the locomotive, wagon and root references
 * on the loaded asset, so every instance made from it carries the same links. Trilho builds a
 * track chain, and Estacao builds a spawner waypoint that waits a fixed second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrensTests : TrafegoTeste
{
    // a train prefab (an asset): root, locomotive and one wagon 15 m behind, wired as in the editor
    internal static GameObject PrefabTrem()
    {
        Host.RegisterPrefab("testes/trem", new ObjectSpec("trem", typeof(CyveviaTremRoot)).With(
            new ObjectSpec("locomotiva", typeof(AudioSource), typeof(Rigidbody), typeof(NovoAI_SegueWaypointTrem)) { tag = "AIBus" },
            new ObjectSpec("vagao", typeof(AudioSource), typeof(Rigidbody), typeof(NovoAI_SegueWaypointTremVagao)) { tag = "AIBus" }));
        var p = Resources.Load<GameObject>("testes/trem");
        var raiz = p.GetComponent<CyveviaTremRoot>();
        // Passing true includes inactive children, so the lookup works whatever state the prefab
        // children are in.
        var loco = p.GetComponentsInChildren<NovoAI_SegueWaypointTrem>(true)[0];
        var vagao = p.GetComponentsInChildren<NovoAI_SegueWaypointTremVagao>(true)[0];
        raiz.scriptLocomotiva = loco;
        loco.scriptRootTrem = vagao.scriptRootTrem = raiz;
        vagao.scriptLocomotiva = loco;
        // Waypoints start empty on the asset; the station or the test assigns them.
        loco.waypoint = vagao.waypoint = null;
        loco.posicaoDosRaycast = loco.transform;
        // This 15 m offset is what the spacing asserts later measure.
        vagao.transform.localPosition = V(0, 0, -15);
        return p;
    }

    static WaiPointTrem[] Trilho(params Vector3[] pontos)
    {
        var w = new WaiPointTrem[pontos.Length];
        // Points are built from last to first, so each point's next already exists when it is set.
        for (int i = pontos.Length - 1; i >= 0; i--)
            w[i] = Novo<WaiPointTrem>("trilho" + i, pontos[i], p => p.nextWayPoint = i + 1 < pontos.Length ? w[i + 1].transform : null);
        return w;
    }

    static WaiPointTrem Estacao(Vector3 pos, Transform proximo) => Novo<WaiPointTrem>("estacao", pos, s =>
    {
        // Random start waits are off, so the station waits its fixed 1 s.
        s.isSpawner = true; s.nextWayPoint = proximo; s.randomSegsToWaitAtStart = false; s.segsToWaitAtStart = 1;
    });

    [Fact]
    public void EstacaoSoltaUmTremComOWaypointNaLocomotivaENoVagao()
    {
        Novo<CyveviaTrem1Pool>("trens", Vector3.zero, p => p.trensSuburbio = new[] { PrefabTrem() });
        var t = Trilho(V(0, 0, 600), V(0, 0, 700));
        Estacao(V(0, 0, 500), t[0].transform);
        Frames(100);
        var loco = Object.FindObjectsOfType<NovoAI_SegueWaypointTrem>().Single();
        var vagao = Object.FindObjectsOfType<NovoAI_SegueWaypointTremVagao>().Single();
        Assert.Same(t[0].transform, loco.waypoint);
        Assert.Same(t[0].transform, vagao.waypoint);
        // With the camera at the origin and the station 500 m away, the train is out and past the
        // station. Both scripts target the first track point, and the locomotive is still short of
        // it.
        Assert.InRange(loco.transform.position.z, 501f, 600f);
        // Rounded to whole metres, the wagon stays 15 m behind.
        Assert.Equal(15f, loco.transform.position.z - vagao.transform.position.z, 0);
    }

    [Theory]
    [InlineData(450f)]
    public void ForaDaFaixaDeDistanciaNaoSoltaTrem(float zCamera)
    {
        // At 450 the camera is 50 m from the station, and no train root may appear.
        camera.position = V(0, 0, zCamera);
        Novo<CyveviaTrem1Pool>("trens", Vector3.zero, p => p.trensSuburbio = new[] { PrefabTrem() });
        var t = Trilho(V(0, 0, 600));
        Estacao(V(0, 0, 500), t[0].transform);
        Frames(100);
        Assert.Empty(Object.FindObjectsOfType<CyveviaTremRoot>());
    }

    [Fact]
    public void VagaoSegueALocomotivaETremSomeNoFimDaLinha()
    {
        var trem = Object.Instantiate(PrefabTrem(), Vector3.zero, Quaternion.identity);
        var t = Trilho(V(0, 0, 100), V(0, 0, 200));
        // Deactivated so both waypoints are set before the scripts activate.
        trem.SetActive(false);
        var loco = trem.GetComponentsInChildren<NovoAI_SegueWaypointTrem>(true)[0];
        var vagao = trem.GetComponentsInChildren<NovoAI_SegueWaypointTremVagao>(true)[0];
        loco.waypoint = vagao.waypoint = t[0].transform;
        trem.SetActive(true);
        float maiorDesvio = 0;
        int f = 0;
        // Loops until the train is destroyed, which Unity's == null detects, or 1500 frames pass.
        // The locomotive must never get past z 199 on the 200 m track.
        for (; f < 1500 && trem != null; f++)
        {
            Frames(1);
            if (trem != null) maiorDesvio = Mathf.Max(maiorDesvio, Mathf.Abs(loco.transform.position.z - vagao.transform.position.z - 15f));
            if (trem != null) Assert.True(loco.transform.position.z < 199f);
        }
        Assert.True(trem == null);
        // The wagon never strays more than 0.5 m from its 15 m spacing.
        Assert.InRange(maiorDesvio, 0f, 0.5f);
        Assert.Empty(Object.FindObjectsOfType<NovoAI_SegueWaypointTremVagao>());
    }

    [Fact]
    public void ReboqueSegueOCaminhaoESomeComEle()
    {
        Host.RegisterPrefab("testes/caminhao", new ObjectSpec("caminhao", typeof(Rigidbody), typeof(NovoAI_SegueWaypoint)) { tag = "AIBus" }
            .With(new ObjectSpec("reboque", typeof(AudioSource), typeof(Rigidbody), typeof(CyveviaTremTrailer))));
        var p = Resources.Load<GameObject>("testes/caminhao");
        var reboqueP = p.transform.GetChild(0);
        reboqueP.localPosition = V(0, 0, -8);
        var r = reboqueP.GetComponent<CyveviaTremTrailer>();
        // The trailer sits 8 m behind and points at the truck's transform and AI script, and the
        // truck lists it as its trailer.
        r.vagaoDaFrente = p.transform;
        r.scriptDoVagaoDaFrente = p.GetComponent<NovoAI_SegueWaypoint>();
        p.GetComponent<NovoAI_SegueWaypoint>().trailers = new[] { reboqueP.gameObject };
        // Instantiating copies these links, and the truck enters poolCar inactive under the
        // aaa_root_ai object.
        var caminhao = CarroNoPool(p);
        var reboque = caminhao.trailers[0].GetComponent<CyveviaTremTrailer>();
        var w = Caminho(V(0, 0, 0), V(0, 0, 40));
        MEPAI_Traffic_System_Controller.CYVEVIASpawnCarroAgora(w[0].transform.position, Quaternion.identity, w[1].transform);
        reboque.transform.position = V(0, 0, -8);
        Frames(150);
        Assert.True(caminhao.transform.position.z > 20);
        // After 150 frames the truck is past 20 m, and the trailer trails it by 9–10.5 m.
        Assert.InRange(Vector3.Distance(caminhao.transform.position, reboque.transform.position), 9f, 10.5f);
        Frames(150);
        Assert.False(caminhao.gameObject.activeSelf);
        // At the end of the path both truck and trailer are inactive.
        Assert.False(reboque.gameObject.activeSelf);
    }

    [Fact]
    public void RodasDoReboqueNasPosesDosColisoresETremParadoPorSorte()
    {
        var reboque = Obj("reboque", V(0, 0, 0));
        var colisor = Obj("rodaColisor", V(1, 0.4f, 2), reboque.transform).AddComponent<WheelCollider>();
        var roda = Obj("rodaMesh", Vector3.zero, reboque.transform).transform;
        reboque.SetActive(false);
        var t = reboque.AddComponent<Trailer>();
        t.RodasMesh = new[] { roda };
        t.RodasCOLISOR = new[] { colisor };
        t.CentroDaGravidade = Obj("cg", V(0, -1, 0), reboque.transform).transform;
        reboque.SetActive(true);
        // The collider is turned 30° after activation, so the mesh must follow the collider's live
        // pose rather than its starting one.
        colisor.transform.localRotation = Quaternion.Euler(30, 0, 0);
        Frames(2);
        Assert.Equal(3000f, reboque.GetComponent<Rigidbody>().mass);
        // The reboque sits at the origin, so cg's world position (0,-1,0) is also its local
        // position and the expected centre of mass.
        Assert.Equal(V(0, -1, 0), reboque.GetComponent<Rigidbody>().centerOfMass);
        Assert.Equal(colisor.transform.position, roda.position);
        Assert.Equal(colisor.transform.rotation, roda.rotation);

        var sempre = Obj("tremParado", Vector3.zero);
        var nunca = Obj("tremParado2", Vector3.zero);
        Novo<CyveviaTremParadoRandom>("sorteio", Vector3.zero, s => { s.objPraAtivar = sempre; s.chanceDeAparecerEm100 = 100; });
        Novo<CyveviaTremParadoRandom>("sorteio2", Vector3.zero, s => { s.objPraAtivar = nunca; s.chanceDeAparecerEm100 = -1; });
        // Checked right after Novo with no frames run, so the roll happens during activation:
        // chance 100 always shows the object, and -1 never does.
        Assert.True(sempre.activeSelf);
        Assert.False(nunca.activeSelf);
    }
}
