/*
 * Builds the options screen: it copies stored preferences into Unity UI toggles and sliders, lets
 * the player change them, and writes them back when leaving. Awake first detects the platform,
 * because CarregaConfig reads those flags, and then shows the graphics tab. CarregaConfig reads
 * each key from CyveviaPrefs, then overrides choices the platform does not allow, then applies the
 * hidden-option lock and the paid-content lock, and last fills the slider labels. SalvaConfig runs
 * the other way: it turns each toggle group back into an integer index or a bool under the same
 * keys and commits with SaveNow. The Escape key and clicouVoltar both save and then return to
 * scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using static MEPAI_Traffic_System_Controller;
using UnityEngine.SceneManagement;

public class CenaOpcoesNovas : MonoBehaviour {

    /// <summary>
    /// Platform flags set once in Awake and read by CarregaConfig and
    /// TravaDestravaOpcoesOcultasAndroid to decide which options get forced and locked.
    /// </summary>
    bool ehAndroid, ehIOS;

    /// <summary>
    /// Starts true but Awake overwrites it: it ends up true only when the platform is neither
    /// Android nor iPhone.
    /// </summary>
    bool ehPC = true;

    /// <summary>
    /// Scroll view whose vertical position RolaTela resets whenever the visible tab changes.
    /// </summary>
    public ScrollRect scrollRect;
    public GameObject[] botoesPC, botoesAndroid;
    public GameObject grupoOpcoesGraficas;
    public GameObject grupoOpcoesSimulacao;
    public GameObject grupoOpcoesSom;
    public GameObject grupoOpcoesExtras;

    /// <summary>
    /// Shown or hidden as a block by BloqueiaControlesPagos, depending on the result of
    /// ProtonConstantes.EhColaboradorOuModoFreeComMaisAds.
    /// </summary>
    public GameObject[] iconesSoDeColaborador;

    [Header("GRAFICAS")]
    public Toggle qual0;
    public Toggle qual1;
    public Toggle qual2;
    public Toggle qual3;
    public Toggle qual4, qual5, qual6;
    /// <summary>
    /// Holds the visible distance in metres; AtualizaDadosSliders switches its label to kilometres
    /// from 1000 up.
    /// </summary>
    public Slider sliderVisibilidade;
    public Text tSliderVisibilidade;
    public Toggle sombrasDia;
    public Toggle sombrasNoite;
    public Toggle reflexos;
    public Toggle otimizarLuzes;
    public Toggle ambientOcclusion;
    public Toggle particulas;
    public Toggle antiAliasing;
    public Toggle fog;
    public Toggle chuvaMelhor;
    public Toggle arvoresPC;
    public Toggle xFrame;
    /// <summary>
    /// Frame-cap choices; the stored value is a number, so loading maps ranges onto these toggles
    /// and saving maps the checked toggle back to a number.
    /// </summary>
    public Toggle fps24;
    public Toggle fps30;
    public Toggle fps60;
    public Toggle fps90;
    public Toggle fps999;
    /// <summary>
    /// Render-scale choices stored as index 0 (100) to 3 (25) under the key "resolucao".
    /// </summary>
    public Toggle resolucao100;
    public Toggle resolucao75;
    public Toggle resolucao50;
    public Toggle resolucao25;
    public Toggle aguaBaixa;
    public Toggle aguaMedia;
    public Toggle aguaAlta;
    public Toggle raiosETrovoes;

    [Header("SIMULACAO")]
    public Slider sliderMaxCarros;
    public Text tSliderMaxCarros;
    public Slider sliderMaxPedestres;
    public Text tSliderMaxPedestres;
    public Slider sliderMaxPassageiros;
    public Text tSliderMaxPassageiros;
    public Slider sliderMaxOnibus;
    public Text tSliderMaxOnibus;
    public Slider sliderMaxCarrosEstacionados;
    public Text tSliderMaxCarrosEstacionados;
    public Toggle espelhoEsquerdo;
    public Toggle espelhoDireito;
    public Toggle espelhoMeio;
    public Toggle espelhoLongaDistancia;
    public Toggle otimizarEspelhos;
    public Toggle pessoasGuardaChuva;
    public Toggle trensNoCenario;
    public Toggle onibusEstacionados;
    public Toggle pessoasNoCenario;
    public Toggle pontosADireitaCorredores;
    public Toggle travaDasPortas;
    public Toggle girarCameraComVolante;
    public Toggle movimentoDaCabeca;
    public Toggle camVoltaSozinha;
    public Toggle desligarSetas;

    [Header("SOM")]
    public Toggle somAmbiente;
    public Toggle somVeiculos;
    public Toggle somTrepidacoes;
    public Toggle somParadaSolicitada;
    public Toggle somValidadorCatraca;
    public Toggle somPisadaFreio;
    public Toggle somPassageirosEntreSi;
    public Toggle somPassageirosMotorista;

    [Header("VOZES")]
    public Slider vozSaudacoes;
    public Slider vozDespedidas;
    public Slider vozPassouDoPonto;
    public Slider vozVelocidadeAlta;
    public Slider vozVelocidadeBaixa;
    public Slider vozReclamacoes;
    public Slider vozFreadas;
    /// <summary>
    /// Defaults for the voice sliders, used both as fallbacks when a key is missing on load and as
    /// the values ResetaOpcoes restores.
    /// </summary>
    float defSaudacoes = 20; float defDespedidas = 300; float defPassouDoPonto = 5; float defVelocidadeAlta = 25; float defVelocidadeBaixa = 25; float defReclamacoes = 20; float defFreadas = 10;

    [Header("EXTRAS")]
    public Toggle pessoasLow;
    public Toggle pessoasMid;
    public Toggle pessoasHigh, pessoasExtras;
    public Toggle carrosSimples, carrosMedios, carrosDetalhados;
    public Toggle onibusSimples, onibusMedios, onibusDetalhados;
    public Toggle dianoiteSimples, dianoiteEnviroSemLuz, dianoiteEnviroComLuz;
    public Toggle corAmbienteBaseadaNoCeu;
    public Toggle noiteClara, noiteEscura, noiteDinamica;
    public Toggle efeitosNenhum, efeitosSleek, efeitosTest, efeitosUnity;
    public Toggle aaNenhum, aaFXAA, aaSMAA, aaTAA;
    public Toggle aceleradorProgressivo;
    public Toggle freioProgressivo;
    public Toggle suavizarAcelerador;
    public Toggle bloomGlaresFlares;
    /// <summary>
    /// CarregaConfig always unchecks this one, so a saved "temColisao" value is never shown back to
    /// the player.
    /// </summary>
    public Toggle colisao;
    public Toggle cacheNaRAM;
    public Toggle assistenteDirecao;
    public Toggle assistenteESC;
    public Toggle assistenteASR;
    public Toggle assistenteTCS;
    public Toggle assistenteABS;
    public Toggle inverterAceleradorEmbreagemThrustmaster;
    public Slider multiplicadorFreioG29;
    /// <summary>
    /// On mobile this toggle decides whether TravaDestravaOpcoesOcultasAndroid locks the higher
    /// FPS, full resolution and large-texture options.
    /// </summary>
    public Toggle destravarOpcoesOcultas;
    public Toggle forceVertexLit;
    public Toggle carregarTexturasGrandes;
    public Toggle texOriginais;
    public Toggle tex2048;
    public Toggle tex1024;
    public Toggle tex512;
    public Toggle tex256;
    public Toggle debugAtivado;
    
    /// <summary>
    /// Runs only when cacheNaRAM has just been unchecked; it tears down the preload root at once
    /// instead of waiting for the next save.
    /// </summary>
    public void cacheNaRAMDesmarcou() {
        if (!cacheNaRAM.isOn) {
            try {
                // Any exception from the check or the destroy call is swallowed, so the toggle
                // change never breaks the screen.
                if (cyveviaRootPreload.instancia != null) cyveviaRootPreload.DestroiASiMesmo();
            } catch (System.Exception e) {
            }
        }
    }

    /// <summary>
    /// Tab switcher: 0 graphics, 1 simulation, 2 sound, 3 extras. Every group is hidden first, so
    /// only the requested one stays active.
    /// </summary>
    public void RolaTela(int tipoOpcoes) {

        grupoOpcoesGraficas.SetActive(false);
        grupoOpcoesSimulacao.SetActive(false);
        grupoOpcoesSom.SetActive(false);
        grupoOpcoesExtras.SetActive(false);

        // An index outside 0 to 3 matches no case and leaves all four groups hidden.
        switch (tipoOpcoes) {
            case 0:
                grupoOpcoesGraficas.SetActive(true);
                break;
            case 1:
                grupoOpcoesSimulacao.SetActive(true);
                break;
            case 2:
                grupoOpcoesSom.SetActive(true);
                break;
            case 3:
                grupoOpcoesExtras.SetActive(true);
                break;
        }

        // In Unity a vertical normalized position of 1 is the top, so every tab opens scrolled to
        // its start.
        scrollRect.verticalNormalizedPosition = 1;

    }

    /// <summary>
    /// Polls once per frame so Escape, which also receives the Android back button in Unity, acts
    /// like the back button on screen.
    /// </summary>
    public void Update() {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Uses key-up rather than key-down, so the scene change happens once per press.
            clicouVoltar();
        }

    }

    /// <summary>
    /// Leaves the options screen for the scene at build index 0.
    /// </summary>
    public void clicouVoltar() {
        // Saving has to come before LoadScene, because loading a single scene destroys this object
        // together with the UI values that SalvaConfig reads.
        SalvaConfig();
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Setup order matters: the platform flags feed CarregaConfig, and CarregaConfig has to fill
    /// the widgets before any tab is shown.
    /// </summary>
    void Awake()
    {
        
        // Anything that is not Android or iPhone counts as PC, including the editor and desktop
        // players.
        ehAndroid = Application.platform == RuntimePlatform.Android;
        ehIOS = Application.platform == RuntimePlatform.IPhonePlayer;
        ehPC = !ehAndroid && !ehIOS;

        // Loading also applies the platform overrides and locks, so the player sees the corrected
        // values from the first frame.
        CarregaConfig();
        RolaTela(0);

        // The ad call sits in a try with an empty catch, so a missing or failing ad instance never
        // stops the options screen from opening.
        try  {
            if (gAds.instance != null)  gAds.instance.MostraAdExtra();
        } catch (System.Exception e ) {

        }

    }

    /// <summary>
    /// Rewrites the labels next to the sliders from their current values; CarregaConfig calls it at
    /// the end so the labels match the loaded values.
    /// </summary>
    public void AtualizaDadosSliders()
    {

        //Distancia visivel
        float tempoVisibilidade = sliderVisibilidade.value;

        // Distance label example: 1500 becomes "1.50km" and 150 becomes "150m"; the decimal
        // separator comes from the current culture.
        if (tempoVisibilidade >= 1000) {
            tSliderVisibilidade.text = (tempoVisibilidade / 1000f).ToString("0.00") + "km";
        } else {
            tSliderVisibilidade.text = Mathf.RoundToInt(tempoVisibilidade).ToString() + "m";
        }

        // The counts are shown as the raw slider value, so a slider that is not whole-number only
        // can show decimals here.
        tSliderMaxCarros.text           = sliderMaxCarros.value.ToString();
        tSliderMaxPedestres.text        = sliderMaxPedestres.value.ToString();
        // The passenger and parked-car sliders hold percentages, so only those two labels get a
        // "%" suffix.
        tSliderMaxPassageiros.text      = sliderMaxPassageiros.value.ToString() + "%";
        tSliderMaxOnibus.text           = sliderMaxOnibus.value.ToString();
        tSliderMaxCarrosEstacionados.text = sliderMaxCarrosEstacionados.value.ToString() + "%";
    }

    public void PresetBaixo() {

    }

    public void PresetMedio() {

    }

    public void PresetAlto() {

    }

    public void PresetUltra() {

    }

    public void PresetAndroidSuperLeve() {

    }

    public void PresetAndroidLeve() {

    }

    public void PresetAndroidBom() {

    }

    /// <summary>
    /// Reads every stored option into its widget. Groups of mutually exclusive toggles are set by
    /// an explicit switch that turns one on and the rest off, and then platform rules and the two
    /// lock methods may override what was loaded.
    /// </summary>
    void CarregaConfig()  {
        
        int qualidadeEscolhida = QualitySettings.GetQualityLevel();

        // Clearing every quality toggle first means that, for a level above 6, none of them stays
        // checked, and SalvaConfig then leaves the quality level as it is.
        qual0.isOn = false; qual1.isOn = false; qual2.isOn = false; qual3.isOn = false;
        qual4.isOn = false; qual5.isOn = false; qual6.isOn = false;
        
        // The current level comes from QualitySettings itself and not from CyveviaPrefs, so it
        // reflects whatever level is active right now.
        switch (qualidadeEscolhida)  {
            case 0:
                qual0.isOn = true;
                break;
            case 1:
                qual1.isOn = true;
                break;
            case 2:
                qual2.isOn = true;
                break;
            case 3:
                qual3.isOn = true;
                break;
            case 4:
                qual4.isOn = true;
                break;
            case 5:
                qual5.isOn = true;
                break;
            case 6:
                qual6.isOn = true;
                break;
        }

        // Default 150 when the key is missing, which AtualizaDadosSliders shows as "150m".
        sliderVisibilidade.value = CyveviaPrefs.GetInt("distanciaVisivel", 150);

        // Most flags are stored as integers and count as on only when they equal exactly 1; the
        // second argument is the fallback when the key is missing.
        sombrasDia.isOn             = CyveviaPrefs.GetInt("usarSombras", 0)     == 1 ? true : false;
        sombrasNoite.isOn           = CyveviaPrefs.GetInt("usarSombrasDeNoite", 0) == 1 ? true : false;
        reflexos.isOn               = CyveviaPrefs.GetInt("usarReflexos", 0)    == 1 ? true : false;
        otimizarLuzes.isOn          = CyveviaPrefs.GetInt("otimizarLuzesDistantes", 1) == 1 ? true : false;
        ambientOcclusion.isOn       = CyveviaPrefs.GetInt("usarAO", 0)  == 1 ? true : false;
        particulas.isOn             = CyveviaPrefs.GetInt("particulasJogador", 0) == 1 ? true : false;
        antiAliasing.isOn           = CyveviaPrefs.GetInt("usarAntialiasing", 1) == 1 ? true : false;
        fog.isOn                    = CyveviaPrefs.GetInt("usarFog", 0) == 1 ? true : false;
        chuvaMelhor.isOn            = CyveviaPrefs.GetInt("usarVidrosMolhadosUltra", 0) == 1 ? true : false;
        arvoresPC.isOn              = CyveviaPrefs.GetInt("arvores3D", 0) == 1 ? true : false;
        xFrame.isOn                 = CyveviaPrefs.GetInt("usarXFrameAccelerator", 0) == 1 ? true : false;

        //MaxFPS
        int fpsAtual = CyveviaPrefs.GetInt("maxFPS", 30);

        // Thresholds bucket any stored cap: above 90 selects unlimited, exactly 90 selects 90, 60
        // to 89 selects 60, 30 to 59 selects 30, and anything lower, including 0 or negatives,
        // selects 24. For example, 75 loads as the 60 toggle.
        if (fpsAtual > 90)
        {
            fps999.isOn = true; fps24.isOn = false; fps30.isOn = false; fps60.isOn = false; fps90.isOn = false;
        }
        else if (fpsAtual > 89)
        {
            fps90.isOn = true; fps24.isOn = false; fps30.isOn = false; fps60.isOn = false; fps999.isOn = false;
        }
        else if (fpsAtual > 59)
        {
            fps60.isOn = true; fps24.isOn = false; fps30.isOn = false; fps90.isOn = false; fps999.isOn = false;
        }
        else if (fpsAtual > 29)
        {
            fps30.isOn = true; fps24.isOn = false; fps60.isOn = false; fps90.isOn = false; fps999.isOn = false;
        }
        else
        {
            fps24.isOn = true; fps30.isOn = false; fps60.isOn = false; fps90.isOn = false; fps999.isOn = false;
        }

        //Resolucao
        int resolucaoAtual = 1;
        // The fallback differs by platform: mobile defaults to index 1 (75%) and PC to index 0
        // (100%).
        if (ehAndroid || ehIOS)
        {
            resolucaoAtual = CyveviaPrefs.GetInt("resolucao", 1);
        }
        else
        {
            resolucaoAtual = CyveviaPrefs.GetInt("resolucao", 0);
        }

        // A stored index outside 0 to 3 matches no case and leaves the resolution toggles as the
        // scene set them.
        switch (resolucaoAtual)
        {
            case 0:
                resolucao100.isOn = true; resolucao75.isOn = false; resolucao50.isOn = false; resolucao25.isOn = false;
                break;
            case 1:
                resolucao75.isOn = true; resolucao100.isOn = false; resolucao50.isOn = false; resolucao25.isOn = false;
                break;
            case 2:
                resolucao50.isOn = true; resolucao100.isOn = false; resolucao75.isOn = false; resolucao25.isOn = false;
                break;
            case 3:
                resolucao25.isOn = true; resolucao100.isOn = false; resolucao75.isOn = false; resolucao50.isOn = false;
                break;
        }
        
        //Agua
        int tipoReflexo = CyveviaPrefs.GetInt("agua", 1);

        // Water quality index 0 low, 1 medium (the default), 2 high; other values change nothing.
        switch (tipoReflexo)
        {
            case 0:
                aguaBaixa.isOn = true; aguaMedia.isOn = false; aguaAlta.isOn = false;
                break;

            case 1:
                aguaMedia.isOn = true; aguaBaixa.isOn = false; aguaAlta.isOn = false;
                break;

            case 2:
                aguaAlta.isOn = true; aguaBaixa.isOn = false; aguaMedia.isOn = false;
                break;
        }

        //sliders
        sliderMaxCarros.value = CyveviaPrefs.GetInt("maxCars", 10);
        // Stored counts go straight into the sliders; a Unity Slider clamps the value to its own
        // min and max.
        sliderMaxPedestres.value = CyveviaPrefs.GetInt("maxPeds", 10);
        sliderMaxPassageiros.value = CyveviaPrefs.GetInt("porcentagemPassageiros", 25);
        sliderMaxOnibus.value = CyveviaPrefs.GetInt("maxBuses", 3);
        sliderMaxCarrosEstacionados.value = CyveviaPrefs.GetInt("porcentagemCarrosEstacionados", 90);

        //toggles

        espelhoEsquerdo.isOn        = CyveviaPrefs.GetInt("retrovisorEsq", 0) == 1                  ? true : false;
        espelhoDireito.isOn         = CyveviaPrefs.GetInt("retrovisorDir", 0) == 1                  ? true : false;
        espelhoMeio.isOn            = CyveviaPrefs.GetInt("retrovisorMeio", 0) == 1                 ? true : false;
        espelhoLongaDistancia.isOn  = CyveviaPrefs.GetInt("espelhosMaisQualidade", 0) == 1          ? true : false;
        otimizarEspelhos.isOn       = CyveviaPrefs.GetInt("otimizarEspelhos", 1) == 1               ? true : false;

        pessoasGuardaChuva.isOn     = CyveviaPrefs.GetInt("usarGuardaChuva", 1) == 1                ? true : false;
        trensNoCenario.isOn         = CyveviaPrefs.GetInt("usarTrensDoMapa", 1) == 1                 ? true : false;
        onibusEstacionados.isOn     = CyveviaPrefs.GetInt("onibusEstacionados", 0) == 1             ? true : false;
        pessoasNoCenario.isOn       = CyveviaPrefs.GetInt("usarPessoasParadasCenario", 0) == 1      ? true : false;
        pontosADireitaCorredores.isOn = CyveviaPrefs.GetInt("usarPontosDireita", 0) == 1            ? true : false;
        travaDasPortas.isOn         = CyveviaPrefs.GetInt("travaDasPortas", 1) == 1                 ? true : false;
        girarCameraComVolante.isOn  = CyveviaPrefs.GetInt("girarCameraComVolante", 0) == 1          ? true : false;
        movimentoDaCabeca.isOn      = CyveviaPrefs.GetInt("cabecaMove", 1) == 1                     ? true : false;
        raiosETrovoes.isOn          = CyveviaPrefs.GetInt("usarRaiosETrovoes", 0) == 1              ? true : false;
        // Stored inverted: the key holds whether the camera stays fixed, and the toggle shows the
        // opposite.
        camVoltaSozinha.isOn        = !CyveviaPrefs.GetBool("usarVisaoPresa", true);
        // Unlike most flags, this one is read with GetBool and defaults to on.
        desligarSetas.isOn          = CyveviaPrefs.GetBool("desligarSetas", true);

        //Som
        somAmbiente.isOn = CyveviaPrefs.GetInt("somAmbiente", 1) == 1                               ? true : false;
        somVeiculos.isOn = CyveviaPrefs.GetInt("somCarros", 1) == 1                                 ? true : false;
        somTrepidacoes.isOn = CyveviaPrefs.GetInt("somBatecao", 1) == 1                             ? true : false;
        somParadaSolicitada.isOn = CyveviaPrefs.GetInt("somParadaSolicitada", 1) == 1               ? true : false;
        somValidadorCatraca.isOn = CyveviaPrefs.GetInt("somValidadorCatraca", 1) == 1               ? true : false;
        somPisadaFreio.isOn = CyveviaPrefs.GetInt("somArDoFreio", 1) == 1                           ? true : false;
        somPassageirosEntreSi.isOn = CyveviaPrefs.GetInt("somPassEntreSi", 1) == 1                  ? true : false;
        somPassageirosMotorista.isOn = CyveviaPrefs.GetInt("somPassageirosComMotorista", 1) == 1    ? true : false;

        // Voice sliders are stored as floats, with the def fields as fallbacks.
        vozSaudacoes.value      = CyveviaPrefs.GetFloat("tmpVozesSaudacoes",        defSaudacoes);
        vozDespedidas.value     = CyveviaPrefs.GetFloat("tmpVozesDespedidas",       defDespedidas);
        vozPassouDoPonto.value  = CyveviaPrefs.GetFloat("tmpVozesPassouDoPonto",    defPassouDoPonto);
        vozVelocidadeAlta.value = CyveviaPrefs.GetFloat("tmpVozesVelocidadeAlta",   defVelocidadeAlta);
        vozVelocidadeBaixa.value = CyveviaPrefs.GetFloat("tmpVozesVelocidadeBaixa", defVelocidadeBaixa);
        vozReclamacoes.value    = CyveviaPrefs.GetFloat("tmpVozesReclamacoes",      defReclamacoes);
        vozFreadas.value        = CyveviaPrefs.GetFloat("tmpVozesFreadas",          defFreadas);

        //extras
        
        TiposPessoas tipoBoneco = (TiposPessoas)CyveviaPrefs.GetInt("tiposBonecos", 1);

        // The stored integer is cast to the TiposPessoas enum, so a number that matches none of
        // the four listed members leaves those toggles untouched.
        switch (tipoBoneco)
        {
            case TiposPessoas.lowPoly:
                pessoasLow.isOn = true; pessoasMid.isOn = false; pessoasHigh.isOn = false; pessoasExtras.isOn = false;
                break;
            case TiposPessoas.simples:
                pessoasLow.isOn = false; pessoasMid.isOn = true; pessoasHigh.isOn = false; pessoasExtras.isOn = false;
                break;
            case TiposPessoas.completos:
                pessoasLow.isOn = false; pessoasMid.isOn = false; pessoasHigh.isOn = true; pessoasExtras.isOn = false;
                break;
            case TiposPessoas.extras:
                pessoasLow.isOn = false; pessoasMid.isOn = false; pessoasHigh.isOn = false; pessoasExtras.isOn = true;
                break;
        }


        // Traffic car detail index 0 simple, 1 medium, 2 detailed; SalvaConfig writes the same
        // indices back.
        int configCarros = CyveviaPrefs.GetInt("configAICarros", 0);

        switch (configCarros) {
            case 0:
                carrosSimples.isOn = true; carrosMedios.isOn = false; carrosDetalhados.isOn = false;
                break;
            case 1:
                carrosSimples.isOn = false; carrosMedios.isOn = true; carrosDetalhados.isOn = false;
                break;
            case 2:
                carrosSimples.isOn = false; carrosMedios.isOn = false; carrosDetalhados.isOn = true;
                break;
        }

        int configOnibus = CyveviaPrefs.GetInt("configAIBuses", 0);

        switch (configOnibus)
        {
            case 0:
                onibusSimples.isOn = true; onibusMedios.isOn = false; onibusDetalhados.isOn = false;
                break;
            case 1:
                onibusSimples.isOn = false; onibusMedios.isOn = true; onibusDetalhados.isOn = false;
                break;
            case 2:
                onibusSimples.isOn = false; onibusMedios.isOn = false; onibusDetalhados.isOn = true;
                break;
        }

        // Note the order here: index 1 selects the Enviro option with lights and index 2 the one
        // without, which matches the order SalvaConfig writes.
        int tipoAmbiente = CyveviaPrefs.GetInt("tipoAmbiente", 0);

        switch (tipoAmbiente)
        {
            case 0:
                dianoiteSimples.isOn = true; dianoiteEnviroSemLuz.isOn = false; dianoiteEnviroComLuz.isOn = false;
                break;
            case 1:
                dianoiteSimples.isOn = false; dianoiteEnviroSemLuz.isOn = false; dianoiteEnviroComLuz.isOn = true;
                break;
            case 2:
                dianoiteSimples.isOn = false; dianoiteEnviroSemLuz.isOn = true; dianoiteEnviroComLuz.isOn = false;
                break;
        }

        // Another inverted key: the toggle is on when "graficosMaisSimples" is false, and it
        // defaults to off because that key defaults to true.
        corAmbienteBaseadaNoCeu.isOn = !CyveviaPrefs.GetBool("graficosMaisSimples", true);

        int tipoNoite = CyveviaPrefs.GetInt("modoNoiteSimples", 0);

        switch (tipoNoite)
        {
            case 0:
                noiteClara.isOn = true; noiteEscura.isOn = false; noiteDinamica.isOn = false;
                break;
            case 1:
                noiteClara.isOn = false; noiteEscura.isOn = true; noiteDinamica.isOn = false;
                break;
            case 2:
                noiteClara.isOn = false; noiteEscura.isOn = false; noiteDinamica.isOn = true;
                break;
        }

        int tipoEfeitos = CyveviaPrefs.GetInt("usarEfeitos", 0);

        switch (tipoEfeitos)
        {
            case 0:
                efeitosNenhum.isOn = true; efeitosSleek.isOn = false; efeitosUnity.isOn = false; efeitosTest.isOn = false;
                break;
            case 1:
                efeitosNenhum.isOn = false; efeitosSleek.isOn = true; efeitosUnity.isOn = false; efeitosTest.isOn = false;
                break;
            case 2:
                efeitosNenhum.isOn = false; efeitosSleek.isOn = false; efeitosUnity.isOn = true; efeitosTest.isOn = false;
                break;
            case 3:
                efeitosNenhum.isOn = false; efeitosSleek.isOn = false; efeitosUnity.isOn = false; efeitosTest.isOn = true;
                break;
        }

        int tipoAA = CyveviaPrefs.GetInt("tipoAntiAliasing", 1);

        switch (tipoAA)
        {
            case 0:
                aaNenhum.isOn = true; aaFXAA.isOn = false; aaSMAA.isOn = false; aaTAA.isOn = false;
                break;
            case 1:
                aaNenhum.isOn = false; aaFXAA.isOn = true; aaSMAA.isOn = false; aaTAA.isOn = false;
                break;
            case 2:
                aaNenhum.isOn = false; aaFXAA.isOn = false; aaSMAA.isOn = true; aaTAA.isOn = false;
                break;
            case 3:
                aaNenhum.isOn = false; aaFXAA.isOn = false; aaSMAA.isOn = false; aaTAA.isOn = true;
                break;
        }

        aceleradorProgressivo.isOn  = CyveviaPrefs.GetInt("usarAceleradorProgressivo", 0) == 1      ? true : false;
        freioProgressivo.isOn       = CyveviaPrefs.GetInt("usarFreioProgressivo", 0) == 1           ? true : false;
        suavizarAcelerador.isOn     = CyveviaPrefs.GetInt("suavizarAceleracao", 1) == 1             ? true : false;
        bloomGlaresFlares.isOn      = CyveviaPrefs.GetInt("usarAmpBloom", 0) == 1                   ? true : false;
        // Always starts unchecked whatever was saved before.
        colisao.isOn = false;
        // Checking this only changes the stored flag; unchecking it also calls cacheNaRAMDesmarcou
        // when that method is wired to the toggle.
        cacheNaRAM.isOn             = CyveviaPrefs.GetBool("usarPreload", false);

        assistenteDirecao.isOn      = CyveviaPrefs.GetInt("usarSteeringHelp", 1) == 1               ? true : false;
        assistenteESC.isOn          = CyveviaPrefs.GetInt("usarESC", 1) == 1                        ? true : false;
        assistenteASR.isOn          = CyveviaPrefs.GetInt("usarASR", 1) == 1                        ? true : false;
        assistenteTCS.isOn          = CyveviaPrefs.GetInt("usarTCS", 1) == 1                        ? true : false;
        assistenteABS.isOn          = CyveviaPrefs.GetInt("usarABS", 1) == 1                        ? true : false;

        inverterAceleradorEmbreagemThrustmaster.isOn = CyveviaPrefs.GetInt("inverterAceleradorEEmbreagemT", 0) == 1 ? true : false;
        multiplicadorFreioG29.value = CyveviaPrefs.GetFloat("multiplicadorFreioVolante", 1);
        destravarOpcoesOcultas.isOn = CyveviaPrefs.GetInt("mostrarConfigsAvancadas", 1)              == 1 ? true : false;
        forceVertexLit.isOn         = CyveviaPrefs.GetBool("forceVertexLit", false);
        carregarTexturasGrandes.isOn 
                                    = CyveviaPrefs.GetBool("carregarTexturasGrandes", false);
        debugAtivado.isOn    =  CyveviaPrefs.GetBool("debugAtivado", false);

        int redimTex = CyveviaPrefs.GetInt("redimensionarTexturasMods", 0);
        texOriginais.isOn = false;
        tex2048.isOn = false;
        tex1024.isOn = false;
        tex512.isOn = false;
        tex256.isOn = false;
        // Texture-resize index 0 keeps originals and 1 to 4 pick 2048 down to 256; every toggle
        // was cleared just above, so an unknown index leaves none checked and saving writes 0.
        switch (redimTex) {
            case 0: texOriginais.isOn = true; break;
            case 1: tex2048.isOn = true; break;
            case 2: tex1024.isOn = true; break;
            case 3: tex512.isOn = true; break;
            case 4: tex256.isOn = true; break;
        }

        // PC overrides: resolution is pinned to 100% and the camera-return and progressive pedal
        // options are forced to fixed values and locked, whatever was stored.
        if (ehPC)
        {
            resolucao100.isOn = true;
            resolucao25.isOn = false;
            resolucao50.isOn = false;
            resolucao75.isOn = false;
            resolucao100.interactable = false;
            resolucao25.interactable = false;
            resolucao50.interactable = false;
            resolucao75.interactable = false;

            camVoltaSozinha.isOn = true;
            camVoltaSozinha.interactable = false;

            aceleradorProgressivo.isOn = false;
            aceleradorProgressivo.interactable = false;

            freioProgressivo.isOn = false;
            freioProgressivo.interactable = false;

            suavizarAcelerador.isOn = false;
            suavizarAcelerador.interactable = false;
        }

        // Mobile overrides run after loading, so a value stored earlier can't switch on an effect
        // that mobile locks; options that have a lighter choice are stepped down to it instead of
        // simply cleared.
        if (ehAndroid || ehIOS)
        {

            //antiBug de opções ilegais, nova atualizacao n deixa android ligar coisas

            sombrasNoite.isOn = false;
            sombrasNoite.interactable = false;

            ambientOcclusion.isOn = false;
            ambientOcclusion.interactable = false;
            
            chuvaMelhor.isOn = false;
            chuvaMelhor.interactable    =   false;

            fog.isOn = false;
            fog.interactable = false;
            
            // High water is stepped down to medium, not low, and then locked so it can't be chosen
            // again.
            if (aguaAlta.isOn)
            {
                aguaAlta.isOn = false;
                aguaMedia.isOn = true;
                aguaBaixa.isOn = false;
            }
            aguaAlta.interactable = false;
            
            if (carrosDetalhados.isOn)
            {
                carrosMedios.isOn = true;
                carrosDetalhados.isOn = false;
                carrosSimples.isOn = false;
            }
            carrosDetalhados.interactable = false;

            if (onibusDetalhados.isOn)
            {
                onibusMedios.isOn = true;
                onibusDetalhados.isOn = false;
                onibusSimples.isOn = false;
            }
            onibusDetalhados.interactable = false;

            //não pode ligar essas opções

            dianoiteEnviroSemLuz.isOn = false;
            // All three day/night modes get locked, with the simple mode forced on, so the player
            // can't change it on mobile.
            dianoiteEnviroSemLuz.interactable = false;

            dianoiteEnviroComLuz.isOn = false;
            dianoiteEnviroComLuz.interactable = false;

            dianoiteSimples.isOn = true;
            dianoiteSimples.interactable = false;

            // Only the Unity effects choice falls back to none; Sleek and Test stay selectable on
            // mobile.
            if (efeitosUnity.isOn)
            {
                efeitosNenhum.isOn  = true;
                efeitosSleek.isOn   = false;
                efeitosUnity.isOn   = false;
                efeitosTest.isOn    = false;
            }
            efeitosUnity.interactable   = false;

            aaFXAA.isOn = false;
            aaFXAA.interactable = false;

            aaSMAA.isOn = false;
            aaSMAA.interactable = false;

            aaTAA.isOn = false;
            aaTAA.interactable = false;

            // Anti-aliasing is fixed at none and the whole group is locked.
            aaNenhum.isOn = true;
            aaNenhum.interactable = false;

            bloomGlaresFlares.isOn = false;
            bloomGlaresFlares.interactable = false;

            forceVertexLit.isOn = false;
            forceVertexLit.interactable = false;

            //FIM DO ANTIBUG DE OPÇÕES ILEGAIS
        }

        // The lock methods run after the platform overrides, so they see and correct the already
        // adjusted values.
        TravaDestravaOpcoesOcultasAndroid();
        BloqueiaControlesPagos();

        // Runs last so the labels show the final slider values after every override.
        AtualizaDadosSliders();

    }
    
    /// <summary>
    /// Shows the collaborator icons and, when the check fails, takes away the high-detail and extra
    /// people models.
    /// </summary>
    void BloqueiaControlesPagos() {

        // The icons are shown when the player does not pass the check; for a player who passes,
        // they are hidden and the method returns before locking anything.
        bool ocultaIcones = !ProtonConstantes.EhColaboradorOuModoFreeComMaisAds();

        foreach (GameObject go in iconesSoDeColaborador) {
            go.SetActive(ocultaIcones);
        }

        if (!ocultaIcones) return;

        // A stored High or Extras choice is stepped down to the Mid model before those two toggles
        // are locked.
        if (pessoasExtras.isOn || pessoasHigh.isOn) {
            pessoasExtras.isOn = false;
            pessoasHigh.isOn = false;
            pessoasMid.isOn = true;
        }

        pessoasExtras.interactable = false;
        pessoasHigh.interactable = false;

    }

    /// <summary>
    /// Converts every widget back into stored values and commits them. Exclusive groups are saved
    /// through if/else chains, so the first checked toggle wins, and a group with nothing checked
    /// falls back to that chain's default or leaves the key unwritten.
    /// </summary>
    void SalvaConfig()
    {

        //Graficos

        if (qual0.isOn)         QualitySettings.SetQualityLevel(0);
        else if (qual1.isOn)    QualitySettings.SetQualityLevel(1);
        else if (qual2.isOn)    QualitySettings.SetQualityLevel(2);
        else if (qual3.isOn)    QualitySettings.SetQualityLevel(3);
        else if (qual4.isOn)    QualitySettings.SetQualityLevel(4);
        else if (qual5.isOn)    QualitySettings.SetQualityLevel(5);
        else if (qual6.isOn)    QualitySettings.SetQualityLevel(6);

        // The float slider value is truncated by the int cast, so 150.7 would be saved as 150.
        CyveviaPrefs.SetInt("distanciaVisivel"      , (int)sliderVisibilidade.value);

        // Maps the checked toggle to its number; unlimited or nothing checked both store 999999.
        if (fps24.isOn)
        {
            CyveviaPrefs.SetInt("maxFPS"            , 24);
        }
        else if (fps30.isOn)
        {
            CyveviaPrefs.SetInt("maxFPS"            , 30);
        }
        else if (fps60.isOn)
        {
            CyveviaPrefs.SetInt("maxFPS"            , 60);
        }
        else if (fps90.isOn)
        {
            CyveviaPrefs.SetInt("maxFPS"            , 90);
        }
        else
        {
            // 999999 is above 90, so the next load picks the unlimited toggle again.
            CyveviaPrefs.SetInt("maxFPS"            , 999999);
        }

        // If no resolution toggle is checked, the "resolucao" key is not written and keeps its
        // previous value.
        if (resolucao100.isOn)
        {
            CyveviaPrefs.SetInt("resolucao",        0);
        }
        else if (resolucao75.isOn)
        {
            CyveviaPrefs.SetInt("resolucao",        1);
        }
        else if (resolucao50.isOn)
        {
            CyveviaPrefs.SetInt("resolucao",        2);
        }
        else if (resolucao25.isOn)
        {
            CyveviaPrefs.SetInt("resolucao",        3);
        }

        // Starts at 0, so with no water toggle checked low quality gets saved.
        int tipoAgua = 0;
        if (aguaBaixa.isOn)     tipoAgua    = 0;
        else if (aguaMedia.isOn)    tipoAgua    = 1;
        else if (aguaAlta.isOn)     tipoAgua    = 2;


        CyveviaPrefs.SetInt("agua", tipoAgua);

        // These flags are written with SetBool even though CarregaConfig reads most of them with
        // GetInt compared to 1.
        CyveviaPrefs.SetBool("usarSombras"              , sombrasDia.isOn);
        CyveviaPrefs.SetBool("usarSombrasDeNoite"       , sombrasNoite.isOn   );
        CyveviaPrefs.SetBool("usarAntialiasing"         , antiAliasing.isOn  );
        CyveviaPrefs.SetBool("usarFog"                  , fog.isOn  );
        CyveviaPrefs.SetBool("particulasJogador"        , particulas.isOn  );
        CyveviaPrefs.SetBool("usarReflexos"             , reflexos.isOn  );
        CyveviaPrefs.SetBool("usarAO"                   , ambientOcclusion.isOn);
        CyveviaPrefs.SetBool("usarXFrameAccelerator"    , xFrame.isOn);
        CyveviaPrefs.SetBool("arvores3D"                , arvoresPC.isOn);
        CyveviaPrefs.SetBool("usarVidrosMolhadosUltra"  , chuvaMelhor.isOn);
        CyveviaPrefs.SetBool("otimizarLuzesDistantes"   , otimizarLuzes.isOn);
        CyveviaPrefs.SetBool("usarGuardaChuva"          , pessoasGuardaChuva.isOn);
        CyveviaPrefs.SetBool("usarRaiosETrovoes"        , raiosETrovoes.isOn);
        // Saved inverted to match how CarregaConfig reads it; on PC the toggle is forced on, so
        // this always stores false there.
        CyveviaPrefs.SetBool("usarVisaoPresa"           , !camVoltaSozinha.isOn);
        CyveviaPrefs.SetBool("desligarSetas"            , desligarSetas.isOn);

        //Simulacao
        CyveviaPrefs.SetInt("maxCars"                   , (int)sliderMaxCarros.value);
        // The simulation sliders are truncated to whole numbers, like the visibility distance.
        CyveviaPrefs.SetInt("maxPeds"                   , (int)sliderMaxPedestres.value);
        CyveviaPrefs.SetInt("maxBuses"                  , (int)sliderMaxOnibus.value);
        CyveviaPrefs.SetInt("porcentagemPassageiros"    , (int)sliderMaxPassageiros.value);
        CyveviaPrefs.SetInt("porcentagemCarrosEstacionados", (int)sliderMaxCarrosEstacionados.value);

        CyveviaPrefs.SetBool("retrovisorEsq"            , espelhoEsquerdo.isOn);
        CyveviaPrefs.SetBool("retrovisorDir"            , espelhoDireito.isOn);
        CyveviaPrefs.SetBool("retrovisorMeio"           , espelhoMeio.isOn);
        CyveviaPrefs.SetBool("onibusEstacionados"       , onibusEstacionados.isOn);
        CyveviaPrefs.SetBool("girarCameraComVolante"    , girarCameraComVolante.isOn);
        CyveviaPrefs.SetBool("otimizarEspelhos"         , otimizarEspelhos.isOn);
        CyveviaPrefs.SetBool("travaDasPortas"           , travaDasPortas.isOn);
        CyveviaPrefs.SetBool("cabecaMove"               , movimentoDaCabeca.isOn);
        CyveviaPrefs.SetBool("usarTrensDoMapa"            , trensNoCenario.isOn);
        CyveviaPrefs.SetBool("espelhosMaisQualidade"    , espelhoLongaDistancia.isOn);
        CyveviaPrefs.SetBool("usarPontosDireita"        , pontosADireitaCorredores.isOn);
        CyveviaPrefs.SetBool("usarPessoasParadasCenario", pessoasNoCenario.isOn);

        //Som
        CyveviaPrefs.SetBool("somAmbiente"              , somAmbiente.isOn);
        CyveviaPrefs.SetBool("somCarros"                , somVeiculos.isOn);
        CyveviaPrefs.SetBool("somBatecao"               , somTrepidacoes.isOn);
        CyveviaPrefs.SetBool("somParadaSolicitada"      , somParadaSolicitada.isOn);
        CyveviaPrefs.SetBool("somValidadorCatraca"      , somValidadorCatraca.isOn);
        CyveviaPrefs.SetBool("somArDoFreio"             , somPisadaFreio.isOn);
        CyveviaPrefs.SetBool("somPassEntreSi"           , somPassageirosEntreSi.isOn);
        CyveviaPrefs.SetBool("somPassageirosComMotorista", somPassageirosMotorista.isOn);

        CyveviaPrefs.SetFloat("tmpVozesSaudacoes"       , vozSaudacoes.value);
        CyveviaPrefs.SetFloat("tmpVozesDespedidas"      , vozDespedidas.value);
        CyveviaPrefs.SetFloat("tmpVozesPassouDoPonto"   , vozPassouDoPonto.value);
        CyveviaPrefs.SetFloat("tmpVozesVelocidadeAlta"  , vozVelocidadeAlta.value);
        CyveviaPrefs.SetFloat("tmpVozesVelocidadeBaixa" , vozVelocidadeBaixa.value);
        CyveviaPrefs.SetFloat("tmpVozesReclamacoes"     , vozReclamacoes.value);
        CyveviaPrefs.SetFloat("tmpVozesFreadas"         , vozFreadas.value);

        //Extras
        CyveviaPrefs.SetBool("graficosMaisSimples"      , !corAmbienteBaseadaNoCeu.isOn);

        // On PC these three were forced off in CarregaConfig, so they save as false there.
        CyveviaPrefs.SetBool("usarAceleradorProgressivo", aceleradorProgressivo.isOn);
        CyveviaPrefs.SetBool("usarFreioProgressivo"     , freioProgressivo.isOn);
        CyveviaPrefs.SetBool("suavizarAceleracao"       , suavizarAcelerador.isOn);
        CyveviaPrefs.SetBool("usarPreload"              , cacheNaRAM.isOn);
        CyveviaPrefs.SetBool("usarAmpBloom"             , bloomGlaresFlares.isOn);
        // Saves whatever the player left here, although the next load will uncheck it again.
        CyveviaPrefs.SetBool("temColisao"               , colisao.isOn  );

        // The priority order low, mid, high, extras gives indices 0 to 3; with nothing checked, 0
        // is stored.
        int tipoCyveviaPessoas = 0;
        if (pessoasLow.isOn)        tipoCyveviaPessoas = 0;
        else if (pessoasMid.isOn)       tipoCyveviaPessoas = 1;
        else if (pessoasHigh.isOn)      tipoCyveviaPessoas = 2;
        else if (pessoasExtras.isOn)    tipoCyveviaPessoas = 3;

        CyveviaPrefs.SetInt("tiposBonecos", tipoCyveviaPessoas);

        int configCars = 0;
        if (carrosSimples.isOn)     configCars = 0;
        else if (carrosMedios.isOn)      configCars = 1;
        else if (carrosDetalhados.isOn)  configCars = 2;

        CyveviaPrefs.SetInt("configAICarros", configCars);

        int configBuses = 0;
        if (onibusSimples.isOn)     configBuses = 0;
        else if (onibusMedios.isOn)      configBuses = 1;
        else if (onibusDetalhados.isOn)  configBuses = 2;

        CyveviaPrefs.SetInt("configAIBuses", configBuses);

        // Simple maps to 0, Enviro with lights to 1 and Enviro without lights to 2, the same order
        // as in CarregaConfig.
        int tipoAmbient = 0;
        if (dianoiteSimples.isOn)               tipoAmbient = 0;
        else if (dianoiteEnviroComLuz.isOn)     tipoAmbient = 1;
        else if (dianoiteEnviroSemLuz.isOn)     tipoAmbient = 2;

        CyveviaPrefs.SetInt("tipoAmbiente", tipoAmbient);

        int tipoEfeitos = 0;
        if (efeitosNenhum.isOn)             tipoEfeitos = 0;
        else if (efeitosSleek.isOn)         tipoEfeitos = 1;
        else if (efeitosUnity.isOn)         tipoEfeitos = 2;
        else if (efeitosTest.isOn)          tipoEfeitos = 3;

        CyveviaPrefs.SetInt("usarEfeitos", tipoEfeitos);

        int tipoAA = 0;
        if (aaNenhum.isOn)      tipoAA = 0;
        else if (aaFXAA.isOn)   tipoAA = 1;
        else if (aaSMAA.isOn)   tipoAA = 2;
        else if (aaTAA.isOn)    tipoAA = 3;

        CyveviaPrefs.SetInt("tipoAntiAliasing", tipoAA);

        int modoNoite = 0;
        if (noiteClara.isOn)    modoNoite = 0;
        else if (noiteEscura.isOn)  modoNoite = 1;
        else if (noiteDinamica.isOn)  modoNoite = 2;

        CyveviaPrefs.SetInt("modoNoiteSimples", modoNoite);

        CyveviaPrefs.SetBool("inverterAceleradorEEmbreagemT", inverterAceleradorEmbreagemThrustmaster.isOn);
        CyveviaPrefs.SetBool("usarESC", assistenteESC.isOn);
        CyveviaPrefs.SetBool("usarASR", assistenteASR.isOn);
        CyveviaPrefs.SetBool("usarTCS", assistenteTCS.isOn);
        CyveviaPrefs.SetBool("usarABS", assistenteABS.isOn);
        CyveviaPrefs.SetBool("usarSteeringHelp", assistenteDirecao.isOn);
        CyveviaPrefs.SetBool("mostrarConfigsAvancadas", destravarOpcoesOcultas.isOn);
        CyveviaPrefs.SetFloat("multiplicadorFreioVolante", multiplicadorFreioG29.value);
        CyveviaPrefs.SetBool("forceVertexLit", forceVertexLit.isOn);
        CyveviaPrefs.SetBool("carregarTexturasGrandes", carregarTexturasGrandes.isOn);
        CyveviaPrefs.SetBool("debugAtivado", debugAtivado.isOn);
        // Switching debug off also clears the two related debug keys, so they can't stay on
        // without the main switch.
        if (!debugAtivado.isOn) {
            CyveviaPrefs.SetBool("carregarConsoleDebug", false);
            CyveviaPrefs.SetBool("debugMapa", false);
        }

        int redimTex = 0;
        if (texOriginais.isOn) redimTex = 0;
        else if (tex2048.isOn) redimTex = 1;
        else if (tex1024.isOn) redimTex = 2;
        else if (tex512.isOn) redimTex = 3;
        else if (tex256.isOn) redimTex = 4;
        CyveviaPrefs.SetInt("redimensionarTexturasMods", redimTex);

        // Commits every value set above; the keys written earlier in this method are followed by
        // this single explicit save call.
        CyveviaPrefs.SaveNow();
    }

    /// <summary>
    /// Opens the help page for the options in the system's default handler through
    /// Application.OpenURL.
    /// </summary>
    public void clicouAjuda()
    {

        Application.OpenURL("http://www.help-site.example/blog/static/1573168433help-options/");

    }

    //usuario resetou os valores pré definidos
    public void ResetaOpcoes() {
        
        // Resets only the seven voice sliders to their def values; nothing is stored until
        // SalvaConfig runs.
        vozSaudacoes.value = defSaudacoes;
        vozDespedidas.value = defDespedidas;
        vozPassouDoPonto.value = defPassouDoPonto;
        vozVelocidadeAlta.value = defVelocidadeAlta;
        vozVelocidadeBaixa.value = defVelocidadeBaixa;
        vozReclamacoes.value = defReclamacoes;
        vozFreadas.value = defFreadas;

    }

    /// <summary>
    /// Applies the rules tied to hidden options. On PC it swaps Sleek effects for Unity effects. On
    /// mobile it locks or unlocks the heavier choices according to destravarOpcoesOcultas, and
    /// turns off any of them that are on while locked.
    /// </summary>
    public void TravaDestravaOpcoesOcultasAndroid()
    {

        if (ehPC) {
            
            // PC never gets the Sleek effect: it is locked, and a stored Sleek choice becomes
            // Unity effects.
            efeitosSleek.interactable = false;

            if (efeitosSleek.isOn) {
                efeitosNenhum.isOn = false;
                efeitosSleek.isOn = false;
                efeitosUnity.isOn = true;
            }

        }
        
        // PC stops here, so the rest applies only to Android and iPhone.
        if (!ehAndroid && !ehIOS) return;

        // The lock is the opposite of the unlock toggle, so unchecking it locks the 60, 90 and
        // unlimited FPS choices, large textures and 100% resolution.
        bool trava = !destravarOpcoesOcultas.isOn;
        fps999.interactable = !trava;
        fps90.interactable = !trava;
        fps60.interactable = !trava;
        carregarTexturasGrandes.interactable = !trava;
        resolucao100.interactable = !trava;

        // A locked high frame cap falls back to 30. For example, a stored 60 with the unlock
        // toggle off is shown and then saved as 30.
        if (trava && (fps999.isOn || fps90.isOn || fps60.isOn)) {
            fps30.isOn = true;
            fps60.isOn = false;
            fps90.isOn = false;
            fps999.isOn = false;
        }

        if (trava && carregarTexturasGrandes.isOn) carregarTexturasGrandes.isOn = false;

        // Full resolution falls back to 75% while locked, which is the same value as the mobile
        // default index 1.
        if (trava && resolucao100.isOn) {
            resolucao100.isOn = false;
            resolucao75.isOn = true;
            resolucao25.isOn = false;
            resolucao50.isOn = false;
        }

    }

}
