/*
 * Toggles a blocking object at a bus stop on and off at random intervals of 10 to 30 seconds,
 * starting hidden. With no objBloqueio assigned, nothing is scheduled.
 */
using UnityEngine;

public class pontoBusAIv1 : MonoBehaviour
{
    public GameObject objBloqueio;

    void Start()
    {
        if (objBloqueio == null)
            return;

        objBloqueio.SetActive(false);

        Invoke("AtivaParada", Random.Range(10f, 30f));
    }

    void AtivaParada()
    {
        objBloqueio.SetActive(!objBloqueio.activeInHierarchy);

        // Each call schedules the next one, so the toggling continues for as long as the object
        // lives.
        Invoke("AtivaParada", Random.Range(10f, 30f));
    }
}
