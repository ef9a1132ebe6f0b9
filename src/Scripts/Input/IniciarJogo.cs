/*
 * Drives the game's start menu. Awake registers the component as a static instance, picks the
 * language, applies a full settings preset on first launch, loads the saved toggles and restores
 * the options group. Start then counts visits and shows any pending warnings. Menu buttons call
 * the public methods, which mostly write keys through CyveviaPrefs, call SalvaConfig to persist
 * and apply them, and load another scene. Each public graphics preset ends with
 * SalvaEstadoBotoesEntrada and SalvaConfig, and several presets first run a lighter or heavier
 * preset and then override some keys. Static fields such as qtdeRuns, ehEng and the one-shot
 * message flags carry state between loads of this scene and other scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using XenStudio;
using XenStudio.UI;
using UnityEngine.SceneManagement;
using System.IO;
using System;
using UnityEngine.Events;


/// <summary>
/// Only one instance is tracked: Awake overwrites instance and OnDestroy sets it back to null, so
/// instance is null between leaving this scene and its next Awake.
/// </summary>
public class CYVEVIACanvasStart : MonoBehaviour {

    /// <summary>
    /// Awake hides this when the language is en-US. The SetActive call sits in a try, so an
    /// unassigned reference does not stop the rest of Awake.
    /// </summary>
    public GameObject tempBotaoTutorial;
    public static CYVEVIACanvasStart instance;
    public GameObject[] objsEsconderIOS;
    /// <summary>
    /// Awake deactivates every object in this array on each load, and no method here turns them
    /// back on.
    /// </summary>
    public GameObject[] objsMostrarSoNoIOS;

    /// <summary>
    /// A startup message that another script can set before returning to this scene. Start shows it
    /// once and then resets the field to Nenhuma.
    /// </summary>
    public enum TiposMsgsEspeciais { Nenhuma, AvisoBusRestrito };
    public static TiposMsgsEspeciais mostrarMsgEspecialNoStartup = TiposMsgsEspeciais.Nenhuma;

    /// <summary>
    /// Start shows this only when the graphics device name contains "intel", after filling
    /// txtNaoSuportado in the current language.
    /// </summary>
    public GameObject objTextNaoSuportado;
    public Text txtNaoSuportado;
    public GameObject msgAvisoPagamentoU;
    public GameObject grupoBotoesUIEntrada;
    public Image imgFundoEntrada;
    /// <summary>
    /// Whether the options group is open. MostraEscondeBotoes flips it and mirrors it into the pref
    /// key of the same name.
    /// </summary>
    private bool mostrarBotoesOpcoesEntrada;
    public Toggle tgSystemInfo;

    /// <summary>
    /// jogarANoite and jogarTempoLocal are kept mutually exclusive by the toggle handlers,
    /// CarregaConfig and SalvaConfig. When both are on, night wins because it is checked first.
    /// </summary>
    public Toggle jogarANoite;
    public Toggle jogarComChuva;
    public Toggle jogarTempoLocal;
    public static bool jaInicializouAds = false;
    public Text txtColaborador;
    /// <summary>
    /// Awake deactivates both of these buttons on every load.
    /// </summary>
    public GameObject btMotoG1;
    public GameObject btMotoG1Leve;

    public GameObject btBaixo;
    public GameObject btMedio;
    public GameObject btAlto;
    public GameObject btUltra;

    public GameObject btContinuarJogo;

    /// <summary>
    /// Start makes this non-interactable when no entrypoint was saved or when a save-game load is
    /// pending.
    /// </summary>
    public Button btContinuarJogoBotao;

    /// <summary>
    /// MostraEscondeBotoes applies these tints to the background: corImgFundoMenuAberto while the
    /// options group is open, corImgFundoNormal otherwise.
    /// </summary>
    public Color corImgFundoNormal = Color.white;
    public Color corImgFundoMenuAberto = Color.white;
    /// <summary>
    /// Holds "pt-BR" or "en-US". Awake fills it from the idioma pref or, when that pref is missing,
    /// from the system language.
    /// </summary>
    public static string linguagemDoJogo = "";
    /// <summary>
    /// Awake reads this from mostrarConfigsAvancadas, which defaults to on. When it is false,
    /// SalvaConfig ignores the stored maxFPS and caps the frame rate at 30.
    /// </summary>
    public static bool mostrarConfigsAvancadas = false;
    /// <summary>
    /// Persisted count of Start calls on this scene. ResetaPreferencias keeps it across a wipe by
    /// writing it back after the delete.
    /// </summary>
    public static int qtdeRodadasSalva = 0;

    /// <summary>
    /// Process-wide count of Awake calls. It starts at 0 and is never persisted, so the first load
    /// in a session sees 1. IniciarJogo and Start both depend on it.
    /// </summary>
    public static long qtdeRuns = 0;

    /// <summary>
    /// True only when the idioma pref equals "en-US". Every two-language message in this class
    /// branches on it.
    /// </summary>
    public static bool ehEng = true;

    /// <summary>
    /// Start sets this from mostrarMaisAnuncios, and SalvaConfig writes its state back to
    /// modoFreeComMaisAnuncios.
    /// </summary>
    public Toggle tgMaisAds;
    public GameObject goMaisAds;
    public static bool mostrarMaisAnuncios = false, mostrarSystemInfo=false;

    public static bool jaMostrouMsgRestauracao = false;

    public void AtivaBSODOBB() {
    }

    /// <summary>
    /// Turning local time on switches night off. Nothing happens when local time is turned off, so
    /// clearing it here never turns another toggle back on.
    /// </summary>
    public void ToggleTempoAlterouHorarioLocal() {
        if (jogarTempoLocal.isOn) {
            jogarANoite.isOn = false;
        }
    }

    /// <summary>
    /// Copies the toggle into the shared static flag. Start sets the toggle from that same flag, so
    /// the two stay in step across loads.
    /// </summary>
    public void ToggleMostrarSystemInfo() {
        CyveviaMobileControls.mostrarSystemInfo = tgSystemInfo.isOn;
    }

    /// <summary>
    /// Mirror of ToggleTempoAlterouHorarioLocal: turning night on switches local time off.
    /// </summary>
    public void ToggleTempoAlterouNoite() {
        if (jogarANoite.isOn) {
            jogarTempoLocal.isOn = false;
        }
    }

    /// <summary>
    /// Only asks for confirmation. The wipe runs from the confirm button's callback, and the cancel
    /// button has no callback, so cancelling only closes the box.
    /// </summary>
    public void ClicouResetaPreferencias() {
        if (ehEng) {
            EasyMessageBox.Show("Are you sure that you want to reset all Proton Bus settings?\n\nThis includes game specific settings and controls.\n\nYou will need to login again too.", null, null, null, false, null, "Cancel", null, null, "Confirm, reset settings", delegate {
                ResetaPreferencias();
            });
        } else {
            EasyMessageBox.Show("Tem certeza que quer resetar todas as configurações do jogo?\n\nIsso inclui as configurações específicas do jogo e os controles.\n\nVocê precisará fazer login novamente, também.", null, null, null, false, null, "Cancelar", null, null, "Confirmar, resetar configurações", delegate {
                ResetaPreferencias();
            });
        }
    }

    /// <summary>
    /// Wipes both the game's own prefs store and Unity PlayerPrefs, then rebuilds the defaults.
    /// ConfiguraPelaPrimeiraVez is called directly because the first-run marker file still exists
    /// on disk, so Awake will not apply defaults again. The idioma key is gone after the wipe, so
    /// the next Awake re-derives the language from the system language.
    /// </summary>
    public void ResetaPreferencias() {
        if (Zebug.Zebugar) {
            Zebug.LogError("Configuracoes resetadas pelo usuario");
        }

        CyveviaPrefs.DeleteAll();
        PlayerPrefs.DeleteAll();

        // qtdeRodadasSalva was loaded in Start and still holds the count, so writing it here makes
        // the visit counter survive DeleteAll.
        CyveviaPrefs.SetInt("qtdeRodadasSalva", qtdeRodadasSalva);

        ConfiguraPelaPrimeiraVez();

        SceneManager.LoadScene(0);
    }

    void Update() {
        // Escape opens or closes the options group on key release, the same as the on-screen
        // button.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            MostraEscondeBotoes();
        }
    }

    /// <summary>
    /// Picks one of two pages from CyveviaMobileControls.ehRodoviario. clicouYouTube and
    /// clicouDownloadPC choose their pages the same way.
    /// </summary>
    public void clicouFace() {
        if (CyveviaMobileControls.ehRodoviario) {
            Application.OpenURL(ProtonConstantes.faceRodoviario);
        } else {
            Application.OpenURL(ProtonConstantes.faceUrbano);
        }
    }

    public void clicouYouTube() {
        if (CyveviaMobileControls.ehRodoviario) {
            Application.OpenURL(ProtonConstantes.youtubeRodoviario);
        } else {
            Application.OpenURL(ProtonConstantes.youtubeUrbano);
        }
    }

    private void AbreSiteBaixarMods() {
        Application.OpenURL(ProtonConstantes.urlSiteModsU);
    }

    private void AbreCenaBaixarMods() {
        SceneManager.LoadScene("cenaModManager");
    }

    /// <summary>
    /// Offers two download routes: the first button loads the in-game mod manager scene, the second
    /// opens the mods site in the browser. The strings start in Portuguese and are replaced when
    /// ehEng is true.
    /// </summary>
    public void clicouBaixarMods() {
        string msg = "Deseja baixar automaticamente\nou ir pelo navegador?", msg1 = "Automaticamente (premium)", msg2 = "Pelo navegador (grátis)";

        if (ehEng) {
            msg = "Would you like to download automatically or via browser?";
            msg1 = "Automatically (premium)";
            msg2 = "On browser (free)";
        }

        EasyMessageBox.Show(msg, null, null, null, false, null, msg1, delegate {
            AbreCenaBaixarMods();
        }, null, msg2, delegate {
            AbreSiteBaixarMods();
        });
    }

    /// <summary>
    /// Scenes are loaded by name, so each string must match a scene included in the build.
    /// </summary>
    public void botaoMods() {
        SceneManager.LoadScene("cenaMods");
    }
    public void botaoExtras() {
        SceneManager.LoadScene("op extras");
    }
    public void botaoExtras2() {
        SceneManager.LoadScene("op extras 2");
    }

    public void botaoAjudaTeclado() {
        Application.OpenURL("http://blog.example/2017/05/atalhos-de-teclado.html");
    }

    public void botaoPatrocinar() {
        ProtonConstantes.clicouBotaoColaborar(false);
    }

    /// <summary>
    /// Copies the stored night, local-time and rain flags into the toggles. Night is applied first,
    /// so if both were stored as 1 the local-time toggle ends up off. When tipoAmbiente is 0 (the
    /// default, which OpcoesBaixas, OpcoesMedias, OpcoesAltas and the MotoG1 presets write; only
    /// OpcoesUltra sets 1), the local-time toggle is forced off and hidden. Any exception is
    /// swallowed, and toggles not yet reached stay as they were.
    /// </summary>
    public void CarregaConfig() {
        try {
            jogarANoite.isOn = CyveviaPrefs.GetInt("jogarANoite", 0) == 1;
            jogarTempoLocal.isOn = CyveviaPrefs.GetInt("jogarTempoLocal", 0) == 1;
            jogarComChuva.isOn = CyveviaPrefs.GetInt("tahChovendo", 0) == 1;

            if (jogarANoite.isOn) {
                jogarTempoLocal.isOn = false;
            }
            if (jogarTempoLocal.isOn) {
                jogarANoite.isOn = false;
            }

            if (CyveviaPrefs.GetInt("tipoAmbiente", 0) == 0) {
                jogarTempoLocal.isOn = false;
                jogarTempoLocal.gameObject.SetActive(false);
            }
        } catch {}
    }

    /// <summary>
    /// Saves before leaving. clicouSair does the same before quitting.
    /// </summary>
    public void clicouSobre() {
        SalvaEstadoBotoesEntrada();
        SalvaConfig();

        SceneManager.LoadScene("cenaAgradecimentos");
    }

    public void clicouSair() {
        SalvaEstadoBotoesEntrada();
        SalvaConfig();

        Application.Quit();
    }

    /// <summary>
    /// Persists the three toggles and the more-ads choice, then applies the frame cap and physics
    /// step. The first two checks settle a night/local-time clash in favour of night before
    /// anything is written. The toggle block has its own try, so a failure there still lets the
    /// frame-rate part and Save run. This runs after every preset, on most scene exits and in
    /// OnDestroy.
    /// </summary>
    public void SalvaConfig() {
        try {
            if (jogarANoite.isOn) {
                jogarTempoLocal.isOn = false;
            }
            if (jogarTempoLocal.isOn) {
                jogarANoite.isOn = false;
            }

            if (jogarANoite.isOn) {
                CyveviaPrefs.SetInt("jogarANoite", 1);
            } else {
                CyveviaPrefs.SetInt("jogarANoite", 0);
            }

            if (jogarTempoLocal.isOn) {
                CyveviaPrefs.SetInt("jogarTempoLocal", 1);
            } else {
                CyveviaPrefs.SetInt("jogarTempoLocal", 0);
            }

            if (jogarComChuva.isOn) {
                CyveviaPrefs.SetInt("tahChovendo", 1);
            } else {
                CyveviaPrefs.SetInt("tahChovendo", 0);
            }

            CyveviaPrefs.SetBool("modoFreeComMaisAnuncios", tgMaisAds.isOn);
            mostrarMaisAnuncios = tgMaisAds.isOn;
        } catch {}

        // Example: with a stored maxFPS of 60 and advanced settings shown, targetFrameRate is 60
        // and the fixed step is 0.02 s, or 50 physics steps per second. With advanced settings
        // hidden, the cap is 30 whatever is stored and the step is 0.0334 s, about 30 per second.
        // A stored value of exactly 30 also takes the 0.0334 branch.
        int maxFPS = CyveviaPrefs.GetInt("maxFPS", 30);
        if (!mostrarConfigsAvancadas) {
            maxFPS = 30;
        }

        Application.targetFrameRate = maxFPS;
        if (maxFPS > 30) {
            Time.fixedDeltaTime = 0.02f;
        } else {
            Time.fixedDeltaTime = 0.0334f;
        }

        CyveviaPrefs.Save();
    }

    /// <summary>
    /// Flips the options group, stores the new state so Awake can reopen it, and tints the
    /// background. SalvaEstadoBotoesEntrada writes 0 to the same key before most scene changes. So
    /// the group reopens only when the scene was left another way, such as through clicouOpcoesSom
    /// or the mod scenes.
    /// </summary>
    public void MostraEscondeBotoes() {
        mostrarBotoesOpcoesEntrada = !mostrarBotoesOpcoesEntrada;
        grupoBotoesUIEntrada.SetActive(mostrarBotoesOpcoesEntrada);

        if (mostrarBotoesOpcoesEntrada) {
            CyveviaPrefs.SetInt("mostrarBotoesOpcoesEntrada", 1);
            imgFundoEntrada.color = corImgFundoMenuAberto;
        } else {
            CyveviaPrefs.SetInt("mostrarBotoesOpcoesEntrada", 0);
            imgFundoEntrada.color = corImgFundoNormal;
        }
    }

    /// <summary>
    /// Terrain values shared by OpcoesBaixas, OpcoesMedias and both MotoG1 presets. They differ
    /// from SetTerrenoOpcoesAltas only in terrDetalhes, pixel error, detail density, tree distance
    /// and billboard start.
    /// </summary>
    private void SetTerrenoOpcoesBaixas() {
        CyveviaPrefs.SetInt("terrDetalhes",0);
        CyveviaPrefs.SetInt("terrDetalhesPatches",1);
        CyveviaPrefs.SetInt("terrPixelError",80);
        CyveviaPrefs.SetInt("terrBaseMapDist",1000);
        CyveviaPrefs.SetInt("terrDetailDist",80);
        CyveviaPrefs.SetFloat("terrDetailDens",0.2f);
        CyveviaPrefs.SetInt("terrTreeDist",250);
        CyveviaPrefs.SetInt("terrBillboardStart",50);
        CyveviaPrefs.SetInt("terrFadeLenght",5);
        CyveviaPrefs.SetInt("terrMaxMeshTrees",50);
    }

    private void SetTerrenoOpcoesAltas() {
        CyveviaPrefs.SetInt("terrDetalhes",1);
        CyveviaPrefs.SetInt("terrDetalhesPatches",1);
        CyveviaPrefs.SetInt("terrPixelError",5);
        CyveviaPrefs.SetInt("terrBaseMapDist",1000);
        CyveviaPrefs.SetInt("terrDetailDist",80);
        CyveviaPrefs.SetFloat("terrDetailDens",1.0f);
        CyveviaPrefs.SetInt("terrTreeDist",400);
        CyveviaPrefs.SetInt("terrBillboardStart",250);
        CyveviaPrefs.SetInt("terrFadeLenght",5);
        CyveviaPrefs.SetInt("terrMaxMeshTrees",50);
    }

    /// <summary>
    /// Starts from the high terrain values and overrides four keys. terrDetailDist stays at 80
    /// here, and OpcoesUltra raises it to 250 afterwards.
    /// </summary>
    private void SetTerrenoOpcoesUltras() {
        SetTerrenoOpcoesAltas();

        CyveviaPrefs.SetInt("terrBillboardStart",2000);
        CyveviaPrefs.SetInt("terrFadeLenght",200);
        CyveviaPrefs.SetInt("terrMaxMeshTrees",50);
        CyveviaPrefs.SetInt("terrTreeDist",500);
    }

    /// <summary>
    /// Lowest regular preset: quality level index 2, low terrain, light shaders and most features
    /// off. Traffic is capped at 10 cars, 10 pedestrians and 1 bus, and only the left mirror is
    /// kept.
    /// </summary>
    public void OpcoesBaixas() {
        QualitySettings.SetQualityLevel(2);
        SetTerrenoOpcoesBaixas();

        CyveviaPrefs.SetBool("usarPreload", false);  // sempre no off
        CyveviaPrefs.SetBool("usarShadersLeves", true);

        CyveviaPrefs.SetInt("modoNoiteSimples", 0);
        CyveviaPrefs.SetInt("usarNuvensBonitas", 0);

        CyveviaPrefs.SetInt("configAICarros", 0);
        CyveviaPrefs.SetInt("configAIBuses", 0);
        CyveviaPrefs.SetInt("usarVidrosMolhadosUltra", 0);
        CyveviaPrefs.SetInt("usarRaiosETrovoes", 0);
        CyveviaPrefs.SetInt("usarRaiosETrovoes", 0);

        CyveviaPrefs.SetInt("usarDetalhesExtras1", 0);
        CyveviaPrefs.SetInt("usarSkinsDoMapa", 0);

        CyveviaPrefs.SetInt("tipoAmbiente", 0);
        CyveviaPrefs.SetInt("luzesRealistas", 0);
        CyveviaPrefs.SetInt("tiposBonecos", 1);
        CyveviaPrefs.SetInt("distanciaVisivel", 150);


        // maxFPS 30 together with SalvaConfig gives a 30 fps target and the 0.0334 s physics step.
        CyveviaPrefs.SetInt("maxFPS", 30);
        CyveviaPrefs.SetInt("usarSombras", 0);
        CyveviaPrefs.SetInt("usarSombrasDeNoite", 0);
        CyveviaPrefs.SetInt("usarEfeitos", 0);
        CyveviaPrefs.SetInt("usarAmpBloom", 0);
        CyveviaPrefs.SetInt("usarAO", 0);
        CyveviaPrefs.SetInt("usarAntialiasing", 0);
        CyveviaPrefs.SetInt("tipoAntialiasing", 0);
        CyveviaPrefs.SetInt("usarFog", 0);
        CyveviaPrefs.SetInt("particulasJogador", 0);
        CyveviaPrefs.SetInt("usarReflexos", 0);

        CyveviaPrefs.SetInt("maxCars", 10);
        CyveviaPrefs.SetInt("maxPeds", 10);
        CyveviaPrefs.SetInt("maxBuses", 1);

        CyveviaPrefs.SetInt("porcentagemPassageiros", 15);
        CyveviaPrefs.SetInt("porcentagemCarrosEstacionados", 20);
        CyveviaPrefs.SetInt("retrovisorEsq", 1);
        CyveviaPrefs.SetInt("retrovisorDir", 0);
        CyveviaPrefs.SetInt("retrovisorMeio", 0);
        CyveviaPrefs.SetInt("otimizarEspelhos", 1);
        CyveviaPrefs.SetInt("otimizarF1", 1);

        CyveviaPrefs.SetInt("onibusEstacionados", 0);

        CyveviaPrefs.SetInt("agua", 0);
        CyveviaPrefs.SetInt("arvores3D", 0);

        CyveviaPrefs.SetInt("usarTrensDoMapa", 0);

        CyveviaPrefs.SetInt("usarDistanciaDinamica", 1);
        CyveviaPrefs.SetInt("otimizarLuzesDistantes", 1);

        CyveviaPrefs.SetInt("espelhosMaisQualidade", 0);

        CyveviaPrefs.SetInt("graficosMaisSimples", 0);
        CyveviaPrefs.SetInt("usarGuardaChuva", 0);

        CyveviaPrefs.SetInt("usarPessoasParadasCenario", 0);
        CyveviaPrefs.SetInt("somPassageirosComMotorista", 0);

        SalvaEstadoBotoesEntrada();
        SalvaConfig();
    }

    /// <summary>
    /// Same quality index as OpcoesAltas, but with the low terrain and light shaders. Compared with
    /// OpcoesBaixas it raises traffic to 15 cars and 3 buses and turns on map skins, water, parked
    /// buses, player particles and the right mirror.
    /// </summary>
    public void OpcoesMedias() {
        QualitySettings.SetQualityLevel(5);
        SetTerrenoOpcoesBaixas();

        CyveviaPrefs.SetBool("usarPreload", false);  // sempre no off
        CyveviaPrefs.SetBool("usarShadersLeves", true);

        // Toggle mais importantes aqui
        CyveviaPrefs.SetInt("modoNoiteSimples", 0);
        CyveviaPrefs.SetInt("usarNuvensBonitas", 0);
        CyveviaPrefs.SetInt("configAICarros", 0);
        CyveviaPrefs.SetInt("configAIBuses", 0);
        CyveviaPrefs.SetInt("usarVidrosMolhadosUltra", 0);
        CyveviaPrefs.SetInt("usarRaiosETrovoes", 0);

        CyveviaPrefs.SetInt("usarSkinsDoMapa", 1);
        CyveviaPrefs.SetInt("usarDetalhesExtras1", 0);

        CyveviaPrefs.SetInt("tipoAmbiente", 0);
        CyveviaPrefs.SetInt("luzesRealistas", 0);
        CyveviaPrefs.SetInt("tiposBonecos", 2);
        CyveviaPrefs.SetInt("distanciaVisivel", 400);

        CyveviaPrefs.SetInt("maxFPS", 30);
        CyveviaPrefs.SetInt("usarSombras", 0);
        CyveviaPrefs.SetInt("usarSombrasDeNoite", 0);
        CyveviaPrefs.SetInt("usarEfeitos", 0);
        CyveviaPrefs.SetInt("usarAmpBloom", 0);
        CyveviaPrefs.SetInt("usarAO", 0);
        CyveviaPrefs.SetInt("usarAntialiasing", 0);
        CyveviaPrefs.SetInt("tipoAntialiasing", 0);
        CyveviaPrefs.SetInt("usarFog", 0);
        CyveviaPrefs.SetInt("particulasJogador", 1);
        CyveviaPrefs.SetInt("usarReflexos", 0);

        CyveviaPrefs.SetInt("maxCars", 15);
        CyveviaPrefs.SetInt("maxPeds", 10);
        CyveviaPrefs.SetInt("maxBuses", 3);

        CyveviaPrefs.SetInt("porcentagemPassageiros", 25);
        CyveviaPrefs.SetInt("porcentagemCarrosEstacionados", 60);
        CyveviaPrefs.SetInt("retrovisorEsq", 1);
        CyveviaPrefs.SetInt("retrovisorDir", 1);
        CyveviaPrefs.SetInt("retrovisorMeio", 0);
        CyveviaPrefs.SetInt("otimizarEspelhos", 1);
        CyveviaPrefs.SetInt("otimizarF1", 1);

        CyveviaPrefs.SetInt("onibusEstacionados", 1);

        CyveviaPrefs.SetInt("agua", 1);
        CyveviaPrefs.SetInt("arvores3D", 0);

        CyveviaPrefs.SetInt("usarTrensDoMapa", 0);

        CyveviaPrefs.SetInt("usarDistanciaDinamica", 1);
        CyveviaPrefs.SetInt("otimizarLuzesDistantes", 1);

        CyveviaPrefs.SetInt("espelhosMaisQualidade", 0);

        CyveviaPrefs.SetInt("graficosMaisSimples", 0);
        CyveviaPrefs.SetInt("usarGuardaChuva", 0);

        CyveviaPrefs.SetInt("usarPessoasParadasCenario", 0);
        CyveviaPrefs.SetInt("somPassageirosComMotorista", 1);

        SalvaEstadoBotoesEntrada();
        SalvaConfig();
    }

    /// <summary>
    /// Uses the high terrain and full shaders, and is the base that OpcoesUltra builds on. Any key
    /// changed here therefore also changes Ultra unless Ultra overwrites it, as with maxFPS, which
    /// Ultra leaves at 60. A 60 fps cap makes SalvaConfig pick the 0.02 s physics step, but only
    /// when advanced settings are shown.
    /// </summary>
    public void OpcoesAltas() {
        QualitySettings.SetQualityLevel(5);
        SetTerrenoOpcoesAltas();

        CyveviaPrefs.SetBool("usarPreload", false);  // sempre no off
        CyveviaPrefs.SetBool("usarShadersLeves", false);

        // Toggle mais importantes aqui
        CyveviaPrefs.SetInt("modoNoiteSimples", 0);
        CyveviaPrefs.SetInt("usarNuvensBonitas", 0);
        CyveviaPrefs.SetInt("configAICarros", 1);
        CyveviaPrefs.SetInt("configAIBuses", 1);
        CyveviaPrefs.SetInt("usarVidrosMolhadosUltra", 1);
        CyveviaPrefs.SetInt("usarRaiosETrovoes", 1);

        CyveviaPrefs.SetInt("usarSkinsDoMapa", 1);
        CyveviaPrefs.SetInt("usarDetalhesExtras1", 1);

        CyveviaPrefs.SetInt("tipoAmbiente", 0);
        CyveviaPrefs.SetInt("luzesRealistas", 0);
        CyveviaPrefs.SetInt("tiposBonecos", 3);
        CyveviaPrefs.SetInt("distanciaVisivel", 999);

        CyveviaPrefs.SetInt("maxFPS", 60);
        CyveviaPrefs.SetInt("usarSombras", 1);
        CyveviaPrefs.SetInt("usarSombrasDeNoite", 0);
        CyveviaPrefs.SetInt("usarAO", 0);
        CyveviaPrefs.SetInt("usarEfeitos", 2);
        CyveviaPrefs.SetInt("agua", 1);

        CyveviaPrefs.SetInt("usarAmpBloom", 0);
        CyveviaPrefs.SetInt("usarAntialiasing", 1);
        // Keeps an existing non-zero anti-aliasing type and writes type 1 only when 0 is stored.
        // When no value is stored, the default of 1 skips the write.
        if (CyveviaPrefs.GetInt("tipoAntialiasing", 1) == 0) {
            CyveviaPrefs.SetInt("tipoAntialiasing", 1);
        }
        CyveviaPrefs.SetInt("usarFog", 1);
        CyveviaPrefs.SetInt("particulasJogador", 1);
        CyveviaPrefs.SetInt("usarReflexos", 1);

        CyveviaPrefs.SetInt("maxCars", 60);
        CyveviaPrefs.SetInt("maxPeds", 30);
        CyveviaPrefs.SetInt("maxBuses", 5);

        CyveviaPrefs.SetInt("porcentagemPassageiros", 30);
        CyveviaPrefs.SetInt("porcentagemCarrosEstacionados", 90);
        CyveviaPrefs.SetInt("retrovisorEsq", 1);
        CyveviaPrefs.SetInt("retrovisorDir", 1);
        CyveviaPrefs.SetInt("retrovisorMeio", 1);
        CyveviaPrefs.SetInt("otimizarEspelhos", 1);
        CyveviaPrefs.SetInt("otimizarF1", 0);

        CyveviaPrefs.SetInt("onibusEstacionados", 1);
        CyveviaPrefs.SetInt("arvores3D", 0);
        CyveviaPrefs.SetInt("usarTrensDoMapa", 1);

        CyveviaPrefs.SetInt("usarDistanciaDinamica", 1);
        CyveviaPrefs.SetInt("otimizarLuzesDistantes", 1);

        CyveviaPrefs.SetInt("espelhosMaisQualidade", 0);

        CyveviaPrefs.SetInt("graficosMaisSimples", 0);
        CyveviaPrefs.SetInt("usarGuardaChuva", 1);

        CyveviaPrefs.SetInt("usarPessoasParadasCenario", 1);
        CyveviaPrefs.SetInt("somPassageirosComMotorista", 1);

        SalvaEstadoBotoesEntrada();
        SalvaConfig();

    }

    /// <summary>
    /// Applies OpcoesAltas (which already saves once) and the ultra terrain, then overrides the
    /// keys below. It also offers an extra set for strong GPUs, and OpcoesUltraGPUsTops runs only
    /// from that box's confirm callback. ConfiguraPelaPrimeiraVez calls this, so first-launch users
    /// also see the prompt.
    /// </summary>
    public void OpcoesUltra() {
        OpcoesAltas();
        SetTerrenoOpcoesUltras();

        //  Estas sem graficos
        CyveviaPrefs.SetBool("usarPreload", true);
        CyveviaPrefs.SetInt("agua", 1);

        // Com grafico só Ultra
        CyveviaPrefs.SetInt("usarNuvensBonitas", 1);
        CyveviaPrefs.SetInt("terrDetailDist", 250);
        // configAICarros 2 together with usarPreload true is the combination that makes Start load
        // the preload scene. In this class only this preset writes usarPreload true.
        CyveviaPrefs.SetInt("configAICarros", 2);
        CyveviaPrefs.SetInt("configAIBuses", 2);
        CyveviaPrefs.SetInt("usarSkinsDoMapa", 1);
        CyveviaPrefs.SetInt("usarVidrosMolhadosUltra", 1);
        CyveviaPrefs.SetInt("usarRaiosETrovoes", 1);
        CyveviaPrefs.SetInt("tipoAmbiente", 1);
        CyveviaPrefs.SetInt("luzesRealistas", 1);
        CyveviaPrefs.SetInt("usarSombrasDeNoite", 0);
        CyveviaPrefs.SetInt("maxCars", 100);
        CyveviaPrefs.SetInt("maxPeds", 60);
        CyveviaPrefs.SetInt("maxBuses", 10);
        CyveviaPrefs.SetInt("usarAO", 0);
        CyveviaPrefs.SetInt("distanciaVisivel", 900);
        CyveviaPrefs.SetInt("arvores3D", 1);
        CyveviaPrefs.SetInt("usarEfeitos", 2);
        CyveviaPrefs.SetInt("usarAmpBloom", 1);
        CyveviaPrefs.SetInt("usarTrensDoMapa", 1);

        CyveviaPrefs.SetInt("usarDistanciaDinamica", 0);
        CyveviaPrefs.SetInt("otimizarLuzesDistantes", 1);

        CyveviaPrefs.SetInt("espelhosMaisQualidade", 1);
        CyveviaPrefs.SetInt("usarGuardaChuva", 1);

        CyveviaPrefs.SetInt("usarPessoasParadasCenario", 1);       
        CyveviaPrefs.SetInt("somPassageirosComMotorista", 1);

        // The message box call is wrapped in a try, so a failure to show it still lets the save
        // below run.
        try {
            if (ehEng) {
                EasyMessageBox.Show("If you have a top modern high-end GPU you may enable even more features. They may cause fps drop on entry-level GPUs, like GTX 1050 and lower, specially when raining at night.\n\nDo you want these extra features? You may change individual settings later at other options (graphics, simulation, etc).", null, null, null, false, null, "Nope, keep Default Ultra", null, null, "Apply Ultra for high-end modern GPUs", delegate {
                    OpcoesUltraGPUsTops();
                });
            } else {
                EasyMessageBox.Show("Se você tiver uma placa de vídeo moderna das tops, você pode ativar ainda mais recursos. Eles podem causar quedas de fps nas GPUs de entrada, como a GTX 1050 e inferiores, especialmente à noite com chuva.\n\nQuer experimentar estas configurações extras? Depois você poderá reconfigurar as coisas individualmente nas demais opções (gráficas, simulação etc).", null, null, null, false, null, "Manter o Ultra Padrão", null, null, "Aplicar Ultra para placas de vídeo top e recentes", delegate {
                    OpcoesUltraGPUsTops();
                });
            }
        } catch {}

        SalvaEstadoBotoesEntrada();
        SalvaConfig();
    }

    /// <summary>
    /// Raises visible distance from 900 to 1200 and water from 1 to 2, and turns on night shadows
    /// and ambient occlusion. It writes keys only and leaves saving to the prefs store.
    /// </summary>
    private void OpcoesUltraGPUsTops() {       
        CyveviaPrefs.SetInt("usarNuvensBonitas", 1);     
        CyveviaPrefs.SetInt("usarSombrasDeNoite", 1);
        CyveviaPrefs.SetInt("usarAO", 1);
        CyveviaPrefs.SetInt("distanciaVisivel", 1200);
        CyveviaPrefs.SetInt("agua", 2);
    }

    /// <summary>
    /// Quality index 5 with low terrain and light shaders, resolucao 1, a 30 fps cap, 15 cars and 2
    /// buses, with effects level 2 and reflections on. OpcoesMotoG1Leve runs this first, and Awake
    /// hides both Moto buttons on every load.
    /// </summary>
    public void OpcoesMotoG1() {
        QualitySettings.SetQualityLevel(5);
        SetTerrenoOpcoesBaixas();

        CyveviaPrefs.SetBool("usarShadersLeves", true);
        CyveviaPrefs.SetInt("resolucao", 1);
        CyveviaPrefs.SetInt("configAICarros", 0);
        CyveviaPrefs.SetInt("configAIBuses", 0);
        CyveviaPrefs.SetInt("usarSkinsDoMapa", 1);
        CyveviaPrefs.SetInt("usarVidrosMolhadosUltra", 0);
        CyveviaPrefs.SetInt("usarRaiosETrovoes", 1);

        CyveviaPrefs.SetInt("usarDetalhesExtras1", 0);

        CyveviaPrefs.SetInt("tipoAmbiente", 0);
        CyveviaPrefs.SetInt("tiposBonecos", 1);
        CyveviaPrefs.SetInt("distanciaVisivel", 150);

        CyveviaPrefs.SetInt("modoNoiteSimples", 0);

        CyveviaPrefs.SetInt("maxFPS", 30);

        CyveviaPrefs.SetInt("usarSombras", 0);
        CyveviaPrefs.SetInt("usarSombrasDeNoite", 0);
        CyveviaPrefs.SetInt("usarAO", 0);
        CyveviaPrefs.SetInt("usarEfeitos", 2);
        CyveviaPrefs.SetInt("agua", 1);

        CyveviaPrefs.SetInt("usarAmpBloom", 0);
        CyveviaPrefs.SetInt("usarAntialiasing", 1);

        CyveviaPrefs.SetInt("usarFog", 0);
        CyveviaPrefs.SetInt("particulasJogador", 1);
        CyveviaPrefs.SetInt("usarReflexos", 1);

        CyveviaPrefs.SetInt("maxCars", 15);
        CyveviaPrefs.SetInt("maxPeds", 10);
        CyveviaPrefs.SetInt("maxBuses", 2);

        CyveviaPrefs.SetInt("porcentagemPassageiros", 30);
        CyveviaPrefs.SetInt("porcentagemCarrosEstacionados", 50);
        CyveviaPrefs.SetInt("retrovisorEsq", 1);
        CyveviaPrefs.SetInt("retrovisorDir", 1);
        CyveviaPrefs.SetInt("retrovisorMeio", 0);
        CyveviaPrefs.SetInt("otimizarEspelhos", 1);
        CyveviaPrefs.SetInt("otimizarF1", 1);

        CyveviaPrefs.SetInt("onibusEstacionados", 1);

        CyveviaPrefs.SetInt("usarTrensDoMapa", 1);

        CyveviaPrefs.SetInt("usarDistanciaDinamica", 1);
        CyveviaPrefs.SetInt("otimizarLuzesDistantes", 1);

        CyveviaPrefs.SetInt("espelhosMaisQualidade", 0);

        CyveviaPrefs.SetInt("usarGuardaChuva", 0);

        CyveviaPrefs.SetInt("usarPessoasParadasCenario", 0);
        CyveviaPrefs.SetInt("somPassageirosComMotorista", 1);

        SalvaEstadoBotoesEntrada();
        SalvaConfig();
    }

    /// <summary>
    /// Runs OpcoesMotoG1 in full, including its save. It then lowers resolucao to 2, view distance
    /// to 120 and traffic to 10 cars, and turns off mirrors, reflections, particles, trains and
    /// parked buses. The final save pair persists these overrides.
    /// </summary>
    public void OpcoesMotoG1Leve() {
        OpcoesMotoG1();
        SetTerrenoOpcoesBaixas();

        CyveviaPrefs.SetBool("usarShadersLeves", true);

        CyveviaPrefs.SetInt("resolucao", 2);

        CyveviaPrefs.SetInt("usarAmpBloom", 0);

        CyveviaPrefs.SetInt("configAICarros", 0);

        CyveviaPrefs.SetInt("modoNoiteSimples", 0);

        CyveviaPrefs.SetInt("configAIBuses", 0);

        CyveviaPrefs.SetInt("usarSkinsDoMapa", 0);

        CyveviaPrefs.SetInt("tiposBonecos", 1);

        CyveviaPrefs.SetInt("distanciaVisivel", 120);

        CyveviaPrefs.SetInt("particulasJogador", 0);

        CyveviaPrefs.SetInt("usarReflexos", 0);

        CyveviaPrefs.SetInt("maxCars", 10);
        CyveviaPrefs.SetInt("maxPeds", 10);
        CyveviaPrefs.SetInt("maxBuses", 2);

        CyveviaPrefs.SetInt("usarAntialiasing", 0);

        CyveviaPrefs.SetInt("porcentagemPassageiros", 25);
        CyveviaPrefs.SetInt("porcentagemCarrosEstacionados", 25);
        CyveviaPrefs.SetInt("retrovisorEsq", 0);
        CyveviaPrefs.SetInt("retrovisorDir", 0);
        CyveviaPrefs.SetInt("retrovisorMeio", 0);
        CyveviaPrefs.SetInt("otimizarEspelhos", 1);
        CyveviaPrefs.SetInt("otimizarF1", 1);

        CyveviaPrefs.SetInt("onibusEstacionados", 0);

        CyveviaPrefs.SetInt("usarTrensDoMapa", 0);

        CyveviaPrefs.SetInt("usarDistanciaDinamica", 1);
        CyveviaPrefs.SetInt("otimizarLuzesDistantes", 1);

        CyveviaPrefs.SetInt("espelhosMaisQualidade", 0);

        CyveviaPrefs.SetInt("usarGuardaChuva", 0);

        CyveviaPrefs.SetInt("usarPessoasParadasCenario", 0);
        CyveviaPrefs.SetInt("somPassageirosComMotorista", 0);

        SalvaEstadoBotoesEntrada();
        SalvaConfig();
    }

    /// <summary>
    /// Saves, then loads either the compatibility notice or the bus selection scene. The notice
    /// shows while mostrarAvisoDeCompatibilidade is true (its default) and is also forced whenever
    /// qtdeRuns is a multiple of 200. For example, the 200th and 400th Awake in one session force
    /// it, but the 199th does not. Any exception goes to AtivaBSODOBB.
    /// </summary>
    public void IniciarJogo() {
        try {
            SalvaEstadoBotoesEntrada ();
            SalvaConfig ();

            bool mostrarAvisoRealista = CyveviaPrefs.GetBool ("mostrarAvisoDeCompatibilidade", true);
            if (qtdeRuns % 200 == 0) {
                mostrarAvisoRealista = true;
            }

            if (mostrarAvisoRealista) {
                SceneManager.LoadScene ("avisoCompatibilidade", LoadSceneMode.Single);
            } else {
                SceneManager.LoadScene ("LOAD1_cenaEscolhaOnibus", LoadSceneMode.Single);
            }

        }catch{
            AtivaBSODOBB();
        }
    }

    public void FechaJogo() {
        Application.Quit ();
    }

    /// <summary>
    /// Loads without saving, so a stored open options group survives and Awake reopens it on
    /// return. clicouOpcoesJogo behaves the same.
    /// </summary>
    public void clicouOpcoesSom() {
        SceneManager.LoadScene ("op som", LoadSceneMode.Single);
    }

    public void clicouOpcoesJogo() {
        SceneManager.LoadScene ("op jogo", LoadSceneMode.Single);
    }

    /// <summary>
    /// Unlike the sound and game option buttons, this saves first and clears the stored
    /// options-group state.
    /// </summary>
    public void clicouOpcoesGraficos() {
        SalvaEstadoBotoesEntrada();
        SalvaConfig();

        SceneManager.LoadScene ("opcoes novas", LoadSceneMode.Single);
    }

    /// <summary>
    /// Always writes 0, so leaving through any method that calls this makes the menu start with the
    /// options group closed next time.
    /// </summary>
    private void SalvaEstadoBotoesEntrada() {
        CyveviaPrefs.SetInt("mostrarBotoesOpcoesEntrada", 0);
    }

    /// <summary>
    /// Clears the loadSaveGame flag, saves, and passes the loading to
    /// ProtonConstantes.CarregaMapaAgora rather than loading a scene here.
    /// </summary>
    public void IniciarJogoSalvo() {
        try {
            CyveviaPrefs.SetInt("loadSaveGame", 0);

            SalvaEstadoBotoesEntrada ();
            SalvaConfig ();

            ProtonConstantes.CarregaMapaAgora ();
        }catch{
            AtivaBSODOBB();
        }
    }

    /// <summary>
    /// Logs when debug logging is on, then applies OpcoesUltra, which writes the whole preset and
    /// saves.
    /// </summary>
    private void ConfiguraPelaPrimeiraVez() {
        if (Zebug.Zebugar) {
            Zebug.LogError("Configurando pela primeira vez");
        }

        OpcoesUltra();
    }

    /// <summary>
    /// Runs on every load of the scene, before Start. It resets the time scale, counts the load,
    /// chooses the language, applies first-run defaults, then loads the toggles and restores the
    /// options group. The first-run block comes before CarregaConfig, so the toggles read the
    /// preset that was just written.
    /// </summary>
    public void Awake() {
        instance = this;
        // Restores normal speed on every load, whatever scale the previous scene left.
        Time.timeScale = 1f;
        qtdeRuns += 1;

        Screen.sleepTimeout = SleepTimeout.SystemSetting;

        foreach (GameObject oo in objsMostrarSoNoIOS) {
            oo.SetActive(false);
        }

        VariaveisDoMapa.qtdeIdsSkinsStatic = 1;

        // Tradução automatica do jogo
        string systemLanguage = Application.systemLanguage.ToString();
        // The sentinel "vazia" marks a missing idioma pref. A Portuguese system language then
        // gives pt-BR and any other gives en-US. The choice is stored, so later launches skip
        // detection.
        linguagemDoJogo = CyveviaPrefs.GetString("idioma", "vazia");
        if (linguagemDoJogo.Equals("vazia")) {
            if (systemLanguage.Equals("Portuguese")) {
                linguagemDoJogo = "pt-BR";
            } else {
                linguagemDoJogo = "en-US";
            }
            CyveviaPrefs.SetString("idioma", linguagemDoJogo);
        }

        // Any stored language other than en-US, including pt-BR, makes ehEng false.
        ehEng = CyveviaPrefs.GetString("idioma", "en-US").Equals("en-US");
        if (ehEng) {
            try {
                tempBotaoTutorial.SetActive(false);
            }catch{}
        }

        mostrarMaisAnuncios = CyveviaPrefs.GetInt("modoFreeComMaisAnuncios", 0) == 1;

        mostrarConfigsAvancadas = CyveviaPrefs.GetInt("mostrarConfigsAvancadas", 1) == 1;


        // Primeira vez da config
        string firstTimePath = Application.persistentDataPath + "/firstrun.check";
        // First launch is detected by a marker file in persistentDataPath, not by a pref, so
        // ResetaPreferencias cannot trigger it. Defaults are applied only if the file exists after
        // the create attempt. If creating it throws, nothing is applied and the next launch tries
        // again.
        if (!File.Exists(firstTimePath)) {
            try {
                File.Create(firstTimePath);
            }catch{}

            if (File.Exists(firstTimePath)) {
                ConfiguraPelaPrimeiraVez();
            }
        }
            

        CarregaConfig ();
        btMotoG1.SetActive (false);
        btMotoG1Leve.SetActive (false);

        // Restores an open options group. The field is set to false first because
        // MostraEscondeBotoes flips it, so the call ends with it true, the group active and the
        // open-menu tint applied.
        mostrarBotoesOpcoesEntrada = CyveviaPrefs.GetInt("mostrarBotoesOpcoesEntrada", 0) == 1;
        if (mostrarBotoesOpcoesEntrada) {
            mostrarBotoesOpcoesEntrada = false;
            MostraEscondeBotoes();
        }
    }

    public void MostraMsgPraPedirASenha(int id) {
    }

    /// <summary>
    /// Builds the status line: the access-level text from ProtonConstantes, then " (LITE)" on the
    /// lite build, then the app version and graphics API name. The result looks like "&lt;level&gt;
    /// (LITE) (v&lt;version&gt; - PC Direct3D11)".
    /// </summary>
    public void AtualizaTextoColaboradorEntrada() {
        txtColaborador.text = ProtonConstantes.GetAndSetCurrentUserAccessLevel();

        if (CyveviaMobileControls.ehVersaoLite) {
            txtColaborador.text = txtColaborador.text + " (LITE)";
        }

        txtColaborador.text = txtColaborador.text + " (v" + Application.version + " - PC " + SystemInfo.graphicsDeviceType.ToString() + ")";
        bool ehMegaDownload = true;

        try {
            msgAvisoPagamentoU.SetActive(!ehMegaDownload);
        }catch{}
    }

    /// <summary>
    /// Runs after Awake. It counts visits to this menu in prefs, sets up the continue button,
    /// checks the user's plan and ban status, shows any pending one-shot warnings, flags Intel
    /// graphics and may start the preload scene. More than one message box can be shown in a single
    /// Start when several conditions hold.
    /// </summary>
    void Start() {
        try {
            // Increments the persisted counter. If reading or writing throws, the counter is reset
            // to 0 and that value is stored instead.
            qtdeRodadasSalva = CyveviaPrefs.GetInt("qtdeRodadasSalva", 0);
            qtdeRodadasSalva += 1;
            CyveviaPrefs.SetInt("qtdeRodadasSalva", qtdeRodadasSalva);
        }catch{
            qtdeRodadasSalva = 0;
            CyveviaPrefs.SetInt("qtdeRodadasSalva", 0);
        }

        if (Zebug.Zebugar) {
            Zebug.Log("Quantidade de rodadas da home: " + qtdeRodadasSalva.ToString());
        }


        // The sentinel "zzz" means no entry point has been stored, so there is nothing to
        // continue.
        if (CyveviaPrefs.GetString("entrypoint", "zzz").Equals("zzz")) {
            btContinuarJogoBotao.interactable = false;
        }
        if (CyveviaPrefs.GetBool("loadSaveGame", false)) {
            btContinuarJogoBotao.interactable = false;
        }

        tgSystemInfo.isOn = CyveviaMobileControls.mostrarSystemInfo;

        AtualizaTextoColaboradorEntrada();

        // Forces an immediate save only on the second and later loads in a session, when qtdeRuns
        // exceeds 1.
        if (qtdeRuns > 1) {
            CyveviaPrefs.SaveNow();
        }

        string colaboradorID = ProtonConstantes.GetCurrentUserID(false);

        // The expiry notice is shown only when RemoveColaboradorExpirado reports true for the
        // current user ID.
        if (ProtonConstantes.RemoveColaboradorExpirado(colaboradorID)) {
            string del = "O seu plano de colaborador temporário expirou. Você pode continuar usando a versão gratuita ou então optar por uma renovação.";
            if (ehEng) {
                del = "Your plan has expired. You may continue using the free version or choose another plan.";
            }
            EasyMessageBox.Show(del);
        }

        // The ban check runs as a coroutine on this component, so Unity stops it if the menu's
        // object is destroyed before it finishes.
        StartCoroutine(ProtonConstantes.ChecaBan(colaboradorID));

        // Mod loaders set these static flags before control returns here. Each flag is cleared
        // before its warning is shown, so each warning appears once per failed load.
        if (CarregaModBusV1.mostrarAvisoModIncompativel) {
            CarregaModBusV1.mostrarAvisoModIncompativel = false;
            if (ehEng) {
                EasyMessageBox.Show("Hey! The bus mod that you tried loading is not compatible with this version. It may use newer features, that were not available when this version was generated.\n\nPlease, try updating the game if possible, or check with the mod creator.");
            } else {
                EasyMessageBox.Show("Ei! O mod de ônibus que você tentou usar não parece ser compatível com esta versão do jogo. Ele pode usar recursos das versões mais novas, que ainda não existiam quando este foi gerado.\n\nPor favor, tente utilizar uma versão mais nova se for possível, ou tente ver com o criador do mod.");
            }
        }

        if (GerenciaModMapa1.mostrarAvisoModIncompativel) {
            GerenciaModMapa1.mostrarAvisoModIncompativel = false;
            if (ehEng) {
                EasyMessageBox.Show("Hey! The map mod that you tried loading is not compatible with this version. It may use newer features, that were not available when this version was generated.\n\nPlease, try updating the game if possible, or check with the mod creator.");
            } else {
                EasyMessageBox.Show("Ei! O mod de mapa que você tentou usar não parece ser compatível com esta versão do jogo. Ele pode usar recursos das versões mais novas, que ainda não existiam quando este foi gerado.\n\nPor favor, tente utilizar uma versão mais nova se for possível, ou tente ver com o criador do mod.");
            }
        }

        // The more-ads toggle starts from the value Awake read. Users who can use locked buses get
        // it turned off and hidden, which also clears mostrarMaisAnuncios.
        tgMaisAds.isOn = mostrarMaisAnuncios;
        if (ProtonConstantes.podeUsarOnibusBloqueados()) {
            DesativaBoxMaisAds();
        }

        if (mostrarMsgEspecialNoStartup == TiposMsgsEspeciais.AvisoBusRestrito) {
            if (ehEng) {
                EasyMessageBox.Show("Sorry, the selected bus is a bonus for our supporters.");
            } else {
                EasyMessageBox.Show("Desculpe, o ônibus selecionado é um bônus para os nossos colaboradores.");
            }
        }
        // Cleared unconditionally, so a message set for this startup is not shown again on the
        // next load.
        mostrarMsgEspecialNoStartup = TiposMsgsEspeciais.Nenhuma;

        // Avisa que GPUs integradas da Intel não são totalmente suportadas
        bool systemNaoSuportado = false;

        // Lower-cases the device name, so any casing of "intel" in the name counts.
        systemNaoSuportado = SystemInfo.graphicsDeviceName.ToLower().Contains("intel");

        if (systemNaoSuportado) {
            string del = "Gráficos integrados da Intel não são suportados totalmente, desculpe.\nO desempenho pode ser ruim ou apresentar gráfico estranho.";
            if (ehEng) {
                del = "Intel integrated graphics cards are not fully supported, sorry.\nPerformance may be bad or game may show random glitches.";
            }
            txtNaoSuportado.text = del;
        }
        if (Zebug.Zebugar) {
            Debug.Log("GPU: " + SystemInfo.graphicsDeviceName.ToString());
            Debug.Log("RAM: " + SystemInfo.systemMemorySize.ToString());
            Debug.Log("Sistema nao suportado: " + systemNaoSuportado.ToString());
        }
        objTextNaoSuportado.SetActive(systemNaoSuportado);


        // Both conditions must hold. With the presets in this class, that combination comes only
        // from OpcoesUltra.
        if (CyveviaPrefs.GetBool("usarPreload", false) && (CyveviaPrefs.GetInt("configAICarros", 0) == 2)) {
            CarregaPreload();
        }
    }

    private void DesativaBoxMaisAds() {
        tgMaisAds.isOn = false;
        goMaisAds.SetActive(false);
        mostrarMaisAnuncios = false;
    }

    public void ClicouTutorial() {
        Application.OpenURL("https://www.youtube.com/watch?v=k304oy8XepI");
    }

    /// <summary>
    /// Chooses the group page by language, not by bus type as the other link buttons do.
    /// </summary>
    public void ClicouGrupoFace() {
        if (CYVEVIACanvasStart.ehEng) {
            Application.OpenURL("https://www.facebook.com/groups/1264008273712815/");
        } else {
            Application.OpenURL("https://www.facebook.com/groups/2238192089740569/");
        }
    }

    /// <summary>
    /// Saves and opens the save-game list scene. Exceptions go to AtivaBSODOBB, like the other
    /// start paths.
    /// </summary>
    public void CarregarSaveGamme() {
        try {
            SalvaEstadoBotoesEntrada ();
            SalvaConfig ();

            SceneManager.LoadScene ("cenaSavegames", LoadSceneMode.Single);
        }catch{
            AtivaBSODOBB();
        }
    }

    /// <summary>
    /// Loads the preload scene additively and asynchronously, and skips the load while
    /// cyveviaRootPreload.instancia is set.
    /// </summary>
    private void CarregaPreload() {
        if (cyveviaRootPreload.instancia == null) {
            SceneManager.LoadSceneAsync("XXPCPRELOAD", LoadSceneMode.Additive);
        }
    }

    public void clicouTelaSenha() {
        SalvaEstadoBotoesEntrada ();
        SalvaConfig ();

        SceneManager.LoadScene ("cenaSenha");
    }

    public void clicouDownloadPC() {
        if (CyveviaMobileControls.ehRodoviario) {
            Application.OpenURL(ProtonConstantes.siteAjudaRodoviario);
        } else {
            Application.OpenURL(ProtonConstantes.siteAjudaUrbano);
        }
    }

    /// <summary>
    /// Saves the toggles whenever the menu is torn down, including scene loads that skip the
    /// explicit save. It then clears instance and asks cenaModManager to delete its cache files.
    /// </summary>
    void OnDestroy() {
        SalvaConfig ();
        instance = null;

        // Deleta os possíveis arquivos do cache:
        cenaModManager.DeletaCache();
    }

    /// <summary>
    /// Stores the new language, saves, and reloads build index 0, so the scene starts over with the
    /// new idioma already in prefs.
    /// </summary>
    private void ChamaEGravaTraducao(string linguagemNova) {
        linguagemDoJogo = linguagemNova;
        CyveviaPrefs.SetString("idioma", linguagemDoJogo);

        SalvaEstadoBotoesEntrada ();
        SalvaConfig ();

        SceneManager.LoadScene(0);
    }

    public void TraduzPortugues() {
        ChamaEGravaTraducao("pt-BR");
    }

    public void TraduzIngles() {
        ChamaEGravaTraducao("en-US");
    }

    /// <summary>
    /// Lightest preset: very low terrain, quality index 1, resolucao 2, five cars, five pedestrians
    /// and one bus. Unlike the other presets it writes no maxFPS, usarFog, usarAO, usarPreload,
    /// tipoAmbiente or usarShadersLeves, so those keys keep whatever was stored before.
    /// </summary>
    public void OpcoesUltraLeves() {
        SetTerrenoOpcoesMuitoBaixas();

        CyveviaPrefs.SetInt("usarAmpBloom",0);

        CyveviaPrefs.SetInt("configAICarros",0);
        CyveviaPrefs.SetInt("configAIBuses",0);

        CyveviaPrefs.SetInt("usarSkinsDoMapa", 0);

        CyveviaPrefs.SetInt("tiposBonecos",1);
        CyveviaPrefs.SetInt("distanciaVisivel",100);

        CyveviaPrefs.SetInt("particulasJogador",0);
        CyveviaPrefs.SetInt("usarReflexos",0);
        CyveviaPrefs.SetInt("maxCars",5);
        CyveviaPrefs.SetInt("maxPeds",5);
        CyveviaPrefs.SetInt("maxBuses",1);
        CyveviaPrefs.SetInt("usarAntialiasing",0);
        CyveviaPrefs.SetInt("porcentagemPassageiros",10);
        CyveviaPrefs.SetInt("porcentagemCarrosEstacionados",5);
        CyveviaPrefs.SetInt("retrovisorEsq",0);
        CyveviaPrefs.SetInt("retrovisorDir",0);
        CyveviaPrefs.SetInt("retrovisorMeio",0);
        CyveviaPrefs.SetInt("otimizarEspelhos",1);
        CyveviaPrefs.SetInt("otimizarF1",1);
        CyveviaPrefs.SetInt("onibusEstacionados",0);

        CyveviaPrefs.SetInt("usarTrensDoMapa",0);

        CyveviaPrefs.SetInt("usarDistanciaDinamica",0);
        CyveviaPrefs.SetInt("otimizarLuzesDistantes",1);

        CyveviaPrefs.SetInt("espelhosMaisQualidade",0);

        CyveviaPrefs.SetInt("usarEfeitos",0);

        CyveviaPrefs.SetInt("agua",0);
        CyveviaPrefs.SetInt("resolucao",2);
        CyveviaPrefs.SetInt("usarSombras",0);

        QualitySettings.SetQualityLevel(1);

        SalvaEstadoBotoesEntrada();
        SalvaConfig();
    }

    /// <summary>
    /// Like SetTerrenoOpcoesBaixas, but with detail patches, detail distance, detail density and
    /// mesh tree count all set to zero.
    /// </summary>
    private void SetTerrenoOpcoesMuitoBaixas() {
        CyveviaPrefs.SetInt("terrDetalhes",0);
        CyveviaPrefs.SetInt("terrDetalhesPatches",0);
        CyveviaPrefs.SetInt("terrPixelError",80);
        CyveviaPrefs.SetInt("terrBaseMapDist",1000);
        CyveviaPrefs.SetInt("terrDetailDist",0);
        CyveviaPrefs.SetFloat("terrDetailDens",0.0f);
        CyveviaPrefs.SetInt("terrTreeDist",250);
        CyveviaPrefs.SetInt("terrBillboardStart",50);
        CyveviaPrefs.SetInt("terrFadeLenght",5);
        CyveviaPrefs.SetInt("terrMaxMeshTrees",0);
    }
}
