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
        StopCoroutine(UpdateTrafficLights());
    }

    IEnumerator UpdateTrafficLights()
    {
        while (true)
        {
            AtivaSoOAtual(ref fase1PreOn);
            yield return new WaitForSeconds(timeFase1Pre);
            AtivaSoOAtual(ref fase1RealOn);
            yield return new WaitForSeconds(timeFase1Real);
            AtivaSoOAtual(ref fase1PosOn);
            yield return new WaitForSeconds(timeFase1Pos);
            AtivaSoOAtual(ref fase2Pre);
            yield return new WaitForSeconds(timeFase2Pre);
            AtivaSoOAtual(ref fase2Real);
            yield return new WaitForSeconds(timeFase2Real);
            AtivaSoOAtual(ref fase2Pos);
            yield return new WaitForSeconds(timeFase2Pos);
            AtivaSoOAtual(ref fase3Pre);
            yield return new WaitForSeconds(timeFase3Pre);
            AtivaSoOAtual(ref fase3Real);
            yield return new WaitForSeconds(timeFase3Real);
            AtivaSoOAtual(ref fase3Pos);
            yield return new WaitForSeconds(timeFase3Pos);
            AtivaSoOAtual(ref fase4Pre);
            yield return new WaitForSeconds(timeFase4Pre);
            AtivaSoOAtual(ref fase4Real);
            yield return new WaitForSeconds(timeFase4Real);
            AtivaSoOAtual(ref fase4Pos);
            yield return new WaitForSeconds(timeFase4Pos);
        }
    }
}
