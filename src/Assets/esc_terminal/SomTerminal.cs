/*
 * Plays ambient terminal clips one at a time, in array order, on a repeating timer; when ambient
 * sound is off it destroys its object instead. OnEnable starts the timer after a random 10–30 s
 * delay and OnDisable cancels it, so each re-enable draws a new delay.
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

[RequireComponent(typeof(AudioSource))]
public class SomTerminal : MonoBehaviour
{
    public AudioClip[] sons;

    private int idTotal;
    private int idAtual;
    private AudioSource ass;
    public float intervalo = 60f;

    void Awake()
    {
        if (CyveviaMobileControls.usarSomAmbiente)
        {
            this.idTotal = this.sons.Length - 1;
            this.ass = this.GetComponent<AudioSource>();
        }
        else
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    void OnEnable()
    {
        this.InvokeRepeating("TocaSom" , UnityEngine.Random.Range(10f , 30f) , this.intervalo);
    }

    void OnDisable()
    {
        this.CancelInvoke("TocaSom");
    }

    /// <summary>
    /// A tick is skipped while audioDemo.ass is playing or its check throws, and while this source
    /// is still playing its last clip.
    /// </summary>
    private void TocaSom()
    {
        bool podeTocar = true;

        try
        {
            if (audioDemo.ass != null)
            {
                if (audioDemo.ass.isPlaying)
                    podeTocar = false;
            }
        }
        catch
        {
            podeTocar = false;
        }

        if (!podeTocar) return;

        try
        {
            if (this.ass.isPlaying)
                return;

            this.ass.PlayOneShot(this.sons[this.idAtual]);
            this.idAtual++;
            // idTotal is the last index, so with three clips the order is 0, 1, 2, 0. An empty
            // array makes the indexing throw inside the try, so nothing plays.
            if (this.idAtual > this.idTotal)
            {
                this.idAtual = 0;
            }
        }
        catch
        {
        }
    }
}
