/*
 * Tests for the bus signs, both the current TrocaItinerario and the older TrocaItinerarioOld, plus
 * the air conditioning dot matrix and the scrolling sign. Letreiro() builds a bus whose own
 * MeshRenderer is its only sign mesh, and every test texture is square, so the width read by Lado
 * tells which image is on the sign. AteOSegundo moves the game clock to a target time.
 */
using System.IO;
using Leguar.DotMatrix;
using UnityEngine;
using Xunit;

public class LetreirosTests : MundoTeste
{
    static ObjectSpec Letreiro() =>
        Obj("busao", g => g.GetComponent<TrocaItinerario>().meshsLetreiros = new Renderer[] { g.GetComponent<MeshRenderer>() }, typeof(MeshRenderer), typeof(TrocaItinerario));

    /// <summary>
    /// Assumes 0.02 s per frame; from time 0, reaching 2.4 s takes ceil(2.4 / 0.02) = 120 frames.
    /// </summary>
    static void AteOSegundo(float t) => Frames(Mathf.CeilToInt((t - Time.time) / 0.02f));
    static int Lado(Renderer r) => r.material.mainTexture.width;

    [Fact]
    public void LetreiroPersonalizadoAlternaAsTresFases()
    {
        Comeca();
        string dest = Path.Combine(Application.persistentDataPath, "dest", "0");
        Directory.CreateDirectory(dest);
        // Writes 1.png, 2.png and 3.png with sides 1, 2 and 3, one per sign phase.
        for (int i = 1; i <= 3; i++) File.WriteAllBytes(Path.Combine(dest, i + ".png"), new Texture2D(i, i).EncodeToPNG());
        // The presence of intercity.txt is what makes the sign count as a road sign, as the assert
        // below checks.
        File.WriteAllText(Path.Combine(dest, "intercity.txt"), "");
        // Sign index 0 matches the "0" folder the images were written to.
        CyveviaPrefs.SetInt("letreiro", 0);
        CyveviaMobileControls.ehCameraInterna = false;
        CenaDeTeste(Cam(), Letreiro());
        var sign = Ache<TrocaItinerario>();
        sign.TrocaItinerarioAutomatico();
        Assert.True(CyveviaMobileControls.ehLetreiroRodoviario);
        var r = sign.GetComponent<MeshRenderer>();
        // The phases change at about 2.33 s steps: phase 2 at 2.4 s, phase 3 at 4.7 s, back to
        // phase 1 at 7.0 s.
        AteOSegundo(2.4f);
        Assert.Equal(2, Lado(r));
        AteOSegundo(4.7f);
        Assert.Equal(3, Lado(r));
        AteOSegundo(7.0f);
        Assert.Equal(1, Lado(r));
        sign.LigaDesligaLetreiros(false);
        Assert.False(r.enabled);
    }

    [Fact] // the map's own sign, from Resources
    public void LetreiroEmbutidoDoMapaVemDosResources()
    {
        Comeca();
        // Index −1 selects the map's built-in sign, looked up as imgsLetreiros/map/entry
        // point/phase in Resources.
        CyveviaPrefs.SetInt("letreiro", -1);
        CyveviaPrefs.SetString("mapa", "Uipe");
        CyveviaPrefs.SetString("entrypoint", "L5");
        var t2 = new Texture2D(4, 4);
        Host.RegisterResource("imgsLetreiros/Uipe/L5/2", t2);
        CenaDeTeste(Cam(), Letreiro());
        var sign = Ache<TrocaItinerario>();
        sign.TrocaItinerarioAutomatico();
        Assert.Same(t2, sign.letreiroDigitalFase2);
    }

    [Fact]
    public void MatrizDoArMostraTemperaturaAlvoEVentilador()
    {
        CyveviaMobileControls.ehCameraInterna = true;
        CenaDeTeste(Cam(), new ObjectSpec("matrizAr", typeof(CyveviaDotMatrix)));
        var m = Ache<CyveviaDotMatrix>();
        var bus = m.scriptCtrlsBus;
        var tela = m.scriptMatrixAr.GetController();
        bus.arCondicionadoLigado = true;
        bus.temperaturaInterna = 23.6f;
        Frames(2);
        // 23.6 is shown as "23", so the temperature is truncated, not rounded.
        Assert.Equal("23", tela.CurrentText);
        bus.arCondicionadoTelaMostraAlvo = true;
        bus.temperaturaAlvo = 20;
        Frames(1);
        Assert.Equal("20", tela.CurrentText);
        bus.arCondicionadoTelaMostraAlvo = false;
        bus.arCondicionadoTelaMostraVelocidade = true;
        bus.arCondicionadoNivelVentilador = 1;
        Frames(1);
        // Fan speed is shown with a "u" prefix before the level.
        Assert.Equal("u1", tela.CurrentText);
        bus.arCondicionadoNivelVentilador = 2;
        Frames(1);
        Assert.Equal("u2", tela.CurrentText);
        bus.arCondicionadoLigado = false;
        Frames(1);
        Assert.False(m.objMatrixAr.activeSelf);
    }

    [Fact]
    public void LetreiroRolanteAndaATextura()
    {
        CenaDeTeste(Cam(), new ObjectSpec("rolante", typeof(MeshRenderer), typeof(LetreiroRolante1)));
        Frames(50);
        var r = Ache<LetreiroRolante1>().GetComponent<MeshRenderer>();
        // After 50 frames the texture offset has moved 0.05 along x, checked to two decimals.
        Assert.Equal(0.05f, r.materials[0].GetTextureOffset("_MainTex").x, 2);
    }

    [Fact]
    public void LetreiroAntigoTrocaDestinoComHomeEEnd()
    {
        // Builds square textures whose side equals each given number, so width identifies them.
        Texture[] Tex(params int[] lados) => System.Array.ConvertAll(lados, n => (Texture)new Texture2D(n, n));
        var destinos = new[] { new TrocaItinerarioOld.DestinoLetreiro { texturasLetreiro = Tex(1, 2, 3) }, new TrocaItinerarioOld.DestinoLetreiro { texturasLetreiro = Tex(4, 5) } };
        CenaDeTeste(Cam(), Obj("busao", g => { var t = g.GetComponent<TrocaItinerarioOld>(); t.destinosLetreiro = destinos; t.meshsLetreiros = new Renderer[] { g.GetComponent<MeshRenderer>() }; },
            typeof(MeshRenderer), typeof(TrocaItinerarioOld)));
        var r = Ache<TrocaItinerarioOld>().GetComponent<MeshRenderer>();
        AteOSegundo(2.4f);
        Assert.Equal(2, Lado(r));
        // Home moves to the next destination, whose textures have sides 4 and 5.
        Host.PressKey(KeyCode.Home);
        Frames(1);
        AteOSegundo(4.7f);
        Assert.Equal(4, Lado(r));    // floor(4.7/2.33) % 2 = 0
        AteOSegundo(7.0f);
        Assert.Equal(5, Lado(r));
        // End steps back to the previous destination, the one with three textures.
        Host.PressKey(KeyCode.End);
        Frames(1);
        AteOSegundo(9.4f);
        Assert.Equal(2, Lado(r));    // the first destination again: floor(9.4/2.33) % 3 = 1
    }
}
