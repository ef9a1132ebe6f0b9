using System.Linq;
using UnityEngine;
using Xunit;

public class PontoTests : TrafegoTeste
{
    static Passageiros[] NoPonto(CYVEVIABusStop p) => p.GetComponentsInChildren<Passageiros>().Concat(
        p.posicoesEmPe.GetComponentsInChildren<Passageiros>()).Concat(p.posicoesSentados.GetComponentsInChildren<Passageiros>()).ToArray();

    [Fact]
    public void J14_PontoEnchePerdoDaCameraUmaVezSo()
    {
        CyveviaMobileControls.porcentagemPassageiros = 1f;
        Pessoas();
        var ponto = Ponto(V(0, 0, 10), 3, 2);
        Frames(150);
        var ps = NoPonto(ponto);
        Assert.Equal(5, ps.Length);
        Assert.Equal(2, ps.Count(p => p.GetComponent<PedsCYVEVIASegueWayPoint>().tahSentado));
        Assert.All(ps, p => Assert.Same(ponto, p.meuPonto));
        Assert.All(ps, p => Assert.Equal(p.transform.parent.position, p.transform.position));
        Frames(350);
        Assert.Equal(5, NoPonto(ponto).Length);
        Assert.Equal(5, Object.FindObjectsOfType<Passageiros>().Length);
    }

    [Fact]
    public void J14_PontoLongeDaCameraOuComPoucaGenteNaoEnche()
    {
        Pessoas();
        CyveviaMobileControls.porcentagemPassageiros = 0.1f;
        var poucos = Ponto(V(0, 0, 10), 3, 2);
        var longe = Ponto(V(0, 0, 300), 3, 2, p => p.qtdePedsEntrando = 90);
        Frames(150);
        Assert.Single(NoPonto(poucos).Where(p => !p.GetComponent<PedsCYVEVIASegueWayPoint>().tahSentado));
        Assert.Single(NoPonto(poucos).Where(p => p.GetComponent<PedsCYVEVIASegueWayPoint>().tahSentado));
        Assert.Empty(NoPonto(longe));
    }
}

public class PortasTests : TrafegoTeste
{
    [Fact]
    public void J16_PortaAbreEFechaAFolha()
    {
        var b = Onibus(V(0, 0, 0));
        Frames(2);
        b.portas.AbreFechaPortaDir1();
        Frames(250);
        Assert.True(b.porta.tahAberta);
        Assert.True(b.ctrl.R1open);
        Assert.InRange(Quaternion.Angle(b.folha.localRotation, Quaternion.Euler(-90, 90, 0)), 0f, 3f);
        Assert.False(b.ctrl.objluzParadaSolicitada.activeSelf);
        b.portas.AbreFechaPortaDir1();
        Frames(250);
        Assert.False(b.ctrl.R1open);
        Assert.InRange(Quaternion.Angle(b.folha.localRotation, Quaternion.Euler(-90, 0, 0)), 0f, 3f);
    }

    [Fact]
    public void J16_BotoesDasPortasEAnjoDaGuarda()
    {
        var b = Onibus(V(0, 0, 0));
        Frames(2);
        Host.PressButton(CyveviaInputConstants.strRightDoor1);
        Frames(2);
        Assert.True(b.porta.tahAberta);
        Host.PressButton(CyveviaInputConstants.strOpenCloseAllDoors);
        Frames(2);
        Assert.False(b.porta.tahAberta);
        b.ctrl.temAnjoDaGuarda = true;
        b.ctrl.speedkmh = 5;
        b.portas.AbreFechaPortaDir1();
        Assert.False(b.porta.tahAberta);
        b.ctrl.speedkmh = 1;
        b.portas.AbreFechaPortaDir1();
        Assert.True(b.porta.tahAberta);
    }
}
