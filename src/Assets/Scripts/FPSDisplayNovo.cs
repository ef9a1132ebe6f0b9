/*
 * Shows a smoothed FPS and frame time on a UI Text, plus the player bus speed when ctrlBus is set,
 * while either the option or the Alt flag is on. Nothing in this class sets ctrlBus, temCtrlBus or
 * the Alt flag, and SalvaFPSNovo persists only mostrarFPSNovo.
 */
using UnityEngine;
using UnityEngine.UI;

// Mostrador novo de FPS (e da velocidade do onibus do jogador, quando ha um): ligado pela opcao
// mostrarFPSNovo ou enquanto o Alt esta apertado.
public class FPSDisplayNovo : MonoBehaviour {
    public static FPSDisplayNovo instance = null;
    public static bool mostrarFPSNovo = true;
    public static bool mostrarFPSNovoPqDoAlt = false;
    public static Cyvevia.CYVEVIAControlesBus ctrlBus = null;
    public static bool temCtrlBus = false;

    public Text textoFPS;
    float deltaMedio = 0.02f;

    void Awake() {
        instance = this;
        mostrarFPSNovo = CyveviaPrefs.GetInt("mostrarFPSNovo", 1) == 1;
    }

    void OnDestroy() {
        if (instance == this) instance = null;
    }

    public void SalvaFPSNovo() {
        CyveviaPrefs.SetInt("mostrarFPSNovo", mostrarFPSNovo ? 1 : 0);
    }

    void Update() {
        // Exponential moving average of the unscaled frame time with weight 0.1. It keeps running
        // while the text is hidden, so the number has already settled when it is shown.
        deltaMedio += (Time.unscaledDeltaTime - deltaMedio) * 0.1f;

        bool mostrar = mostrarFPSNovo || mostrarFPSNovoPqDoAlt;
        textoFPS.enabled = mostrar;
        if (!mostrar) return;

        // Max guards against division by zero; an average of 0.0167 s gives "60 FPS (16.7 ms)".
        string texto = Mathf.RoundToInt(1f / Mathf.Max(deltaMedio, 0.0001f)) + " FPS (" + (deltaMedio * 1000f).ToString("0.0") + " ms)";
        if (temCtrlBus && ctrlBus != null) {
            texto += "\n" + Mathf.RoundToInt(ctrlBus.speedkmh) + " km/h";
        }
        textoFPS.text = texto;
    }
}
