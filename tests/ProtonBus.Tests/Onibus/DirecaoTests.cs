using System.Linq;
using Cyvevia;
using UnityEngine;
using VehiclePhysics;
using Xunit;

// the driving jobs, on the mod bus of the F1 scenario in the game scene
public class DirecaoTests : OnibusTeste
{
    CYVEVIAControlesBus bus;

    // the options "start with the bus on" off, unless asked
    void NoJogo(bool iniciarLigado = false)
    {
        Inicia();
        EscreveModF1();
        CyveviaPrefs.SetInt("iniciarLigado", iniciarLigado ? 1 : 0);
        EntraNoJogo();
        bus = Bus;
    }

    static void Botao(string nome) { Host.PressButton(nome); Frames(2); }

    [Fact]
    public void EletricaLigaESetaPiscaComTique()
    {
        NoJogo();
        Botao("Right Blinker");
        Assert.False(bus.setaDireitaAtivada);
        Botao("Turn on Electric");
        Assert.True(bus.onibusLigado);
        Assert.True(bus.ASsomLigandoEletrica.isPlaying);
        Botao("Right Blinker");
        Assert.True(bus.setaDireitaAtivada);
        int acendeu = 0, apagou = 0, tiques = 0;
        bool luz = bus.objluzSetaDireita.activeSelf, som = bus.ASsomDasSetas.isPlaying;
        for (int i = Mathf.RoundToInt(2 * bus.intervaloDasSetas / Time.deltaTime); i > 0; i--)
        {
            Frames(1);
            if (bus.objluzSetaDireita.activeSelf != luz) { luz = !luz; if (luz) acendeu++; else apagou++; }
            if (bus.ASsomDasSetas.isPlaying != som) { som = !som; if (som) tiques++; }
        }
        Assert.Equal((1, 1, 1), (acendeu, apagou, tiques));
    }

    [Fact]
    public void PortaAbreParadaETravaEmMovimento()
    {
        NoJogo();
        var porta = bus.GetComponent<CYVEVIACtrlPortasPeds>().PortasDireitas[0];
        Botao("Door 1");
        Assert.True(porta.tahAberta);
        Assert.True(bus.ASsomPorta1Abre.isPlaying);
        Frames(60);
        Assert.InRange(porta.objPortaFolha1[0].localEulerAngles.y, 45f, 90f);
        Botao("Door 1");
        Assert.False(porta.tahAberta);
        bus.GetComponent<VPVehicleController>().data.Set(Channel.Vehicle, VehicleData.Speed, 1000);
        Botao("Door 1");
        Assert.False(porta.tahAberta);
    }

    [Fact]
    public void MarchaReAcendeLuzESom()
    {
        NoJogo();
        Botao("Automatic Reverse");
        Assert.Equal(0, bus.NDR);
        Botao("Turn on Electric");
        Botao("Automatic Reverse");
        Assert.Equal(2, bus.GetComponent<VPVehicleController>().data.Get(Channel.Input, InputData.AutomaticGear));
        Assert.Equal(2, bus.NDR);
        Frames(30);
        Assert.True(bus.luzDeReAtivada);
        Assert.True(bus.ASsomDeRe.isPlaying);
    }

    [Fact]
    public void FreioDeMaoAlternaComSons()
    {
        NoJogo();
        bool antes = bus.freioDeMaoAtivado;
        Botao("Handbrake");
        Assert.Equal(!antes, bus.freioDeMaoAtivado);
        Assert.True((antes ? bus.ASsomFreioDeMaoDesLigando : bus.ASsomFreioDeMaoLigando).isPlaying);
        Botao("Handbrake");
        Assert.Equal(antes, bus.freioDeMaoAtivado);
        Assert.True((antes ? bus.ASsomFreioDeMaoLigando : bus.ASsomFreioDeMaoDesLigando).isPlaying);
    }
}
