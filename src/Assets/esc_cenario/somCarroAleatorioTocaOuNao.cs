/*
 * Each time the object is enabled, randomly decides whether its AudioSource plays in a loop or is
 * disabled and stopped; any exception raised along the way is swallowed.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using NAudio.Wave;
using NVorbis;
using System.Media;
using System.Timers;
using UnityStandardAssets.ImageEffects;

public class somCarroAleatorioTocaOuNao : MonoBehaviour
{
    public AudioSource meuSom;
    public float chanceEm100 = 5f;

    void OnEnable()
    {
        try
        {
            bool deuCerto = false;
            // Float roll from 0 to 100 compared inclusively, so the default of 5 plays about 5% of
            // the time and a value of 100 or more always plays.
            deuCerto = UnityEngine.Random.Range(0, 100f) <= chanceEm100;

            this.meuSom.enabled = deuCerto;

            if (deuCerto)
            {
                this.meuSom.loop = true;
                this.meuSom.Play();
            }
            else
            {
                this.meuSom.Stop();
            }
        }
        catch
        {
        }
    }
}
