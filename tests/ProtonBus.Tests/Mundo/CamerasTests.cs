using UnityEngine;
using Xunit;

public class CamerasTests : MundoTeste
{
    [Fact] // E1
    public void CameraLivreAndaComWasdEShiftAcelera()
    {
        CyveviaMobileControls.esconderControlesMobile = true;
        CyveviaMobileControls.apertandoShift = CyveviaMobileControls.apertandoCtrl = false;
        Host.SetMouse(new Vector3(255, 255, 255), -1, false);
        CenaDeTeste(Cam(typeof(MouseOrbitCSDemo)));
        var cam = Camera.main.transform;
        Host.HoldKey(KeyCode.W, true);
        Frames(50);
        float normal = cam.position.z;
        Assert.True(normal > 9f);
        Assert.Equal(0f, cam.position.x, 3);
        CyveviaMobileControls.apertandoShift = true;
        Frames(50);
        Assert.True(cam.position.z - normal > 5 * normal);
        Host.HoldKey(KeyCode.W, false);
        Host.HoldKey(KeyCode.A, true);
        CyveviaMobileControls.apertandoShift = false;
        float z = cam.position.z;
        Frames(5);
        Assert.True(cam.position.x < 0);
        Assert.Equal(z, cam.position.z, 3);
    }

    static ObjectSpec Onibus(string nome) =>
        new ObjectSpec(nome).With(new ObjectSpec("CamPos").With(new ObjectSpec("CabecaMotorista").With(new ObjectSpec("Motorista"))));

    [Fact] // E3
    public void BackspaceTrocaOOnibusDaCamera()
    {
        CenaDeTeste(Onibus("bus0"), Onibus("bus1"), Obj("Main Camera", g =>
        {
            var t = g.GetComponent<CYVEVIACameraTrocaVeiculo>();
            t.ListaDeOnibus = new[] { GameObject.Find("bus0"), GameObject.Find("bus1") };
            t.ListaDePartesExtras = new GameObject[2];
        }, typeof(Camera), typeof(MouseOrbitCSHARP), typeof(CYVEVIACameraTrocaVeiculo)));
        Frames(1);
        var orbita = MouseOrbitCSHARP.instance;
        var troca = Ache<CYVEVIACameraTrocaVeiculo>();
        Assert.Equal("bus0", orbita.Target.name);
        Assert.Equal("Motorista", orbita.PosicaoCamF1.name);
        Assert.True(troca.ListaDeOnibus[0].activeSelf);
        Assert.False(troca.ListaDeOnibus[1].activeSelf);
        Host.PressKey(KeyCode.Backspace);
        Frames(2);
        Assert.Equal("bus1", orbita.Target.name);
        Assert.Same(orbita.PosicaoCamF1, Camera.main.transform.parent);
        Assert.True(troca.ListaDeOnibus[1].activeSelf);
        Assert.False(troca.ListaDeOnibus[0].activeSelf);
    }
}
