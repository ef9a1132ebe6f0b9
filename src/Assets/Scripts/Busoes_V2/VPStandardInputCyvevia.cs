/*
 * Every frame, this copies the game's static control values, handbrake and ignition key into VPP's
 * Input channel as scaled integers. When game input is allowed, Input Manager gear buttons then
 * choose a gear through TrocaMarcha. Gear and retarder changes write the same channel and play the
 * bus's sounds through the CYVEVIAControlesBus on the same object. Without the VPP controller
 * nothing is written. Without the bus component, handbrake, the electrics-off key and sounds are
 * skipped.
 */
using UnityEngine;
using VehiclePhysics;

// Entrada do VPP da Cyvevia: passa os controles do jogo (CyveviaMobileControls, freio de mao, chave) pro VPP
// e faz as trocas de marcha e de nivel do retarder, com os sons do onibus
public class VPStandardInputCyvevia : VPStandardInput
{
    VPVehicleController veiculo;
    Cyvevia.CYVEVIAControlesBus controles;

    void Awake()
    {
        veiculo = GetComponent<VPVehicleController>();
        controles = GetComponent<Cyvevia.CYVEVIAControlesBus>();
    }

    void Update()
    {
        if (veiculo == null) return;
        SetaEntrada(InputData.Steer, CyveviaMobileControls.inputVolante);
        SetaEntrada(InputData.Throttle, CyveviaMobileControls.inputAcelerador);
        SetaEntrada(InputData.Brake, CyveviaMobileControls.inputFreio);
        SetaEntrada(InputData.Clutch, CyveviaMobileControls.inputEmbreagem);
        if (controles != null) SetaEntrada(InputData.Handbrake, controles.freioDeMaoAtivado ? 1f : 0f);

        // chave: eletrica desligada desliga o motor; os botoes de ligar/desligar motor giram a chave
        int chave = 0;
        // Priority: electrics off forces -1 whatever is pressed, then start buttons give 1, then
        // stop buttons -1. Otherwise 0 is written, so the key returns to rest each frame a button
        // is released.
        if (controles != null && !controles.onibusLigado) chave = -1;
        else if (BotaoLigaMotor.botaoLigaMotorTahApertado || Input.GetButton(CyveviaInputConstants.strTurnOnEngine)) chave = 1;
        else if (BotaoDesligaMotor.botaoDesligaMotorTahApertado || Input.GetButton(CyveviaInputConstants.strTurnOffEngine)) chave = -1;
        veiculo.data.Set(Channel.Input, InputData.Key, chave);

        // botoes do cambio manual (Input Manager), como os outros botoes do onibus
        if (!CyveviaMobileControls.allowGameInput) return;
        // The gear is read before any change this frame and is used for up and down shifts.
        int marcha = veiculo.data.Get(Channel.Input, InputData.ManualGear);
        bool manual = veiculo.gearbox.type == Gearbox.Type.Manual;
        // Gears change on button release, and only the first matching button in the chain acts in
        // a frame.
        if (Input.GetButtonUp(CyveviaInputConstants.strManualGear1)) TocaMarcha1();
        else if (Input.GetButtonUp(CyveviaInputConstants.strManualGear2)) TocaMarcha2();
        else if (Input.GetButtonUp(CyveviaInputConstants.strManualGear3)) TocaMarcha3();
        else if (Input.GetButtonUp(CyveviaInputConstants.strManualGear4)) TocaMarcha4();
        else if (Input.GetButtonUp(CyveviaInputConstants.strManualGear5)) TocaMarcha5();
        else if (Input.GetButtonUp(CyveviaInputConstants.strManualGear6)) TocaMarcha6();
        else if (Input.GetButtonUp(CyveviaInputConstants.strManualNeutral)) TocaMarchaN(true);
        else if (Input.GetButtonUp(CyveviaInputConstants.strManualReverse)) TocaMarchaR();
        else if (Input.GetButtonUp(CyveviaInputConstants.strManualGearUp) && manual && marcha < veiculo.gearbox.forwardGearRatios.Length) TrocaMarcha(marcha + 1, 4, true);
        else if (Input.GetButtonUp(CyveviaInputConstants.strManualGearDown) && manual && marcha > -1) TrocaMarcha(marcha - 1, 4, true);
    }

    void SetaEntrada(int qual, float valor)
    {
        // Axes become integers scaled by 10000, so 0.5 gives 5000 and -1 gives -10000.
        veiculo.data.Set(Channel.Input, qual, Mathf.RoundToInt(valor * 10000f));
    }

    // manual: -1 R, 0 N, 1..6; automatico: 2 R, 3 N, 4 D
    void TrocaMarcha(int marchaManual, int marchaAutomatica, bool tocarSom)
    {
        if (veiculo == null) return;
        // Only the item matching the gearbox type is written; the other argument is ignored.
        if (veiculo.gearbox.type == Gearbox.Type.Manual)
            veiculo.data.Set(Channel.Input, InputData.ManualGear, marchaManual);
        else
            veiculo.data.Set(Channel.Input, InputData.AutomaticGear, marchaAutomatica);
        // The sound plays whenever asked, even if the gear was already selected.
        if (tocarSom && controles != null) controles.TocaSomDeMarchaAuto();
    }

    /// <summary>
    /// Every forward gear passes 4 as the automatic gear, so on an automatic gearbox each of these
    /// selects D.
    /// </summary>
    public void TocaMarcha1() { TrocaMarcha(1, 4, true); }
    public void TocaMarcha2() { TrocaMarcha(2, 4, true); }
    public void TocaMarcha3() { TrocaMarcha(3, 4, true); }
    public void TocaMarcha4() { TrocaMarcha(4, 4, true); }
    public void TocaMarcha5() { TrocaMarcha(5, 4, true); }
    public void TocaMarcha6() { TrocaMarcha(6, 4, true); }
    public void TocaMarchaN(bool tocarSom) { TrocaMarcha(0, 3, tocarSom); }
    public void TocaMarchaR() { TrocaMarcha(-1, 2, true); }

    void TrocaRetarder(int passo)
    {
        if (veiculo == null) return;
        // The level is clamped to 0..levels. With 3 levels, stepping up from 3 stays at 3.
        int nivel = Mathf.Clamp(veiculo.data.Get(Channel.Input, InputData.Retarder) + passo, 0, veiculo.retarder.levels);
        veiculo.data.Set(Channel.Input, InputData.Retarder, nivel);
        if (controles == null) return;
        // Up plays the switch-on sound and down the switch-off sound, even when the clamp left the
        // level unchanged.
        AudioSource som = passo > 0 ? controles.ASsomLigaBotaoGenerico : controles.ASsomDesligaBotaoGenerico;
        if (som != null) som.Play();
    }

    public void TocaRetarderUp() { TrocaRetarder(1); }
    public void TocaRetarderDown() { TrocaRetarder(-1); }
}
