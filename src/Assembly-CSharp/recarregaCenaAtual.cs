/*
 * The Player entering this trigger loads the scene saved under the mapa pref, else MOBILE1_cidade.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class recarregaCenaAtual : MonoBehaviour
{
    void OnTriggerEnter(Collider c)
    {
        if (c.CompareTag("Player"))
        {
            SceneManager.LoadScene(CyveviaPrefs.GetString("mapa", "MOBILE1_cidade"));
        }
    }
}
