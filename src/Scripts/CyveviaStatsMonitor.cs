/*
 * Keeps one instance alive across scene loads and shows or hides obj each frame to match
 * CyveviaMobileControls.mostrarSystemInfo.
 */
using UnityEngine;

public class CyveviaStatsMonitor : MonoBehaviour
{
    public static CyveviaStatsMonitor instac;
    public GameObject obj;

    void Awake()
    {
        if (instac == null)
        {
            instac = this;
            DontDestroyOnLoad(gameObject);
        }
        else
            Destroy(gameObject);
    }

    void Update()
    {
        obj.SetActive(CyveviaMobileControls.mostrarSystemInfo);
    }
}
