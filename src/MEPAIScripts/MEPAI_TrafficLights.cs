/*
 * Drives traffic light phases from a shared clock. Update advances a timer that wraps to zero
 * after the sum of all phase durations, and once a second UpdateTrafficLights lights the phases
 * whose window contains that timer. Two coroutines step through the phases instead by waiting each
 * phase's duration.
 */
using UnityEngine;
using System.Collections;

public class MEPAI_TrafficLights : MonoBehaviour
{
    int faseAtual = -1;

    float temporizadorTotal = 0f;
    float temporizadorFaseAtual = 0f;
    int allPhasesTotalTime = 0;

    public GameObject[] Phases;
    public int[] eachPhaseTimer;

    void Start()
    {
        // Sums the durations once, so timers of 10 and 5 give a 15 s cycle.
        foreach (var element in eachPhaseTimer)
        {
            allPhasesTotalTime += element;
        }

        // Starts after 1 s and repeats every second, so light changes can trail the timer by up to
        // a second.
        InvokeRepeating("UpdateTrafficLights", 1f, 1f);
    }

    IEnumerator Wait(float seconds)
    {
        yield return new WaitForSeconds(seconds);
    }

    IEnumerator CYVEVIATrafficLight_Execute()
    {
        while (true)
        {
            //se permitido, fica em loop infinito nessas fases e reinicia no zero..
            if (temporizadorTotal > allPhasesTotalTime)
            {
                temporizadorTotal = 0;
            }

            faseAtual++;

            //reincia as fases...
            if (faseAtual > Phases.Length - 1)
            {
                faseAtual = 0;
            }

            //desliga todos...
            for (int i = 0; i < Phases.Length - 1; i++)
            {
                Phases[i].SetActive(false);
            }

            //ativa o atual...
            Phases[faseAtual].SetActive(true);

            //deixaAtivo atual pelo tempo designado...
            yield return new WaitForSeconds(eachPhaseTimer[faseAtual]);
        }
    }

    IEnumerator Tentativa2()
    {
        while (true)
        {
            for (int i = 0; i < Phases.Length - 1; i++)
            {
                for (int j = 0; j < Phases.Length - 1; j++)
                {
                    Phases[j].SetActive(false);
                }

                Phases[i].SetActive(false);
                yield return new WaitForSeconds(eachPhaseTimer[i]);
            }
        }
    }

    void Update()
    {
        temporizadorTotal += Time.deltaTime;

        if (temporizadorTotal > allPhasesTotalTime)
        {
            temporizadorTotal = 0;
        }
    }

    void UpdateTrafficLights()
    {
        // Phase 0 is lit while the timer is below eachPhaseTimer[0]. With 10 and 5, at 12 s phase
        // 1 is lit because 12 lies between 10 and 15.
        Phases[0].gameObject.active = temporizadorTotal < eachPhaseTimer[0] ? true : false;
        Phases[1].gameObject.active = temporizadorTotal < eachPhaseTimer[0] + eachPhaseTimer[1] && temporizadorTotal > eachPhaseTimer[0] ? true : false;
    }
}
