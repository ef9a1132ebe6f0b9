/*
 * Drives a dot-matrix display that shows the bus's air-conditioning readout. Start gets the
 * display's controller and destroys the whole object if that fails. Each frame, while the air
 * conditioning is on and the interior camera is active, it picks one number: the target
 * temperature, 999 plus the fan level, or the interior temperature. It sends a new text command
 * only when that number differs from the previous frame's. When the air conditioning is off, it
 * hides the display and resets the tracking numbers.
 */
using UnityEngine;
using Cyvevia;
using Leguar.DotMatrix;

public class CyveviaDotMatrix : MonoBehaviour
{
    public CYVEVIAControlesBus scriptCtrlsBus;
    public DotMatrix scriptMatrixAr;
    public GameObject objMatrixAr;

    public int numArAnterior = -1, numArAtual;

    Controller matrixControleArCondicionado;

    void Start()
    {
        try { matrixControleArCondicionado = scriptMatrixAr.GetController(); }
        catch { if (Zebug.Zebugar) Zebug.Log("Bugou o GetController da matrix do ar condicionado!"); Destroy(gameObject); }
    }

    void Update()
    {
        try
        {
            if (scriptCtrlsBus.arCondicionadoLigado)
            {
                if (CyveviaMobileControls.ehCameraInterna)
                {
                    numArAnterior = numArAtual;
                    // In fan view the number is 999 plus the fan level, so level 2 gives 1001; it
                    // only drives change detection, because the text shown comes from the u-codes
                    // below.
                    if (scriptCtrlsBus.arCondicionadoTelaMostraAlvo)
                        numArAtual = scriptCtrlsBus.temperaturaAlvo;
                    else if (scriptCtrlsBus.arCondicionadoTelaMostraVelocidade)
                        numArAtual = 999 + (int)scriptCtrlsBus.arCondicionadoNivelVentilador;
                    else
                        numArAtual = (int)scriptCtrlsBus.temperaturaInterna;


                    if (numArAnterior != numArAtual)
                    {
                        // The display object is hidden while the air conditioning is off, so it is
                        // shown again on the first changed reading.
                        if (!objMatrixAr.activeInHierarchy)
                            objMatrixAr.SetActive(true);

                        TextCommand cmdAr = null;

                        if (scriptCtrlsBus.arCondicionadoTelaMostraVelocidade)
                        {
                            switch (scriptCtrlsBus.arCondicionadoNivelVentilador)
                            {
                                case 0:
                                    cmdAr = new TextCommand("u0");
                                    break;
                                case 1:
                                    cmdAr = new TextCommand("u1");
                                    break;
                                case 2:
                                    cmdAr = new TextCommand("u2");
                                    break;
                            }
                        }
                        else
                            cmdAr = new TextCommand(numArAtual.ToString());

                        matrixControleArCondicionado.AddCommand(cmdAr);
                    }
                }


            }
            else
            {
                if (objMatrixAr.activeInHierarchy)
                {
                    // The next frame with the air conditioning on copies this 0 into
                    // numArAnterior, so it redraws unless the new reading is 0.
                    numArAtual = 0;
                    numArAnterior = -1;
                    objMatrixAr.SetActive(false);
                }
            }
        }
        catch { }
    }

}
