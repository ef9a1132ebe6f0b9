/*
 * Turns on a blocking object while any AI bus stays inside this trigger, and turns it off once a
 * second passes without one.
 */
using UnityEngine;

public class MEPAI_PreferenciaY : MonoBehaviour
{
    public GameObject objBloqueio;
    float contador;

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("AIBus"))
        {
            if (!objBloqueio.activeInHierarchy)
                objBloqueio.SetActive(true);

            contador = 0;
        }
    }

    void Update()
    {
        if (contador > 1f)
        {
            if (objBloqueio.activeInHierarchy)
                objBloqueio.SetActive(false);
        }
        else
            contador += Time.deltaTime;

    }
}
