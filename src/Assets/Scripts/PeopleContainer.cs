/*
 * Scene-wide holder of people prefab arrays, grouped by sex and pose, reached through a static
 * instance that Awake sets and OnDestroy clears. When
 * CyveviaMobileControls.usarPessoasParadasCenario is false, Awake nulls the two extras arrays, so
 * code reading them must handle null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PeopleContainer : MonoBehaviour
{

    public static PeopleContainer instance;

    void Awake()
    {
        instance = this;

        if (!CyveviaMobileControls.usarPessoasParadasCenario)
        {
            LimpaFigurantes();
        }
    }

    private void LimpaFigurantes()
    {
        homensFigurantes = null;
        mulheresFigurantes = null;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public GameObject[] homens;
    public GameObject[] mulheres;

    public GameObject[] homensSentados;
    public GameObject[] mulheresSentados;

    public GameObject[] homensEmPe;
    public GameObject[] mulheresEmPe;

    public GameObject[] homensFigurantes;
    public GameObject[] mulheresFigurantes;

}//end class
