/*
 * Steps through light sections on a fixed clock, lighting one section's objects at a time and
 * turning off those of every other section. Each instance starts at a random point within its
 * first period, so separate instances tend to switch at different moments.
 */
using UnityEngine;

public class MEPAI_TrafficLights2 : MonoBehaviour
{
    public int clockInSeconds = 2;

    public trafficLightsSections[] lightSections;
    float temporizadorCicloAtual = 0f;
    int cicloAtual = 0;
    int totalDeCiclos;

    [System.Serializable]
    public class trafficLightsSections
    {
        public trafficLightsObjects objs;
    }

    [System.Serializable]
    public class trafficLightsObjects
    {
        public GameObject[] objsToEnable;
        public GameObject[] objsToDisable;
    }

    void Awake()
    {
        totalDeCiclos = lightSections.Length;
        temporizadorCicloAtual = Random.Range(0f, clockInSeconds);
        UpdateTrafficLights();
    }

    void Update()
    {
        temporizadorCicloAtual += Time.deltaTime;

        //se permitido, fica em loop infinito nessas fases e reinicia no zero..
        if (temporizadorCicloAtual > clockInSeconds)
        {
            // With clockInSeconds 2 and 3 sections, the order is 0, 1, 2, 0, with each section
            // lasting about 2 s.
            temporizadorCicloAtual = 0;

            cicloAtual++;

            //reincia as fases...
            if (cicloAtual > totalDeCiclos - 1)
            {
                cicloAtual = 0;
            }

            UpdateTrafficLights();
        }
    }

    void UpdateTrafficLights()
    {
        // Turns off the enable lists of all sections first so that only the current one stays on,
        // skipping null entries.
        for (int i = 0; i < totalDeCiclos; i++)
        {            
            foreach (var obj in lightSections[i].objs.objsToEnable)
            {
                if (obj != null)
                {
                    obj.SetActive(false);
                }
            }
        }

        foreach (var obj in lightSections[cicloAtual].objs.objsToEnable)
        {
            if (obj != null)
            {
                obj.SetActive(true);
            }
        }
    }
}
