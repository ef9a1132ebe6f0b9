using UnityEngine;
using Xunit;

// the paths that only run when a forward ray meets the player's bus (the stand-in's Physics.Raycast against
// the bus's box collider)
public class RaiosTrafegoTests : TrafegoTeste
{
    static GameObject BusJogador(Vector3 pos)
    {
        var bus = Obj("busJogador", pos, tag: "Player");
        // The 4 x 3 x 10 box at z 15 spans z 10 to 20.
        bus.AddComponent<BoxCollider>().size = V(4, 3, 10);
        return bus;
    }

    [Fact] // the legacy walker slows to a stop with the bus less than 7 m ahead (its Slow), and walks on when it goes
    public void CaminhanteAntigoParaAntesDoBusEVoltaAAndar()
    {
        var alvo = Obj("alvo", V(0, 0, 30));
        var bus = BusJogador(V(0, 0, 15));
        var andante = Novo<CYVEVIATraffic_PedWalk>("andante", Vector3.zero, a => { a.waypoint = alvo.transform; a.posicaoDosRaycast = a.transform; a.speedLimit = 1f; }, tag: "CYVEVIAPeds");
        andante.gameObject.AddComponent<Animator>();
        Frames(500);
        // The bus's near face is at z 10, and the walker stops 7 m short of it, near z 3.
        Assert.InRange(andante.transform.position.z, 2.5f, 3.5f);
        // A disabled bus leaves nothing for the ray to hit.
        bus.SetActive(false);
        Frames(200);
        Assert.True(andante.transform.position.z > 5f);
    }

    [Fact] // the locomotive brakes behind the bus on the track and goes on when it leaves
    public void TremParaAtrasDoBusNoTrilhoESegueQuandoSai()
    {
        var trem = Object.Instantiate(TrensTests.PrefabTrem(), Vector3.zero, Quaternion.identity);
        var fim = Novo<WaiPointTrem>("trilho1", V(0, 0, 200));
        var t0 = Novo<WaiPointTrem>("trilho0", V(0, 0, 100), p => p.nextWayPoint = fim.transform);
        // The train is inactive while its waypoints are set, so the locomotive and the wagon start
        // out on trilho0.
        trem.SetActive(false);
        var loco = trem.GetComponentsInChildren<NovoAI_SegueWaypointTrem>(true)[0];
        var vagao = trem.GetComponentsInChildren<NovoAI_SegueWaypointTremVagao>(true)[0];
        loco.waypoint = vagao.waypoint = t0.transform;
        trem.SetActive(true);
        var bus = BusJogador(V(0, 0, 50));
        Frames(400);
        Assert.InRange(loco.transform.position.z, 35f, 44f);
        Assert.Equal(0f, loco.currentSpeed);
        // Once the bus is gone, the locomotive drives on past where the bus stood.
        bus.SetActive(false);
        Frames(200);
        Assert.True(loco.transform.position.z > 60f);
    }
}
