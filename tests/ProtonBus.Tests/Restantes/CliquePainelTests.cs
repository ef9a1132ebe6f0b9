using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// a cab button clicked with the mouse (Ctrl held): the click's ray meets the button's collider on layer 13
public class CliquePainelTests : OnibusTeste
{
    [Fact]
    public void CliqueNoBotaoDoArCondicionadoLigaOAr()
    {
        Inicia();
        EscreveModF1();
        // The part names in the model make a cab button, which is placed on layer 13.
        Escreve3ds(Path.Combine(Buses, "t/b.3ds"), "_steering_wheel_", "_rdoor_1x1_", "x_skin001_", "_airconditioner_button1_");
        // The bus starts switched off, so the test turns the electrics on by hand.
        CyveviaPrefs.SetInt("iniciarLigado", 0);
        EntraNoJogo();
        var bus = Bus;
        Host.PressButton("Turn on Electric");
        Frames(2);
        var botao = bus.GetComponentsInChildren<Transform>().First(t => t.name.Contains("_airconditioner_button1_"));
        Assert.Equal(13, botao.gameObject.layer);

        var cam = Camera.main;   // the driver's view: the camera a little behind the button, looking at it
        cam.transform.position = botao.position + new Vector3(0, 0.5f, -1.5f);
        cam.transform.LookAt(botao);
        Frames(1);
        Vector3 v = cam.WorldToViewportPoint(botao.position);
        // Viewport coordinates times the screen size give the pixel the mouse must sit on.
        Vector3 mouse = new Vector3(v.x * Screen.width, v.y * Screen.height, 0);
        // Press and release come in separate frames, as a real click would.
        Host.SetMouse(mouse, 0, true);
        Frames(1);
        Host.SetMouse(mouse, 0, false);
        Frames(1);
        Assert.False(bus.arCondicionadoLigado);   // without Ctrl the mouse does not press cab buttons

        Host.HoldKey(KeyCode.LeftControl, true);
        Frames(1);
        Host.SetMouse(mouse, 0, true);
        Frames(1);
        Host.SetMouse(mouse, 0, false);
        Frames(1);
        Assert.True(bus.arCondicionadoLigado);
    }
}
