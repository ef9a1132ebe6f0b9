using Cyvevia;
using UnityEngine;
using Xunit;

// the parts that the bus template and the built-in bus scenes hold (example/Player/Cenas.Hud.cs PecasDoOnibus)
public class PecasDoOnibusTests : OnibusTeste
{
    /// <summary>
    /// Two frames after the press so the bus has reacted before the assertions.
    /// </summary>
    static void Botao(string nome) { Host.PressButton(nome); Frames(2); }

    [Fact] // on a mod bus: the light quads that the loader put under the template's light parents are dark at rest; the blinker lights its own
    public void SetaDoOnibusModAcendeSeusQuads()
    {
        Inicia();
        EscreveModF1();
        EntraNoJogo();
        var s = Bus.GetComponent<SetupModsCyveviaBus>();
        Assert.All(new[] { s.parentSetaDireita, s.parentSetaEsquerda, s.parentFarolBaixo, s.parentFarolAlto, s.parentRe, s.parentFreio },
            p => Assert.False(p.gameObject.activeInHierarchy));
        // The first light quad under the right-blinker parent, taken while everything is still
        // dark.
        var quad = s.parentSetaDireita.GetChild(0).gameObject;
        Botao("Turn on Electric");
        Botao("Right Blinker");
        bool aceso = false;
        // The blinker goes on and off, so this polls up to 60 frames for one lit frame rather than
        // checking a single frame.
        for (int i = 0; i < 60 && !aceso; i++) { Frames(1); aceso = quad.activeInHierarchy; }
        Assert.True(aceso);
    }

    [Fact] // the driver's view of a mod bus is at its [posDriverHead]
    public void VisaoDoMotoristaNaCabecaDoOnibusMod()
    {
        Inicia();
        EscreveModF1("[posDriverHead]\nposX=-0.8\nposY=2.2\nposZ=4.5\n");
        EntraNoJogo();
        // The head position is in bus-local coordinates, hence TransformPoint. The tolerance is 1
        // mm.
        Assert.True(Vector3.Distance(Bus.transform.TransformPoint(-0.8f, 2.2f, 4.5f), Camera.main.transform.position) < 1e-3f);
    }

    [Fact] // on a built-in bus: Door 1 opens its leaves
    public void Porta1DoOnibusEmbutidoAbre()
    {
        Inicia();
        EntraNoJogo(bus: "pbc");
        var porta = Bus.GetComponent<CYVEVIACtrlPortasPeds>().PortasDireitas[0];
        Botao("Door 1");
        Assert.True(porta.tahAberta);
        // The rotation is taken right after the press. After 60 frames the leaf must have turned
        // between 20 and 180 degrees.
        var fechada = porta.objPortaFolha1[0].localRotation;
        Frames(60);
        Assert.InRange(Quaternion.Angle(fechada, porta.objPortaFolha1[0].localRotation), 20f, 180f);
    }

    [Fact] // the built-in bus's PC skins: Page Up puts its next built-in skin on the body
    public void PageUpTrocaASkinEmbutida()
    {
        Inicia();
        EntraNoJogo(bus: "pbc");
        Host.PressKey(KeyCode.PageUp);
        Frames(2);
        Assert.Equal("pbc", Bus.transform.Find("carroceria").GetComponent<MeshRenderer>().material.mainTexture.name);
    }

    [Fact] // on a built-in bus: the air-con display shows the target temperature
    public void DisplayDoArCondicionadoMostraATemperatura()
    {
        Inicia();
        EntraNoJogo(bus: "pbc");
        var matriz = Bus.transform.Find("dotMatrixArCondicionado").GetComponent<CyveviaDotMatrix>();
        CyveviaMobileControls.ehCameraInterna = true;
        Bus.arCondicionadoLigado = Bus.arCondicionadoTelaMostraAlvo = true;
        Bus.temperaturaAlvo = 20;
        Frames(2);
        Assert.True(matriz.objMatrixAr.activeSelf);
        Assert.Equal("20", matriz.scriptMatrixAr.GetController().CurrentText);
    }

    [Fact] // the VPP bus's left wheels turn the other way
    public void RodasEsquerdasDoVPPInvertidas()
    {
        Inicia();
        EscreveModF1();
        EntraNoJogo();
        Assert.True(Bus.GetComponent<SetupModsCyveviaBus>().clLeftWheel1.invertedRotation);
    }

    [Fact] // the driver sits in the bus
    public void MotoristaSentadoNoOnibus()
    {
        Inicia();
        EntraNoJogo(bus: "pbc");
        var motorista = Bus.transform.Find("motorista").GetChild(0).GetComponent<PedsCYVEVIASegueWayPoint>();
        Assert.True(motorista.tahSentado);
        // A seated driver has no Rigidbody.
        Assert.Null(motorista.GetComponent<Rigidbody>());
    }
}
