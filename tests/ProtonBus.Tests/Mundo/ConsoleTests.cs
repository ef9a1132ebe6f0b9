/*
 * Drives the PC console and canvas through simulated keys. Pause opens the console, text is placed
 * in its input field, and Return runs it. The tests then check the camera's post-processing, field
 * of view, fog, the aero panel and screenshots. JogoPC builds the camera, hub and canvas with the
 * console child inactive. Comando opens the console only when the static consoleAtivo says it is
 * closed, and releases any held modifiers before the frame in which it closes.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;
using Xunit;

public class ConsoleTests : MundoTeste
{
    // the PC overlay of the game scene: the camera, the hub, the PC canvas and its console (hidden until Pause)
    void JogoPC()
    {
        // consoleAtivo is static, so it is reset here and each test starts with the console
        // closed.
        CyveviaCanvasPC.consoleAtivo = false;
        CenaDeTeste(Cam(typeof(MouseOrbitCSHARP), typeof(PostProcessVolume), typeof(PostProcessLayer)),
            Obj("hub", g => g.GetComponent<CyveviaMobileControls>().scriptMouseOrbit = Camera.main.GetComponent<MouseOrbitCSHARP>(), typeof(CyveviaMobileControls)),
            Obj("canvasPC", g => g.GetComponent<CyveviaCanvasPC>().objConsole = g.transform.GetChild(0).gameObject, typeof(CyveviaCanvasPC))
                .With(new ObjectSpec("console", typeof(InputField), typeof(CyveviaConsole)) { active = false }));
        Frames(2);
    }

    static CyveviaCanvasPC Pc => Ache<CyveviaCanvasPC>();

    /// <summary>
    /// Sends one console command. Modifier keys are held across Return and the two frames after it,
    /// then released, and one more frame lets the console close unless Shift kept it open.
    /// </summary>
    void Comando(string texto, params KeyCode[] segurando)
    {
        if (!CyveviaCanvasPC.consoleAtivo) { Host.PressKey(KeyCode.Pause); Frames(1); }
        Pc.objConsole.GetComponent<CyveviaConsole>().txtField.text = texto;
        foreach (var k in segurando) Host.HoldKey(k, true);
        Host.PressKey(KeyCode.Return);
        Frames(2);
        foreach (var k in segurando) Host.HoldKey(k, false);
        Frames(1);
    }

    [Fact]
    public void PauseAbreOConsoleEFogOnLigaANeblina()
    {
        JogoPC();
        // Fog is forced off first, so the assert proves "fog on" set it. The console closes one
        // frame after the command runs.
        RenderSettings.fog = false;
        Host.PressKey(KeyCode.Pause);
        Frames(2);
        Assert.True(CyveviaCanvasPC.consoleAtivo);
        Assert.True(Pc.objConsole.activeSelf);
        Pc.objConsole.GetComponent<CyveviaConsole>().txtField.text = "fog on";
        Host.PressKey(KeyCode.Return);
        Frames(2);
        Assert.True(RenderSettings.fog);
        Frames(1);
        Assert.False(Pc.objConsole.activeSelf);
        Assert.False(CyveviaCanvasPC.consoleAtivo);
    }

    [Fact] // the other commands; Shift keeps the console open, Escape closes it
    public void ComandosDoConsole()
    {
        JogoPC();
        var vol = Camera.main.GetComponent<PostProcessVolume>();
        // e1 loads profile "Cyvevia1" and enables both the volume and the layer. ev3 loads
        // "Vice_High". e0 disables both.
        Comando("e1");
        Assert.Equal("Cyvevia1", vol.profile.name);
        Assert.True(vol.enabled && Camera.main.GetComponent<PostProcessLayer>().enabled);
        Comando("ev3");
        Assert.Equal("Vice_High", vol.profile.name);
        Comando("e0");
        Assert.False(vol.enabled || Camera.main.GetComponent<PostProcessLayer>().enabled);
        // fov75 sets the field of view to 75 and also leaves the camera in camExternaGiro, which
        // is not an inside view.
        Comando("fov75");
        Assert.Equal(75f, Camera.main.fieldOfView);
        Assert.Equal(MouseOrbitCSHARP.ZipoCamera.camExternaGiro, MouseOrbitCSHARP.CYVEVIA_SelCamera);
        Assert.False(CyveviaMobileControls.ehCameraInterna);
        // With LeftShift held through the command, the console stays open after it runs.
        Comando("fog off", KeyCode.LeftShift);
        Assert.False(RenderSettings.fog);
        Assert.True(Pc.objConsole.activeSelf);
        var aero = Pc.objConsole.GetComponent<CyveviaConsole>().objCanvasAeroForce;
        bool aeroAntes = aero.activeSelf;
        // aerosurface flips objCanvasAeroForce from whatever state it had, and the console stays
        // open.
        Comando("aerosurface");
        Assert.NotEqual(aeroAntes, aero.activeSelf);
        Assert.True(Pc.objConsole.activeSelf);
        Host.PressKey(KeyCode.Escape);
        Frames(3);
        Assert.False(Pc.objConsole.activeSelf);
    }

    [Fact]
    public void AltMostraOPainelPC()
    {
        JogoPC();
        var painel = Pc.canvasPCGeral;
        // The panel is forced off, so holding LeftAlt must show it and releasing must hide it
        // again.
        painel.SetActive(false);
        Host.HoldKey(KeyCode.LeftAlt, true);
        Frames(2);
        Assert.True(painel.activeSelf);
        Host.HoldKey(KeyCode.LeftAlt, false);
        Frames(2);
        Assert.False(painel.activeSelf);

        Pc.clicouBotaoControleTecladoNumerico();
        Assert.Equal(CyveviaMobileControls.tdsControles.tecladoNumerico, CyveviaMobileControls.tipoControleEscolhido);
        Pc.clicouBotaoControleMouse();
        Assert.Equal(CyveviaMobileControls.tdsControles.mouse, CyveviaMobileControls.tipoControleEscolhido);

        // After 60 frames, exactly one PNG is expected in pastaScreenshots, named as eight digits,
        // a dash and six digits.
        Pc.ClicouScreenshot(false);
        Frames(60);
        var fotos = System.IO.Directory.GetFiles(ProtonPaths.pastaScreenshots, "*.png");
        Assert.Single(fotos);
        Assert.Matches(@"^\d{8}-\d{6}\.png$", System.IO.Path.GetFileName(fotos[0]));
    }
}
