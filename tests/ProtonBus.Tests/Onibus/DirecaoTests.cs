/*
 * Drives the mod bus through Host's simulated buttons, keys and held inputs. It checks
 * CYVEVIAControlesBus, the VPVehicleController's input and vehicle data, and the lights and audio
 * sources. Most tests enter with the bus off, so switching on the electrics usually comes first,
 * and several tests check that a control does nothing before that. Vehicle data is read and
 * written in integers of 1000 per unit, so full throttle reads 10000 and a speed of 10000 reads
 * back as 10.
 */
using System.Linq;
using Cyvevia;
using UnityEngine;
using VehiclePhysics;
using Xunit;

// the driving jobs, on the test's mod bus in the game scene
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

    /// <summary>
    /// Waits two frames after the press so the controller has handled it before the asserts.
    /// </summary>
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
        // Runs for two blink intervals counted in frames; for example, a 0.5 s interval at 0.02 s
        // frames gives 50. Each light-on, light-off and sound start is counted from the state just
        // after the press.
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
        // Speed 1000 is 1 in vehicle units; once the bus is moving, Door 1 must no longer open.
        bus.GetComponent<VPVehicleController>().data.Set(Channel.Vehicle, VehicleData.Speed, 1000);
        Botao("Door 1");
        Assert.False(porta.tahAberta);
    }

    [Fact]
    public void MarchasAutomaticasEReComLuzESom()
    {
        NoJogo();
        // Without electrics the reverse press is ignored and NDR stays 0. After switching on, NDR
        // and the AutomaticGear input both use 2 for reverse, 1 for drive and 0 for neutral.
        Botao("Automatic Reverse");
        Assert.Equal(0, bus.NDR);
        Botao("Turn on Electric");
        Botao("Automatic Reverse");
        Assert.Equal(2, bus.GetComponent<VPVehicleController>().data.Get(Channel.Input, InputData.AutomaticGear));
        Assert.Equal(2, bus.NDR);
        Frames(30);
        Assert.True(bus.luzDeReAtivada);
        Assert.True(bus.ASsomDeRe.isPlaying);
        Botao("Automatic Drive");
        Assert.Equal(1, bus.NDR);
        Botao("Automatic Neutral");
        Assert.Equal(0, bus.NDR);
    }

    [Fact]
    public void FreioDeMaoAlternaComSons()
    {
        NoJogo();
        // The handbrake's start state is not fixed, so the test toggles from whatever it is and
        // expects the matching on or off sound.
        bool antes = bus.freioDeMaoAtivado;
        Botao("Handbrake");
        Assert.Equal(!antes, bus.freioDeMaoAtivado);
        Assert.True((antes ? bus.ASsomFreioDeMaoDesLigando : bus.ASsomFreioDeMaoLigando).isPlaying);
        Botao("Handbrake");
        Assert.Equal(antes, bus.freioDeMaoAtivado);
        Assert.True((antes ? bus.ASsomFreioDeMaoLigando : bus.ASsomFreioDeMaoDesLigando).isPlaying);
    }

    [Fact]
    public void MotorLigaPeloBotaoEDesligaComAEletrica()
    {
        NoJogo();
        Botao("Turn on Electric");
        var liga = Ache<BotaoLigaMotor>();
        // The start button is held for three frames before release, and only then is the engine
        // expected on. Switching the electrics off afterwards must also stop the engine.
        liga.PressEvent(null);
        Frames(3);
        liga.ReleaseEvent(null);
        Frames(1);
        Assert.True(bus.motorLigado);
        Assert.True(bus.ASsomLigandoMotor.isPlaying);
        Botao("Turn on Electric");
        Frames(2);
        Assert.False(bus.onibusLigado);
        Assert.False(bus.motorLigado);
        Assert.True(bus.ASsomDesligandoMotor.isPlaying);
    }

    [Fact]
    public void CamadasDoSomDoMotorSeguemRpmPedalERetarder()
    {
        // Starts with the bus on; the 120 frames give the engine time to be running before the
        // sound checks.
        NoJogo(iniciarLigado: true);
        Frames(120);
        Assert.True(bus.motorLigado);
        var vp = bus.GetComponent<VPVehicleController>();
        var camadas = bus.GetComponentsInChildren<CyveviaSomMotor>().ToDictionary(c => c.name, c => c.GetComponent<AudioSource>());
        // The mod's layers named sound1, sound2 and sound3 are treated as the idle, retarder and
        // pedal layers.
        var (marchaLenta, retarder, pedal) = (camadas["sound1"], camadas["sound2"], camadas["sound3"]);
        // At 2500 rpm, the SomMotorManager limit checked in the loading tests, the idle layer is
        // expected at full volume and pitch 1.5. At half that, 1250 rpm, it is expected at volume
        // 0.6 and pitch 1.
        vp.data.Set(Channel.Vehicle, VehicleData.EngineRpm, 2500 * 1000);
        Frames(2);
        Assert.True(marchaLenta.isPlaying);
        Assert.Equal((1f, 1.5f), (marchaLenta.volume, marchaLenta.pitch));
        vp.data.Set(Channel.Vehicle, VehicleData.EngineRpm, 1250 * 1000);
        Frames(2);
        Assert.Equal((0.6f, 1f), (marchaLenta.volume, marchaLenta.pitch));
        Assert.Equal(0f, pedal.volume);
        Host.HoldButton("Throttle", true);
        Frames(3);
        Assert.Equal(0.8f, pedal.volume, 3);
        Host.HoldButton("Throttle", false);
        Botao("Retarder Up");
        // After one Retarder Up, vehicle data slot 14 is set to half the retarder's peak torque in
        // the 1000 scale. The retarder layer is then expected at volume 0.5.
        vp.data.Set(Channel.Vehicle, 14, (int)(vp.retarder.peakTorque / 2 * 1000));
        Frames(2);
        Assert.Equal(0.5f, retarder.volume, 3);
        Botao("Turn on Electric");
        Frames(3);
        Assert.False(marchaLenta.isPlaying);
    }

    [Fact]
    public void AceleradorFreioEVolanteChegamAoVeiculo()
    {
        NoJogo();
        var vp = bus.GetComponent<VPVehicleController>();
        Host.HoldButton("Throttle", true);
        Host.HoldButton("Right Turn", true);
        Frames(10);
        // Ten frames of held Throttle and Right Turn must give full throttle and a positive steer,
        // both in the vehicle data and on the controller.
        Assert.Equal(10000, vp.data.Get(Channel.Input, InputData.Throttle));
        Assert.Equal(1f, bus.busAcelerador);
        Assert.True(vp.data.Get(Channel.Input, InputData.Steer) > 0);
        Assert.True(bus.busSteer > 0);
        Host.HoldButton("Throttle", false);
        Host.HoldButton("Right Turn", false);
        Host.HoldButton("Brake", true);
        Frames(2);
        // Releasing throttle while holding Brake must give zero throttle and full brake within two
        // frames.
        Assert.Equal((0, 10000), (vp.data.Get(Channel.Input, InputData.Throttle), vp.data.Get(Channel.Input, InputData.Brake)));
        Assert.Equal(1f, bus.busFreio);
    }

    [Fact]
    public void BuzinaTocaEnquantoSegura()
    {
        NoJogo();
        Host.HoldButton("Horn", true);
        Frames(3);
        Assert.True(bus.ASsomBuzina.isPlaying);
        Host.HoldButton("Horn", false);
        Frames(3);
        Assert.False(bus.ASsomBuzina.isPlaying);
    }

    [Fact]
    public void MarchaManualComAlavancaEEmbreagem()
    {
        Inicia();
        // The manual gearbox pref is set after a first Inicia, and NoJogo calls Inicia again; the
        // test relies on the pref surviving that second call.
        CyveviaPrefs.SetInt("usarCambioManual", 1);
        NoJogo();
        var vp = bus.GetComponent<VPVehicleController>();
        Assert.True(bus.ehCambioManual);
        Assert.Equal(Gearbox.Type.Manual, vp.gearbox.type);
        CyveviaMobileControls.instance.TocaMarchaManual2();
        Frames(2);
        Assert.Equal(2, bus.busMarchaManual);
        // Gear 2 enables the second lever part and disables the first. Reverse then sets -1 and
        // disables the second part.
        Assert.Equal((false, true), (bus.cambioAGB1[0].enabled, bus.cambioAGB2[0].enabled));
        CyveviaMobileControls.instance.TocaMarchaManualR();
        Frames(2);
        Assert.Equal(-1, bus.busMarchaManual);
        Assert.False(bus.cambioAGB2[0].enabled);
        Host.HoldButton("Clutch", true);
        Frames(2);
        Assert.Equal(10000, vp.data.Get(Channel.Input, InputData.Clutch));
    }

    [Fact]
    public void PiscaAlertaPiscaAsDuasSetas()
    {
        NoJogo();
        Botao("Turn on Electric");
        Botao("Emergency Lights");
        Assert.True(bus.piscaAlertaAtivado);
        bool direita = false, esquerda = false;
        for (int i = 0; i < 30; i++)
        {
            Frames(1);
            // Both lights blink, so each is OR-ed over 30 frames to catch it lit at least once.
            direita |= bus.objluzSetaDireita.activeSelf;
            esquerda |= bus.objluzSetaEsquerda.activeSelf;
        }
        Assert.True(direita && esquerda);
    }

    [Fact]
    public void FarolELuzInternaApagamAoDesligarAEletrica()
    {
        NoJogo();
        Botao("Low Beam");
        // The low beam stays off until the electrics are on.
        Assert.False(bus.farolBaixoAceso);
        Botao("Turn on Electric");
        Botao("Low Beam");
        Botao("High Beam");
        Botao("Internal Lights 1");
        Assert.True(bus.farolBaixoAceso && bus.farolAltoAceso && bus.luzInterna1Ativada);
        Assert.True(bus.objluzFarolBaixo.activeSelf && bus.objluzFarolAlto.activeSelf);
        // Which interior light object is used depends on usarLuzLeveNoBusao, so the test checks
        // the one in use.
        GameObject interna = CyveviaMobileControls.usarLuzLeveNoBusao() ? bus.objLuzInternaUnicaMobile : bus.objluzInterna1;
        Assert.True(interna.activeSelf);
        Botao("Turn on Electric");
        Assert.False(bus.objluzFarolBaixo.activeSelf || bus.objluzFarolAlto.activeSelf || interna.activeSelf);
    }

    [Fact]
    public void LimpadoresLigam()
    {
        NoJogo();
        Botao("Turn on Electric");
        Botao("Wipers");
        Assert.True(bus.limpadoresAtivados);
        // The start sound is checked one frame later. The end sound must then be playing in at
        // least one of the next 50 frames.
        Frames(1);
        Assert.True(bus.ASsomWiper1Start.isPlaying);
        int fim = 0;
        for (int i = 0; i < 50; i++) { Frames(1); if (bus.ASsomWiper1End.isPlaying) fim++; }
        Assert.True(fim > 0);
    }

    [Fact]
    public void PilotoAutomaticoELimitadorNaVelocidadeAtual()
    {
        NoJogo();
        var vp = bus.GetComponent<VPVehicleController>();
        // Speed 10000 is 10 in vehicle units, so the cruise speed and the later limit both come
        // out as 10. Turning on the limiter turns cruise control off.
        vp.data.Set(Channel.Vehicle, VehicleData.Speed, 10000);
        Frames(1);
        Botao("Cruise Control");
        Assert.True(vp.speedControl.cruiseControl);
        Assert.Equal(10f, vp.speedControl.cruiseSpeed);
        Botao("Speed Limiter");
        Assert.False(vp.speedControl.cruiseControl);
        Assert.True(vp.speedControl.speedLimiter);
        Assert.Equal(10f, vp.speedControl.speedLimit);
    }

    [Fact]
    public void RetarderSobeAteOsNiveisDoModSoParaColaboradorOuModoComMaisAnuncios()
    {
        NoJogo();
        var vp = bus.GetComponent<VPVehicleController>();
        // Four presses stop at 3, the retarder level count of the mod seen in the loading test.
        for (int i = 0; i < 4; i++) Botao("Retarder Up");
        Assert.Equal(3, vp.data.Get(Channel.Input, InputData.Retarder));
        Botao("Retarder Down");
        Assert.Equal(2, vp.data.Get(Channel.Input, InputData.Retarder));
        // After deleting the KEY_USUARIO_OP3_EAFULL key and setting usuarioL3GP and
        // modoFreeComMaisAnuncios to false, Retarder Up must leave the level at 2.
        PrefCrypt.DeleteKey(ProtonConstantes.KEY_USUARIO_OP3_EAFULL);
        ProtonConstantes.usuarioL3GP = false;
        CyveviaPrefs.SetBool("modoFreeComMaisAnuncios", false);
        Botao("Retarder Up");
        Assert.Equal(2, vp.data.Get(Channel.Input, InputData.Retarder));
    }

    [Fact]
    public void ParadaSolicitadaTocaUmaVezEApagaComAPortaDeSaida()
    {
        NoJogo();
        bus.LigaParadaSolicitada(true);
        Assert.True(bus.ASsomCampainha.isPlaying);
        Assert.True(bus.objluzParadaSolicitada.activeSelf);
        Assert.True(bus.objluzParadaSolicitada.GetComponentsInChildren<MeshRenderer>().Length == 2);
        Frames(10);
        // A second request 10 frames later must not ring the bell again, and opening Door 1 turns
        // the light off.
        bus.LigaParadaSolicitada(true);
        Assert.False(bus.ASsomCampainha.isPlaying);
        Botao("Door 1");
        Assert.False(bus.objluzParadaSolicitada.activeSelf);
    }

    [Fact]
    public void ArCondicionadoLigaEAjustaTemperatura()
    {
        NoJogo();
        Assert.True(bus.temArCondicionado);
        Botao("Turn on Electric");
        Host.HoldButton("Air Conditioning", true);
        // Pressing Alpha1 while Air Conditioning is held turns it on; Alpha6 then raises the
        // target temperature by one.
        Host.PressKey(KeyCode.Alpha1);
        Frames(2);
        Assert.True(bus.arCondicionadoLigado);
        int alvo = bus.temperaturaAlvo;
        Host.PressKey(KeyCode.Alpha6);
        Frames(2);
        Assert.Equal(alvo + 1, bus.temperaturaAlvo);
    }

    [Fact]
    public void JanelasAbertasFicamSalvasParaAProximaVez()
    {
        NoJogo();
        bool antes = bus.janelasAWBKabertas;
        Botao("Open Windows");
        Assert.Equal(!antes, bus.janelasAWBKabertas);
        // BotaoHome returns to the menu. Re-entering reads Bus afresh, and its windows must keep
        // the toggled state.
        CyveviaMobileControls.instance.BotaoHome();
        Frames(2);
        Assert.Equal("menu", Cena);
        EntraNoJogo();
        Assert.Equal(!antes, Bus.janelasAWBKabertas);
    }

    [Fact]
    public void AnimacaoCustomTrocaAsPecas()
    {
        NoJogo();
        Assert.True(bus.temCustomAnim001);
        var (liga, desliga) = (bus.anim001.onObjects.Single(), bus.anim001.offObjects.Single());
        Assert.Equal((false, true), (liga.activeSelf, desliga.activeSelf));
        // FazAnimacoesCustomAnim(1) swaps which of anim001's two objects is active.
        bus.FazAnimacoesCustomAnim(1);
        Assert.Equal((true, false), (liga.activeSelf, desliga.activeSelf));
    }

    [Fact]
    public void TravaDoDiferencialEVoltaAoDoMod()
    {
        NoJogo();
        var vp = bus.GetComponent<VPVehicleController>();
        Assert.Equal(Differential.Type.Open, vp.differential.type);
        // Each click toggles the differential between Locked and the mod's Open type.
        bus.ClicouTravaDiferencial();
        Assert.Equal(Differential.Type.Locked, vp.differential.type);
        bus.ClicouTravaDiferencial();
        Assert.Equal(Differential.Type.Open, vp.differential.type);
    }
}
