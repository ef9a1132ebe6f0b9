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
}
