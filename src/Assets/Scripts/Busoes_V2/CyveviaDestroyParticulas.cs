/*
 * In Start, destroys the GameObject when the static flag
 * CyveviaMobileControls.usarParticulasCenario is false.
 */
using UnityEngine;

public class CyveviaDestroyParticulas : MonoBehaviour
{
    void Start()
    {
        if (!CyveviaMobileControls.usarParticulasCenario) Destroy(gameObject);
    }
}
