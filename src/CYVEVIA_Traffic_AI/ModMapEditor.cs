/*
 * Holds the map editor's current mode and each frame enables the free-fly camera script only in
 * free-flight mode. The switch cases take no other action. Awake caches the main camera's
 * transform and its FreeCameraView, so a main camera that has that component must exist when this
 * object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModMapEditor : MonoBehaviour
{
    /// <summary>
    /// In the shown code, only voarLivremente changes behavior.
    /// </summary>
    public enum ModosMapEditor
    {

        voarLivremente,
        colocandoTrafegoCarros,
        colocandoTrafegoPessoas,
        colocandoTrafegoTrens,
        colocandoPessoasParadas,
        colocandoPontos,


    }
    public ModosMapEditor modoAtual;

    public Transform transformCamera;
    FreeCameraView scriptFreeCam;

    void Awake()
    {
        transformCamera = Camera.main.transform;
        scriptFreeCam = transformCamera.GetComponent<FreeCameraView>();
    }

    // Update is called once per frame
    void Update()
    {
        // Any placement mode disables free flight.
        scriptFreeCam.enabled = modoAtual == ModosMapEditor.voarLivremente;
        switch (modoAtual)
        {
            case ModosMapEditor.voarLivremente:

                break;


            case ModosMapEditor.colocandoTrafegoCarros:

                break;


            case ModosMapEditor.colocandoTrafegoPessoas:

                break;

            case ModosMapEditor.colocandoTrafegoTrens:

                break;
            case ModosMapEditor.colocandoPessoasParadas:

                break;


            case ModosMapEditor.colocandoPontos:

                break;


        }
    }
}
