/*
 * Checks, by running frames in a built scene, how the traffic controller's people behave. It
 * covers pooled pedestrians and cyclists walking a sidewalk chain and leaving it, spawners limited
 * by camera distance, umbrellas in rain, an older waypoint walker, a NavMesh walker aimed at the
 * camera's orbit target, standing extras and a seated driver. Most tests first build a
 * PeopleContainer through Pessoas, then pool or place objects, step Frames and assert on
 * activeSelf, positions and pool counts. The pools and CyveviaMobileControls flags are statics
 * that the TrafegoTeste constructor resets, along with the random seed, so each test starts from
 * the same state.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using TSC = MEPAI_Traffic_System_Controller;

public class PedestresTests : TrafegoTeste
{
    [Fact]
    public void PedestreAndaPelaCalcadaEVoltaAoPoolNoFim()
    {
        // The container must exist before ReturnRandomPeopleNovo runs, since the model name
        // checked at the end comes from its homem/mulher arrays.
        Pessoas();
        var ped = TSC.ReturnRandomPeopleNovo(TSC.TipoPessoaASpawn.pedestre);
        // The pedestrian is put in poolPeople by hand, and the spawn call below is expected to
        // take it from there and activate it.
        TSC.poolPeople.Add(ped);
        // A right-angle path: 5 m north to p[1], then 5 m east to p[2], so the walker must pass
        // the corner before heading to the end.
        var p = Calcada(V(0, 0, 0), V(0, 0, 5), V(5, 0, 5));
        var prox = p[1].transform;
        TSC.CYVEVIASpawnPedAgora(p[0].transform.position, Quaternion.identity, ref prox);
        Assert.True(ped.activeSelf);
        float pertoDeP1 = 99; Vector3 ultima = default;
        // Runs up to 1000 frames and stops once the pedestrian deactivates. ultima keeps the last
        // position seen while it was active, and pertoDeP1 keeps its closest approach to the
        // corner.
        for (int i = 0; i < 1000 && ped.activeSelf; i++)
        {
            ultima = ped.transform.position;
            pertoDeP1 = Mathf.Min(pertoDeP1, Vector3.Distance(ultima, p[1].transform.position));
            Frames(1);
        }
        Assert.False(ped.activeSelf);
        Assert.True(pertoDeP1 < 0.5f);
        // Deactivation must happen near p[2], within 2.2 m of the last active position. The single
        // entry in poolPeople shows it was returned without being duplicated.
        Assert.InRange(Vector3.Distance(ultima, p[2].transform.position), 0f, 2.2f);
        Assert.Single(TSC.poolPeople);
        var modelo = ped.GetComponent<PedsCYVEVIASegueWayPointSoPedestre>().modelo;
        // Names are the container's source names plus Unity's (Clone) suffix. With the default n =
        // 2, only indices 0 and 1 exist.
        Assert.Matches("^(homem|mulher)[01]\\(Clone\\)$", modelo.name);
    }

    [Fact]
    public void PedestreLongeDaCameraVoltaAoPool()
    {
        Pessoas();
        var ped = TSC.ReturnRandomPeopleNovo(TSC.TipoPessoaASpawn.pedestre);
        TSC.poolPeople.Add(ped);
        // A 100 m segment keeps the walk in progress when the camera moves away.
        var p = Calcada(V(0, 0, 0), V(0, 0, 100));
        var prox = p[1].transform;
        TSC.CYVEVIASpawnPedAgora(p[0].transform.position, Quaternion.identity, ref prox);
        Frames(200);
        Assert.True(ped.activeSelf);
        // With the camera 400 m away along z, the walker must be sent back to the pool before it
        // reaches the end of its path.
        camera.position = V(0, 0, 400);
        Frames(200);
        Assert.False(ped.activeSelf);
        Assert.Single(TSC.poolPeople);
    }

    [Fact]
    public void SpawnersSoltamPedestresSoNaFaixaDeDistancia()
    {
        Pessoas();
        // Cyclists are switched off and their pool nulled, so spawners can only produce
        // pedestrians, and the four pooled ones cap how many exist at once.
        TSC.usarCiclistas = false;
        TSC.poolCiclistas = null;
        for (int i = 0; i < 4; i++) TSC.poolPeople.Add(TSC.ReturnRandomPeopleNovo(TSC.TipoPessoaASpawn.pedestre));
        var perto = Calcada(V(0, 0, 100), V(0, 0, 110));
        var longe = Calcada(V(0, 0, 200), V(0, 0, 210));
        // isSpawner is set while each object is inactive, so the component's activation code runs
        // again with the flag on.
        foreach (var w in new[] { perto[0], longe[0] }) { w.gameObject.SetActive(false); w.isSpawner = true; w.gameObject.SetActive(true); }
        // A CYVEVIASpawnPED 200 m behind the camera gives a spawn point in the far band on the
        // other side.
        Novo<CYVEVIASpawnPED>("spawnPed", V(0, 0, -200), s => s.proximoPathProAI = Calcada(V(0, 0, -210))[0].transform);
        // after the spawners' first spawn at Start (within 400 m), only the 150-350 m band spawns
        var vistos = new System.Collections.Generic.HashSet<PedsCYVEVIASegueWayPointSoPedestre>();
        var ondeApareceram = new System.Collections.Generic.List<float>();
        // Positions are recorded only for walkers first seen after frame 5, which leaves out the
        // spawners' first spawn. A walker that deactivates is dropped from vistos, so its reuse
        // from the pool counts as a new appearance.
        for (int i = 0; i < 5000; i++)
        {
            Frames(1);
            foreach (var a in Object.FindObjectsOfType<PedsCYVEVIASegueWayPointSoPedestre>())
                if (vistos.Add(a) && i > 5) ondeApareceram.Add(a.transform.position.z);
            foreach (var a in vistos.ToArray()) if (!a.gameObject.activeSelf) vistos.Remove(a);
        }
        // Nothing may appear between 0 and 150 m, where the near sidewalk lies at 100 m. Both the
        // 200 m sidewalk and the spawner at -200 m must have produced walkers.
        Assert.DoesNotContain(ondeApareceram, z => z > 0 && z < 150);
        Assert.Contains(ondeApareceram, z => z > 150);
        Assert.Contains(ondeApareceram, z => z < -150);
    }

    [Fact]
    public void NaChuvaPedestresPegamGuardaChuvaEDevolvemNoFim()
    {
        Pessoas();
        CyveviaMobileControls.TahChovendo = CyveviaMobileControls.usarGuardaChuva = true;
        // One male umbrella source is placed below the scene, as the other source objects are.
        Novo<PoolUmbrellas>("guardaChuvas", V(0, -500, 0), u => u.umbrellasMale = new[] { Obj("guardaChuva", V(0, -500, 0)) });
        var p = Calcada(V(0, 0, 0), V(0, 0, 4));
        var peds = Enumerable.Range(0, 5).Select(_ => TSC.ReturnRandomPeopleNovo(TSC.TipoPessoaASpawn.pedestre)).ToArray();
        TSC.poolPeople.AddRange(peds);
        // Each call gets a fresh prox because the call takes it by ref. Five calls take the five
        // pooled pedestrians.
        foreach (var _ in peds) { var prox = p[1].transform; TSC.CYVEVIASpawnPedAgora(p[0].transform.position, Quaternion.identity, ref prox); }
        Frames(75);
        var abertos = Object.FindObjectsOfType<Transform>().Where(t => t.name == "guardaChuva(Clone)").ToArray();
        Assert.NotEmpty(abertos);
        // At least one umbrella clone exists, and each is a direct child of one of the
        // pedestrians.
        Assert.All(abertos, g => Assert.Contains(g.parent.gameObject, peds));
        Frames(500);
        Assert.All(peds, ped => Assert.False(ped.activeSelf));
        // After the 4 m walk ends, every pedestrian is inactive and no umbrella clone remains
        // anywhere in the scene.
        Assert.DoesNotContain(Object.FindObjectsOfType<Transform>(), t => t.name == "guardaChuva(Clone)");
    }

    [Fact]
    public void CiclistaPedalaAteOFimEVoltaAoPool()
    {
        // No PeopleContainer is built here; the cyclist goes into the poolCiclistas list that the
        // base constructor created.
        var cic = TSC.ReturnRandomCiclista();
        TSC.poolCiclistas.Add(cic);
        var p = Calcada(V(0, 0, 0), V(0, 0, 10));
        var prox = p[1].transform;
        TSC.CYVEVIASpawnCiclistaAgora(p[0].transform.position, Quaternion.identity, ref prox);
        Frames(10);
        // Ten frames must move it forward along z, toward p[1].
        Assert.True(cic.transform.position.z > 0.1f);
        Frames(1000);
        Assert.False(cic.activeSelf);
        Assert.Single(TSC.poolCiclistas);
    }
}

public class PedestresLegadoTests : TrafegoTeste
{
    [Fact]
    public void CaminhanteAntigoAndaProWaypointETrocaDeAlvoNoTrigger()
    {
        var w2 = Novo<PedsCYVEVIAWayPoint>("pedWp2", V(10, 0, 10));
        var w1 = Novo<PedsCYVEVIAWayPoint>("pedWp1", V(0, 0, 10), p => p.nextWayPoint = w2.transform);
        // The walker starts at the origin with w1 10 m ahead and w2 a further 10 m to the east.
        var andante = Novo<CYVEVIATraffic_PedWalk>("andante", Vector3.zero, a => { a.waypoint = w1.transform; a.posicaoDosRaycast = a.transform; a.speedLimit = 1f; }, tag: "CYVEVIAPeds");
        andante.gameObject.AddComponent<Animator>();
        Frames(300);
        // After 300 frames it is between 5 and 11 m along z and still within 0.5 m of x = 0, so it
        // is headed straight at w1.
        Assert.InRange(andante.transform.position.z, 5f, 11f);
        Assert.InRange(andante.transform.position.x, -0.5f, 0.5f);

        var ped = Obj("passante", w1.transform.position, tag: "CYVEVIAPeds");
        ped.SetActive(false);
        // A second, inactive walker targeting w1 tests the waypoints' trigger handling directly
        // through Toca, without physics.
        var segue = ped.AddComponent<PedsCYVEVIASegueWayPoint>();
        segue.waypoint = w1.transform;
        var col = ped.AddComponent<CapsuleCollider>();
        Toca(w2, "OnTriggerEnter", col);
        // Entering w2 while targeting w1 leaves the target unchanged.
        Assert.Same(w1.transform, segue.waypoint);
        Toca(w1, "OnTriggerEnter", col);
        // Entering its own target advances it to w1's nextWayPoint.
        Assert.Same(w2.transform, segue.waypoint);
        segue.waypoint = null;   // a walker with no target yet takes the trigger's next one
        Toca(w1, "OnTriggerEnter", col);
        Assert.Same(w2.transform, segue.waypoint);
        Toca(w2, "OnTriggerEnter", col);
        // w2 has no next point, and entering it puts the walker into poolPeople.
        Assert.Contains(ped, MEPAI_Traffic_System_Controller.poolPeople);
    }
}

public class PedsAndamTests : TrafegoTeste
{
    [Fact]
    public void PedsAndamVaiProAlvoDaCamera()
    {
        var alvo = Obj("alvo", V(10, 0, 0));
        // The camera object is built inactive, so the orbit script has its Target before it
        // activates. The script is disabled afterwards, leaving only its Target to be read.
        camera.gameObject.SetActive(false);
        camera.gameObject.tag = "MainCamera";
        camera.gameObject.AddComponent<Camera>();
        var orbita = camera.gameObject.AddComponent<MouseOrbitCSHARP>();
        orbita.Target = alvo.transform;
        orbita.enabled = false;
        camera.gameObject.SetActive(true);
        var ped = Novo<PedsAndam>("pedsAndam", Vector3.zero, p => { p.gameObject.AddComponent<Animator>(); p.gameObject.AddComponent<UnityEngine.AI.NavMeshAgent>(); p.speed = 1f; });
        Frames(100);
        // destination must equal the orbit target's position. After 100 frames at speed 1, the
        // walker is 8–9.5 m along x and still on z = 0.
        Assert.Equal(alvo.transform.position, ped.destination);
        Assert.InRange(ped.transform.position.x, 8f, 9.5f);
        Assert.Equal(0f, ped.transform.position.z, 3);
    }
}

public class FigurantesTests : TrafegoTeste
{
    [Fact]
    public void FiguranteApareceAnimadoPertoEParadoLonge()
    {
        CyveviaMobileControls.usarPessoasParadasCenario = CyveviaMobileControls.usarPessoasNoCenario = true;
        Pessoas();
        var lugar = Novo<SpawnPedParado>("pessoaParada", V(0, 0, 50), s => s.tipo = SpawnPedParado.TipoAnim.sentadoSozinho);
        Frames(260);
        var fig = lugar.transform.Find("figurante");
        // The placed figurante object holds three children.
        Assert.Equal(3, fig.childCount);
        // At 50 m from the camera, the animated modelo is shown and both static models are hidden.
        Assert.True(lugar.modelo.activeSelf);
        Assert.False(lugar.modeloSentado.activeSelf);
        Assert.False(lugar.modeloEmPe.activeSelf);
        camera.position = V(0, 0, 200);
        Frames(80);
        Assert.False(lugar.modelo.activeSelf);
        // With the camera moved to 150 m away, the seated static model replaces the animated one.
        Assert.True(lugar.modeloSentado.activeSelf);
        Assert.False(lugar.modeloEmPe.activeSelf);
    }

    [Fact]
    public void SemPessoasParadasNasOpcoesOLugarSome()
    {
        CyveviaMobileControls.usarPessoasParadasCenario = false;
        var lugar = Novo<SpawnPedParado>("pessoaParada", V(0, 0, 50));
        Frames(2);
        // With the option off, the place is destroyed within two frames. Unity's overloaded ==
        // reports a destroyed object as null.
        Assert.True(lugar == null);
    }
}

public class MotoristaTests : TrafegoTeste
{
    [Fact]
    public void MotoristaSentadoNoBanco()
    {
        Pessoas();
        var banco = Novo<spawnMotorista>("spawnMotorista", V(1, 1, 5));
        Frames(5);
        var m = banco.cloneAI;
        Assert.Equal("Model_M_Salesman(Clone)", m.name);
        // The driver is parented to the seat at its exact position, untagged and without a
        // Rigidbody. Its walker is flagged as seated, with only the seated model showing.
        Assert.Same(banco.transform, m.transform.parent);
        Assert.Equal(banco.transform.position, m.transform.position);
        Assert.Equal("Untagged", m.tag);
        Assert.Null(m.GetComponent<Rigidbody>());
        var andante = m.GetComponent<PedsCYVEVIASegueWayPoint>();
        Assert.True(andante.tahSentado);
        Assert.True(andante.modeloSentado.activeSelf);
        Assert.False(andante.modeloEmPe.activeSelf);
    }
}
