using UnityEngine;

namespace EVP
{
    // Entrada do EVP da Cyvevia: passa os controles do jogo (CyveviaMobileControls) pro VehicleController,
    // com a marcha N/D/R do onibus (NDR 0/1/2) e o freio de mao
    public class VehicleStandardInputCyvevia : VehicleStandardInput
    {
        public float steerInput;

        VehicleController veiculo;
        Cyvevia.CYVEVIAControlesBus controles;

        void Awake()
        {
            veiculo = GetComponent<VehicleController>();
            controles = GetComponent<Cyvevia.CYVEVIAControlesBus>();
        }

        void Update()
        {
            steerInput = Mathf.Clamp(CyveviaMobileControls.inputVolante, -1f, 1f);
            if (veiculo == null) return;

            float acelerador = Mathf.Clamp01(CyveviaMobileControls.inputAcelerador);
            if (controles != null)
            {
                if (!controles.onibusLigado || controles.NDR == 0) acelerador = 0f;
                else if (controles.NDR == 2) acelerador = -acelerador;
            }
            veiculo.steerInput = steerInput;
            veiculo.throttleInput = acelerador;
            veiculo.brakeInput = Mathf.Clamp01(CyveviaMobileControls.inputFreio);
            veiculo.handbrakeInput = (controles != null && controles.freioDeMaoAtivado) ? 1f : 0f;
        }
    }
}
