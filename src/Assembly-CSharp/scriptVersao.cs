/*
 * On Awake, shows the application version, prefixed with v, in txtVersao.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptVersao : MonoBehaviour
{
    public Text txtVersao;
    void Awake()
    {
        txtVersao.text = "v" + UnityEngine.Application.version;
    }
}
