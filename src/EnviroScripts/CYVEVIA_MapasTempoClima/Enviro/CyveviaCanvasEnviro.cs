/*
 * A MonoBehaviour that only declares a private field typed as the Enviro samples demo UI.
 */
using UnityEngine;

using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class CyveviaCanvasEnviro : MonoBehaviour
{

    EnviroSamples.DemoUI scriptEnviroUI;
}
