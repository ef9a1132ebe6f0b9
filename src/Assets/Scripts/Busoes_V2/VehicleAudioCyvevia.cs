using UnityEngine;

namespace EVP
{
    // Audio do EVP da Cyvevia: simula a marcha (m_gear) e o giro do motor (simulatedEngineRpm) pela velocidade do veiculo
    // m_gear: -1 re, 0 parado sem acelerar, 1..engine.gears; cada marcha cobre engine.gearMaxSpeed m/s
    public class VehicleAudioCyvevia : VehicleAudio
    {
        public int m_gear;
        public float simulatedEngineRpm;

        VehicleController veiculo;

        protected override void Awake()
        {
            base.Awake();
            veiculo = GetComponent<VehicleController>();
            simulatedEngineRpm = engine.idleRpm;
        }

        void Update()
        {
            if (veiculo == null) return;
            float velocidade = Mathf.Abs(veiculo.speed);
            float faixa = Mathf.Max(engine.gearMaxSpeed, 0.01f);
            float giro;
            if (veiculo.speed < -0.1f)
            {
                m_gear = -1;
                giro = Mathf.Clamp01(velocidade / faixa);
            }
            else if (velocidade < 0.1f && veiculo.throttleInput <= 0f)
            {
                m_gear = 0;
                giro = 0f;
            }
            else
            {
                m_gear = Mathf.Clamp(Mathf.FloorToInt(velocidade / faixa) + 1, 1, Mathf.Max(engine.gears, 1));
                giro = Mathf.Clamp01((velocidade - (m_gear - 1) * faixa) / faixa);
            }
            simulatedEngineRpm = Mathf.Lerp(engine.idleRpm, engine.maxRpm, giro);
        }
    }
}
