using UnityEngine;
using Xunit;

public class CamerasTests : MundoTeste
{
    [Fact]
    public void CameraLivreAndaComWasdEShiftAcelera()
    {
        // These statics carry over between tests. Mobile controls are hidden and both modifiers
        // are cleared, so W and Shift alone drive the camera.
        CyveviaMobileControls.esconderControlesMobile = true;
        CyveviaMobileControls.apertandoShift = CyveviaMobileControls.apertandoCtrl = false;
        Host.SetMouse(new Vector3(255, 255, 255), -1, false);
        CenaDeTeste(Cam(typeof(MouseOrbitCSDemo)));
        var cam = Camera.main.transform;
        Host.HoldKey(KeyCode.W, true);
        // Fifty frames of W must carry the camera past z 9, straight ahead so x stays 0.
        Frames(50);
        float normal = cam.position.z;
        Assert.True(normal > 9f);
        Assert.Equal(0f, cam.position.x, 3);
        CyveviaMobileControls.apertandoShift = true;
        Frames(50);
        // With Shift, the next 50 frames must cover more than five times the first stretch.
        Assert.True(cam.position.z - normal > 5 * normal);
        Host.HoldKey(KeyCode.W, false);
        Host.HoldKey(KeyCode.A, true);
        CyveviaMobileControls.apertandoShift = false;
        // z is taken after W is released, so A must move the camera left with no forward drift.
        float z = cam.position.z;
        Frames(5);
        Assert.True(cam.position.x < 0);
        Assert.Equal(z, cam.position.z, 3);
    }

    /// <summary>
    /// This is the bus layout the switcher walks: CamPos/CabecaMotorista/Motorista. The test
    /// expects Motorista as the F1 camera point.
    /// </summary>
    static ObjectSpec Onibus(string nome) =>
        new ObjectSpec(nome).With(new ObjectSpec("CamPos").With(new ObjectSpec("CabecaMotorista").With(new ObjectSpec("Motorista"))));

