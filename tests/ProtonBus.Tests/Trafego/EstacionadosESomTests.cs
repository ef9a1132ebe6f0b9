/*
 * Tests for parked cars and AI engine sound, advanced frame by frame through the TrafegoTeste
 * helpers. The parked-car test fills the pool, puts a slot near the camera and checks that one
 * pooled car is moved onto it and given back once the camera is far. The sound tests set values on
 * CyveviaSomMotorManagerAI and read the volume and pitch of the child AudioSource, which follow
 * the curves that Som gives it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EstacionadosTests : TrafegoTeste
{
    [Fact]
    public void CarroEstacionadoApareceNaVagaPertoDaCameraESomeLonge()
    {
        camera.gameObject.AddComponent<Camera>();
        camera.gameObject.tag = "MainCamera";
        // At 100 the slot is expected to receive a car, so the test does not depend on a partial
        // percentage.
        CyveviaPrefs.SetInt("porcentagemCarrosEstacionados", 100);
        var modelo = Obj("estacionado", Vector3.zero);
        Novo<MEPAI_VehicleSlots>("slots", Vector3.zero, s => s.prefabsParkedCars = new[] { modelo });
        Novo<CYVEVIACarParkPool>("poolEstacionados", Vector3.zero);
        Frames(1);
        // After one frame the pool holds 300 clones of the single prefab, the baseline the later
        // counts are checked against.
        Assert.Equal(300, CYVEVIACarParkPool.poolParkedCars.Count);
        var vaga = Novo<CYVEVIACarPark>("vaga", V(10, 0, 500));
        // 70 frames give the slot time to take one car from the pool, dropping the count to 299.
        Frames(70);
        Assert.Equal(299, CYVEVIACarParkPool.poolParkedCars.Count);
        var carro = Object.FindObjectsOfType<Transform>().Single(t => t.name == "estacionado(Clone)" && t.gameObject.activeSelf);
        Assert.Equal(vaga.transform.position, carro.position);
        // With the camera at z = -200 the slot at (10, 0, 500) is about 700 m away, so within 350
        // frames the car must be deactivated and the pool restored to 300.
        camera.position = V(0, 0, -200);
        Frames(350);
        Assert.False(carro.gameObject.activeSelf);
        Assert.Equal(300, CYVEVIACarParkPool.poolParkedCars.Count);
    }
}

public class SomMotorAITests : TrafegoTeste
{
    static CyveviaSomMotorAI Som(CyveviaSomMotorManagerAI mng) => Novo<CyveviaSomMotorAI>("somLigado", Vector3.zero, s =>
    {
        s.onClip = AudioClip.Create("motor", 100, 1, 44100, false);
        s.volCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        s.pitchCurve = new AnimationCurve(new Keyframe(0, 0.5f), new Keyframe(1, 1.5f));
    }, mng.transform);

    [Fact]
    public void SomDoMotorSegueORpm()
    {
        // RPM 5 against a limit of 10 is a ratio of 0.5, which the linear curves in Som turn into
        // volume 0.5 and pitch 0.5 + 0.5 = 1.0.
        var mng = Novo<CyveviaSomMotorManagerAI>("somMotor", Vector3.zero, m => { m.isEngineOn = true; m.maxRPMLimit = 10; m.engineCurrentRPM = 5; m.gasPedalValue = 1; });
        Som(mng);
        Frames(3);
        var fonte = mng.GetComponentsInChildren<AudioSource>().Single();
        Assert.Equal(0.5f, fonte.volume, 3);
        Assert.Equal(1f, fonte.pitch, 3);
        Assert.True(fonte.isPlaying && fonte.loop);
        // Switching the engine off must zero the volume and stop playback within one frame.
        mng.isEngineOn = false;
        Frames(1);
        Assert.Equal(0f, fonte.volume);
        Assert.False(fonte.isPlaying);
    }

    [Fact]
    public void CarroDoTrafegoLigaOMotorEODesligaLongeDaCamera()
    {
        // Traffic-car sound needs this flag together with useNewSoundSystem on the car.
        CyveviaMobileControls.usarSomCarros = true;
        var mng = Obj("somMotor", Vector3.zero).AddComponent<CyveviaSomMotorManagerAI>();
        var carro = CarroNoPool();
        carro.useNewSoundSystem = true;
        carro.somMngAI = mng;
        mng.transform.SetParent(carro.transform, false);
        Som(mng);
        var w = Caminho(V(0, 0, 0), V(0, 0, 500));
        // The pooled car starts at the first waypoint aimed at the second, 500 m ahead. After 100
        // frames rpmRatio should be 1, which the curves turn into volume 1 and pitch 1.5.
        MEPAI_Traffic_System_Controller.CYVEVIASpawnCarroAgora(w[0].transform.position, Quaternion.identity, w[1].transform);
        Frames(100);
        var fonte = mng.GetComponentsInChildren<AudioSource>().Single();
        Assert.True(mng.isEngineOn);
        Assert.Equal(1f, mng.rpmRatio, 2);
        Assert.Equal(1f, fonte.volume, 2);
        Assert.Equal(1.5f, fonte.pitch, 2);
        Assert.True(fonte.isPlaying);
    }
}
