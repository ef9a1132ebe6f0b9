// Stand-in for the ad service's video ad of the scenes anuncioVideoProprio0..9: shows no video; after the ad's time
// (duracao) raises the ad's end (aoTerminar, wired by the scene as its end event), as the video's end would. Not the service's code.
using UnityEngine;
using UnityEngine.Events;

public class AnuncioVideo : MonoBehaviour
{
    public float duracao = 5f;
    public UnityAction aoTerminar;

    void Start() { Invoke("Terminou", duracao); }

    void Terminou() { if (aoTerminar != null) aoTerminar(); }
}
