/*
 * Options menu buttons that each load a scene by name, or build index 0 for Home. Awake sets the
 * tab labels for the saved language.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CyveviaCanvasMenuOpcoes : MonoBehaviour
{
    public void clicouOpPresets()
    {
        // Build index 0 is the scene this menu labels Home.
        SceneManager.LoadScene(0);
    }

    public void clicouOpGraficas()
    {
        SceneManager.LoadScene("op graficos");
    }

    public void clicouOpSimulacao()
    {
        SceneManager.LoadScene("op jogo");
    }

    public void clicouOpSons()
    {
        SceneManager.LoadScene("op som");
    }

    public void clicouOpExtras()
    {
        SceneManager.LoadScene("op extras");
    }

    public void clicouOpExtras2()
    {
        SceneManager.LoadScene("op extras 2");
    }

    public void clicouOpMods()
    {
        SceneManager.LoadScene("cenaMods");
    }

    


    public Text opcoesPresets, opcoesGraficas, opcoesSimulacao, opcoesSons, opcoesExtras, opcoesExtras2, opcoesMods;

    private void Awake()
    {
        AplicaTraducao(CyveviaPrefs.GetString("idioma", "en-US"));
    }

    private void AplicaTraducao(string lang)
    {
        // Only en-US has strings here; any other language keeps the label texts set in the editor.
        if (lang.Equals("en-US"))
        {
            // A missing Text reference throws here and leaves the remaining labels unchanged.
            try
            {
                opcoesPresets.text = "Home";
                opcoesGraficas.text = "Graphics";
                opcoesSimulacao.text = "Simulation";
                opcoesSons.text = "Sound";
                opcoesExtras.text = "Extras";
                opcoesExtras2.text = "Extras 2";
                opcoesMods.text = "Mods";
            }catch { }
        }
    }
}
