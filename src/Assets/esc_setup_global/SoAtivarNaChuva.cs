/*
 * Mirrors the shared rain flag onto one object, first after 5 seconds and then every 15, so a
 * change in rain can take up to 15 seconds to show.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using NAudio.Wave;
using NVorbis;
using System.Media;
using System.Timers;
using UnityStandardAssets.ImageEffects;

public class SoAtivarNaChuva : MonoBehaviour
{
    public GameObject objeto;
    void Start()
    {
this.InvokeRepeating("AtivaOuNao",5f,15f);
    }

    private void AtivaOuNao()
    {
        this.objeto.SetActive(CyveviaMobileControls.TahChovendo);
    }
}