    [Fact]
    public void BackspaceTrocaOOnibusDaCamera()
    {
        CenaDeTeste(Onibus("bus0"), Onibus("bus1"), Obj("Main Camera", g =>
        {
            var t = g.GetComponent<CYVEVIACameraTrocaVeiculo>();
            t.ListaDeOnibus = new[] { GameObject.Find("bus0"), GameObject.Find("bus1") };
            // One extras slot per bus, left empty, so both lists have the same length.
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
        // Two frames after Backspace, only the second bus is active and the camera is parented to
        // its driver point.
        Frames(2);
        Assert.Equal("bus1", orbita.Target.name);
        Assert.Same(orbita.PosicaoCamF1, Camera.main.transform.parent);
        Assert.True(troca.ListaDeOnibus[1].activeSelf);
        Assert.False(troca.ListaDeOnibus[0].activeSelf);
    }

    static ObjectSpec Em(string nome, Vector3 pos, params System.Type[] tipos) => Obj(nome, g => g.transform.position = pos, tipos);

    [Fact]
    public void CameraOrbitaOAlvoOlhandoPraEle()
    {
        CenaDeTeste(Cam(), Em("alvo", new Vector3(0, 0, 10)),
            Obj("orbita", g => g.GetComponent<CyveviaCamera>().target = GameObject.Find("alvo"), typeof(CyveviaCamera)));
        var orbita = Ache<CyveviaCamera>().transform;
        Frames(50);
        // The orbit keeps 10 units from the target and leaves x = 0. A dot product above 0.99
        // means it faces the target.
        Assert.Equal(10f, Vector3.Distance(orbita.position, new Vector3(0, 0, 10)), 3);
        Assert.NotEqual(0f, orbita.position.x);
        Assert.True(Vector3.Dot(orbita.forward, (new Vector3(0, 0, 10) - orbita.position).normalized) > 0.99f);
    }

    [Fact]
    public void CamerasQueSeguem()
    {
        CenaDeTeste(Obj("Main Camera", g => { g.transform.position = new Vector3(7, 5, 9); g.GetComponent<Camera>().fieldOfView = 42; }, typeof(Camera)) ,
            new ObjectSpec("sombra", typeof(SegueCameraExcetoNoY)),
            Obj("camRetrovisor", g => g.GetComponent<AcompanhaCamera>().objCamPraAcompanhar = GameObject.Find("Main Camera").transform, typeof(Camera), typeof(AcompanhaCamera)),
            Obj("seguidora", g => g.GetComponent<SmoothFollow2>().target = GameObject.Find("Main Camera").transform, typeof(SmoothFollow2)));
        // Two hundred frames let SmoothFollow2 settle within 0.01 of its spot: the camera plus (0,
        // 3, -3), which is (7, 8, 6).
        Frames(200);
        // The shadow copies x and z only, so y stays 0.
        Assert.Equal(new Vector3(7, 0, 9), GameObject.Find("sombra").transform.position);
        var retro = Ache<AcompanhaCamera>();
        Assert.Equal(new Vector3(7, 5, 9), retro.transform.position);
        Assert.Equal(42f, retro.GetComponent<Camera>().fieldOfView);
        Assert.True(Vector3.Distance(new Vector3(7, 8, 6), GameObject.Find("seguidora").transform.position) < 0.01f);
    }

    [Fact] // the mouse look
    public void MouseGiraAVisao()
    {
        CenaDeTeste(Cam(), new ObjectSpec("olhar", typeof(SimpleSmoothMouseLook)));
        var olhar = Ache<SimpleSmoothMouseLook>().transform;
        // With characterBody null, the yaw is read from this transform itself.
        olhar.GetComponent<SimpleSmoothMouseLook>().characterBody = null;   // no body: the look itself turns
        Host.SetAxis("Mouse X", 1);
        Frames(30);
        Host.SetAxis("Mouse X", 0);
        // A range is checked, not an exact angle: 30 frames of Mouse X at 1 must land between 10
        // and 180 degrees.
        Assert.InRange(olhar.eulerAngles.y, 10f, 180f);
    }

    [Fact]
    public void CameraInclinaQuandoOOnibusViraEVoltaNaReta()
    {
        CenaDeTeste(Cam(), new ObjectSpec("camInclina", typeof(BusgirarCameraQdVira)), new ObjectSpec("bus", typeof(EVP.VehicleStandardInputCyvevia)));
        var cam = Ache<BusgirarCameraQdVira>();
        CyveviaMobileControls.inputVolante = 1;   // the hub's steering, read by the bus's input
        Frames(10);
        float inclinada = Quaternion.Angle(Quaternion.identity, cam.transform.rotation);
        Assert.True(inclinada > 0.1f);
        CyveviaMobileControls.inputVolante = 0;
        Frames(200);
        // After 200 frames driving straight, the lean must drop under a tenth of the largest lean.
        Assert.True(Quaternion.Angle(Quaternion.identity, cam.transform.rotation) < inclinada / 10);
        CyveviaMobileControls.inputVolante = -1;   // held: the camera leans 30 degrees the other way and stays there
        Frames(400);
        Assert.True(Quaternion.Angle(Quaternion.Euler(0, 0, -30), cam.transform.rotation) < 1);
    }

    [Theory]
    [InlineData(true, 2)]
    [InlineData(false, 3)]
    public void EspelhoOtimizadoRenderizaDeTantosEmTantosQuadros(bool importante, int periodo)
    {
        // Optimized mirrors are on and virtual mirrors off, so only the update period decides when
        // the camera is on.
        CyveviaMobileControls.otimizarEspelhos = true;
        CyveviaMobileControls.mostrarEspelhosVirtuais = false;
        CenaDeTeste(Cam(), Obj("espelho", g => g.GetComponent<ativadorCamEspelho>().ehEspelhoImportante = importante, typeof(Camera), typeof(ativadorCamEspelho)));
        var cam = Ache<ativadorCamEspelho>().GetComponent<Camera>();
        // The first frame is skipped so counting starts after set-up. In 12 frames an important
        // mirror is on 6 times (every 2nd frame); any other is on 4 times (every 3rd).
        Frames(1);
        int ligada = 0;
        for (int i = 0; i < 12; i++) { Frames(1); if (cam.enabled) ligada++; }
        Assert.Equal(12 / periodo, ligada);
    }
}
