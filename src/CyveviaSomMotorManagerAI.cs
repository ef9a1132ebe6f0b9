using UnityEngine;

// Estado do som do motor de um veiculo do trafego: a IA escreve velocidade, rpm e limites;
// o resto (ganhando/perdendo velocidade, pedal) sai daqui, da variacao da velocidade a cada quadro.
public class CyveviaSomMotorManagerAI : MonoBehaviour
{
    public float masterVolume = 1f;
    public float maxRPMLimit = 10f;
    public float maxSpeed = 10f;

    public bool isEngineOn;
    public float engineCurrentRPM;
    public float currentSpeed;
    public int engineCurrentGear = 1;

    public bool gasPedalPressing;
    public float gasPedalValueToSet;
    public float gasPedalValue;
    const float velocidadePedal = 2f;

    public bool tahPerdendoVelocidade;

    float velocidadeAnterior;
    const float variacaoMinima = 0.001f;

    public float rpmRatio
    {
        get { return maxRPMLimit > 0f ? Mathf.Clamp01(engineCurrentRPM / maxRPMLimit) : 0f; }
    }

    public float speedRatio
    {
        get { return maxSpeed > 0f ? Mathf.Clamp01(Mathf.Abs(currentSpeed) / maxSpeed) : 0f; }
    }

    void Update()
    {
        float variacao = currentSpeed - velocidadeAnterior;
        velocidadeAnterior = currentSpeed;

        bool tahGanhandoVelocidade = variacao > variacaoMinima;
        tahPerdendoVelocidade = variacao < -variacaoMinima;

        // acelerando, ou mantendo a velocidade andando: pe no acelerador; so acelerando: pedal todo
        gasPedalPressing = isEngineOn && (tahGanhandoVelocidade || (!tahPerdendoVelocidade && currentSpeed > variacaoMinima));
        gasPedalValueToSet = (isEngineOn && tahGanhandoVelocidade) ? 1f : 0f;
        gasPedalValue = Mathf.MoveTowards(gasPedalValue, gasPedalValueToSet, velocidadePedal * Time.deltaTime);
    }
}
