/*
 * Removes its own object at wake unless CyveviaMobileControls.usarPontosNaDireitaEmCorredores is
 * on.
 */
using UnityEngine;

public class PontoDireitaOpcionalNoCorredor : MonoBehaviour
{
    private void Awake()
    {
        if (!CyveviaMobileControls.usarPontosNaDireitaEmCorredores)
        {
            Destroy(gameObject);
        }
    }
}//end class
