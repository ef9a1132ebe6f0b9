/*
 * Runs a four-phase traffic light as a loop of twelve timed steps (pre, main and post for each
 * phase). At each step every object in tdsADesativar is turned off, then only that step's group is
 * turned on. The coroutine starts on enable and stops on disable, so re-enabling restarts from the
 * first step.
 */
using UnityEngine;
using System.Collections;

public class MEPAI_TrafficLightsV3_4fases : MonoBehaviour
{
    public GameObject[] tdsADesativar;

    public float timeFase1Pre;
    public float timeFase1Real;
    public float timeFase1Pos;
    public GameObject[] fase1PreOn;
    public GameObject[] fase1RealOn;
    public GameObject[] fase1PosOn;
    public GameObject[] fase1PreOff;
    public GameObject[] fase1RealOff;
    public GameObject[] fase1PosOff;

    public float timeFase2Pre;
    public float timeFase2Real;
    public float timeFase2Pos;
    public GameObject[] fase2Pre;
    public GameObject[] fase2Real;
    public GameObject[] fase2Pos;

    public float timeFase3Pre;
    public float timeFase3Real;
    public float timeFase3Pos;
    public GameObject[] fase3Pre;
    public GameObject[] fase3Real;
    public GameObject[] fase3Pos;

    public float timeFase4Pre;
    public float timeFase4Real;
    public float timeFase4Pos;
    public GameObject[] fase4Pre;
    public GameObject[] fase4Real;
    public GameObject[] fase4Pos;

    /// <summary>
    /// Turning everything off first means only the current group stays lit. A null entry is skipped
    /// by the per-item catch.
    /// </summary>
    void AtivaSoOAtual(ref GameObject[] objs)
    {
        foreach (var item in tdsADesativar)
        {
            try
            {
                item.SetActive(false);
            }
            catch
            {
            }
        }

        foreach (var item in objs)
        {
            try
            {
                item.SetActive(true);
            }
            catch
            {
            }
        }
    }

    void OnEnable()
    {
        StartCoroutine(UpdateTrafficLights());
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    IEnumerator UpdateTrafficLights()
    {
        // The arrays and times are captured once when the coroutine starts. Inspector changes made
        // later apply only after a disable/enable.
        GameObject[][] fases = { fase1PreOn, fase1RealOn, fase1PosOn, fase2Pre, fase2Real, fase2Pos, fase3Pre, fase3Real, fase3Pos, fase4Pre, fase4Real, fase4Pos };
        float[] tempos = { timeFase1Pre, timeFase1Real, timeFase1Pos, timeFase2Pre, timeFase2Real, timeFase2Pos, timeFase3Pre, timeFase3Real, timeFase3Pos, timeFase4Pre, timeFase4Real, timeFase4Pos };
        while (true)
        {
            for (int i = 0; i < fases.Length; i++)
            {
                AtivaSoOAtual(ref fases[i]);
                // WaitForSeconds uses scaled time, so each step's duration follows Time.timeScale.
                yield return new WaitForSeconds(tempos[i]);
            }
        }
    }
}
