/*
 * Follows a target point and raises a stop flag while a bus or forced-stop trigger, other than its
 * own vehicle, touches it. The flag drops about 0.5 s after the last contact.
 */
using UnityEngine;

public class MEPAI_CarFrontalCollider : MonoBehaviour
{
    public bool temQuePararImediatamente = false;

    public Transform meuAI;
    public Transform minhaPosicao;

    float contador;

    void Update()
    {
        transform.position = minhaPosicao.position;

        if (contador > 0.5f)
        {
            temQuePararImediatamente = false;
            return;
        }

        contador += Time.deltaTime;
    }

    void OnDisable()
    {
        temQuePararImediatamente = false;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.transform == meuAI) return;

        if (other.CompareTag("AIBus") || other.CompareTag("CYVEVIAForceAIStop"))
        {
            temQuePararImediatamente = true;
            // Resetting the counter on each stay keeps the flag raised for as long as contact
            // lasts.
            contador = 0f;
        }
    }
}
