/*
 * Options screen for extra settings. Awake copies stored CyveviaPrefs values into seven dropdowns
 * and eight toggles, and the user edits them. clicouVoltar, reached from a button or from Escape
 * in Update, writes every widget back under the same keys, saves, and loads scene index 0. Start
 * opens a one-second window during which AvisoColisao stays silent, because podeMostrarMsgs is
 * still false. Awake and AtualizaDropLuzNoturnaSimples apply the same rule: the simple-night
 * dropdown can be used only while the ambient dropdown is on its first option.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Compression;
using XenStudio;
using XenStudio.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cenaOpcoesExtras : MonoBehaviour
{
    /// <summary>
    /// Stays false until one second after Start, so any AvisoColisao call in the scene's first
    /// second, while Awake is still setting up the widgets, shows nothing.
    /// </summary>
    private bool podeMostrarMsgs;


    public Dropdown dropAntiAliasing;

    public Dropdown dropPassageiros;

    public Dropdown dropAmbiente;

    public Dropdown dropEfeitos;

    public Dropdown dropCarros;

    public Dropdown dropOnibus;

    public Dropdown dropLuzNoturnaSimples;

    public Toggle usarCorAmbienteDoCeu;

    public Toggle usarDetalhesExtras;

    public Toggle usarAceleradorProgressivo;

    public Toggle usarFreioProgressivo;

    public Toggle suavizarAceleracao;

    public Toggle ativarColisao;

    public Toggle usarPreload;

    public Toggle usarBloomGlaresFlares;

    public void Update()
    {
        // Escape acts as the back button, so leaving this way still saves every setting.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            this.clicouVoltar();
        }
    }


    IEnumerator AtivaExibicaoDasMsgs()
    {
        // Waits one second of scaled game time before messages are allowed; nothing sets the flag
        // back to false afterwards.
        yield return new WaitForSeconds(1f);
        podeMostrarMsgs = true;
        yield break;
    }
    private void Start()
    {
        StartCoroutine(AtivaExibicaoDasMsgs());
    }

    /// <summary>
    /// Writes every widget to its key whether or not it changed, then saves and returns to the
    /// scene at build index 0; toggles are stored as 1 or 0.
    /// </summary>
    public void clicouVoltar()
    {
        // This mapping is inverted: a checked sky ambient colour toggle stores graficosMaisSimples
        // as 0 and an unchecked one stores 1, which matches the == 0 test in Awake.
        if (usarCorAmbienteDoCeu.isOn)
        {
            CyveviaPrefs.SetInt("graficosMaisSimples", 0);
        } else
        {
            CyveviaPrefs.SetInt("graficosMaisSimples", 1);
        }

        if (usarDetalhesExtras.isOn)
        {
            CyveviaPrefs.SetInt("usarDetalhesExtras1", 1);
        }
        else
        {
            CyveviaPrefs.SetInt("usarDetalhesExtras1", 0);
        }


        if (usarAceleradorProgressivo.isOn)
        {
            CyveviaPrefs.SetInt("usarAceleradorProgressivo", 1);
        }
        else
        {
            CyveviaPrefs.SetInt("usarAceleradorProgressivo", 0);
        }


        if (usarFreioProgressivo.isOn)
        {
            CyveviaPrefs.SetInt("usarFreioProgressivo", 1);
        }
        else
        {
            CyveviaPrefs.SetInt("usarFreioProgressivo", 0);
        }
        if (suavizarAceleracao.isOn)
        {
            CyveviaPrefs.SetInt("suavizarAceleracao", 1);
        }
        else
        {
            CyveviaPrefs.SetInt("suavizarAceleracao", 0);
        }

        if (usarPreload.isOn)
        {
            CyveviaPrefs.SetInt("usarPreload", 1);
        }
        else
        {
            CyveviaPrefs.SetInt("usarPreload", 0);
        }

        if (usarBloomGlaresFlares.isOn)
        {
            CyveviaPrefs.SetInt("usarAmpBloom", 1);
        }
        else
        {
            CyveviaPrefs.SetInt("usarAmpBloom", 0);
        }
        if (ativarColisao.isOn)
        {
            CyveviaPrefs.SetInt("temColisao", 1);
        }
        else
        {
            CyveviaPrefs.SetInt("temColisao", 0);
        }

        // Dropdowns store their zero-based option index, so picking the third option saves 2.
        CyveviaPrefs.SetInt("tiposBonecos", this.dropPassageiros.value);
        CyveviaPrefs.SetInt("configAICarros", this.dropCarros.value);
        CyveviaPrefs.SetInt("configAIBuses", this.dropOnibus.value);
        CyveviaPrefs.SetInt("tipoAmbiente", this.dropAmbiente.value);
        CyveviaPrefs.SetInt("usarEfeitos", this.dropEfeitos.value);
        CyveviaPrefs.SetInt("tipoAntiAliasing", this.dropAntiAliasing.value);
        CyveviaPrefs.SetInt("modoNoiteSimples", this.dropLuzNoturnaSimples.value);
        // Save runs before the scene change, so the settings are written before scene 0 loads.
        CyveviaPrefs.Save();
        SceneManager.LoadScene(0);
    }


    /// <summary>
    /// Shows the warning only once messages are allowed and the collision toggle is checked;
    /// unchecking the box does nothing here.
    /// </summary>
    public void AvisoColisao() {
        if (podeMostrarMsgs && ativarColisao.isOn)
        {
            // Only the exact string en-US, which is also the default when idioma is unset, gets
            // the English text; any other value gets the Portuguese one.
            if (CyveviaPrefs.GetString("idioma", "en-US").Equals("en-US"))
            {
                // The callback given with the Disable it label unchecks the collision toggle; the
                // keep button leaves the toggle on.
                EasyMessageBox.Show("Collision is a very complex feature that will need many months of development to be stable. If you enable it, some undersired behavior may happen and this will not have any solution for a long time. It has a little impact on performance too. It is recommended playing with collisions disabled for a while.", null, null, null, false, null, "I understand, keep it", null, null, "Disable it", () => { ativarColisao.isOn = false; }, null, null, null, null, null, false, null, null, null, Buttons.Button1, InAnimationTypes.Popup, null, null, OutAnimationTypes.None, null, MessageLayout.Horizontal, MultipleCallBehaviours.ShowNewInstance, DragTypes.TitleOnly);
            }
            else
            {
                EasyMessageBox.Show("A colisão é um recurso muito complexo que exigirá muitos meses de desenvolvimeto para ficar estável. Se você ativá-la, pode haver um comportamento inesperado e isso não terá solução por um bom tempo. Ela tem um impacto no desempenho também. Recomendamos jogar sem colisão por enquanto.", null, null, null, false, null, "Eu entendo, mantenha isso", null, null, "Desativar isso", () => { ativarColisao.isOn = false; }, null, null, null, null, null, false, null, null, null, Buttons.Button1, InAnimationTypes.Popup, null, null, OutAnimationTypes.None, null, MessageLayout.Horizontal, MultipleCallBehaviours.ShowNewInstance, DragTypes.TitleOnly);
            }
        }
        
    }

    /// <summary>
    /// Only ambient option index 0 enables the simple-night dropdown; while it is disabled, its
    /// value is kept and still saved by clicouVoltar.
    /// </summary>
    public void AtualizaDropLuzNoturnaSimples() {
        this.dropLuzNoturnaSimples.interactable = this.dropAmbiente.value == 0;
    }

    /// <summary>
    /// Defaults apply when a key is missing: anti-aliasing option 1, suavizarAceleracao on, and
    /// graficosMaisSimples 1 so the sky colour toggle starts off; everything else starts at 0 or
    /// off.
    /// </summary>
    private void Awake()
    {
        this.dropAntiAliasing.value = CyveviaPrefs.GetInt("tipoAntiAliasing", 1);
        this.dropPassageiros.value = CyveviaPrefs.GetInt("tiposBonecos", 0);
        this.dropCarros.value = CyveviaPrefs.GetInt("configAICarros", 0);
        this.dropOnibus.value = CyveviaPrefs.GetInt("configAIBuses", 0);
        this.dropAmbiente.value = CyveviaPrefs.GetInt("tipoAmbiente", 0);
        this.dropLuzNoturnaSimples.value = CyveviaPrefs.GetInt("modoNoiteSimples", 0);
        this.dropLuzNoturnaSimples.interactable = this.dropAmbiente.value == 0;
        int num = CyveviaPrefs.GetInt("usarEfeitos", 0);
        this.dropEfeitos.value = num;

        usarCorAmbienteDoCeu.isOn = CyveviaPrefs.GetInt("graficosMaisSimples", 1) == 0;
        usarDetalhesExtras.isOn = CyveviaPrefs.GetInt("usarDetalhesExtras1", 0) == 1;

        usarAceleradorProgressivo.isOn = CyveviaPrefs.GetInt("usarAceleradorProgressivo", 0) == 1;
        usarFreioProgressivo.isOn = CyveviaPrefs.GetInt("usarFreioProgressivo", 0) == 1;
        suavizarAceleracao.isOn = CyveviaPrefs.GetInt("suavizarAceleracao", 1) == 1;
        usarPreload.isOn = CyveviaPrefs.GetInt("usarPreload", 0) == 1;
        ativarColisao.isOn = CyveviaPrefs.GetInt("temColisao", 0) == 1;

        usarBloomGlaresFlares.isOn = CyveviaPrefs.GetInt("usarAmpBloom", 0) == 1;
        // These three toggles are shown but locked, and clicouVoltar still saves the state they
        // were loaded with.
        usarAceleradorProgressivo.interactable = false;
        usarFreioProgressivo.interactable = false;
        suavizarAceleracao.interactable = false;
    }
}
