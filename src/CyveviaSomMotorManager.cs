using UnityEngine;

// Estado do som do motor do onibus do jogador: o onibus escreve a cada quadro (rpm, velocidade, pedal,
// marcha, retarder) e os CyveviaSomMotor filhos leem as razoes daqui.
public class CyveviaSomMotorManager : MonoBehaviour
{
    public float masterVolume = 1f;
    public float maxRPMLimit = 3000f;
    public float maxSpeed = 120f;

    public bool isEngineOn;
    public float engineCurrentRPM;
    public float currentSpeed;
    public int engineCurrentGear;

    public bool gasPedalPressing;
    public float gasPedalValueToSet;
    public float gasPedalValue;
    const float velocidadePedal = 2f;

    public bool tahPerdendoVelocidade;
    public bool tahGanhandoVelocidade;

    public bool retarderV2Enabled;
    public float maxRetarderTorque;
    public float currentRetarderTorque;

    public float rpmRatio
    {
        get { return maxRPMLimit > 0f ? Mathf.Clamp01(engineCurrentRPM / maxRPMLimit) : 0f; }
    }

    public float speedRatio
    {
        get { return maxSpeed > 0f ? Mathf.Clamp01(Mathf.Abs(currentSpeed) / maxSpeed) : 0f; }
    }

    public float retarderRatio
    {
        get { return maxRetarderTorque > 0f ? Mathf.Clamp01(Mathf.Abs(currentRetarderTorque) / maxRetarderTorque) : 0f; }
    }

    void Update()
    {
        // o pedal do som acompanha o pedal do onibus sem pular
        gasPedalValue = Mathf.MoveTowards(gasPedalValue, gasPedalValueToSet, velocidadePedal * Time.deltaTime);
    }
}
