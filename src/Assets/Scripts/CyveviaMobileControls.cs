/*
 * Runs the in-game controller for a bus driving scene. Awake reads saved preferences into a large
 * set of public static flags, sets up the camera, rendering path, post effects and quality
 * settings, and spawns the chosen map's AI trains, cars, people, buses and additive scenes. Start
 * then applies lighting, sky, volume and pause state and fills the route dropdown. Each frame,
 * Update reads the active control mode (keyboard, numpad, mouse, tilt, on-screen controls or
 * wheel) into the shared static inputs inputAcelerador, inputFreio, inputEmbreagem and
 * inputVolante, then applies the auto retarder, the speed limiter and the shortcut keys. The
 * remaining public methods are UI callbacks that toggle panels, forward bus actions to
 * scriptControlesBus, scriptPortas and scriptMouseOrbit, teleport the bus to an entry point or
 * line, and save settings through CyveviaPrefs.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using EVP;
using Leguar.DotMatrix;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.Profiling;
using UnityEngine.Events;
using XenStudio.UI;
using AmplifyBloom;

/// <summary>
/// Classe do Cyvevia Control
/// </summary>
public class CyveviaMobileControls : MonoBehaviour
{
    #region Variaveis
    /// <summary>
    /// Bus traffic tiers, read from the configAIBuses pref. For the first three tiers Awake
    /// instantiates the map's AIBuses_low, _mid or _high prefab and, when map skins are on, loads
    /// the matching skins scene. Custom only logs a message and loads nothing.
    /// </summary>
    public enum TiposAIBuses { Low, Mid, High, Custom };
    /// <summary>
    /// Car traffic tiers, read from the configAICarros pref. Awake instantiates AIVehicles_low,
    /// _mid or _high from the map's Resources folder. Custom only logs a message, so no AI cars are
    /// spawned for it.
    /// </summary>
    public enum TiposAICarros { Low, Mid, High, Custom };
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it refers to a live controller only while the
    /// scene that holds this component is loaded.
    /// </summary>
    public static CyveviaMobileControls instance;
    public static UnityEngine.Light tempLight;
    /// <summary>
    /// Temperature picked once in Start. VeSeTaChovendoEnviro returns to this value whenever the
    /// Enviro weather is neither rain nor snow.
    /// </summary>
    float temperaturaExternaStart;
    /// <summary>
    /// The four modifier flags are sampled at the top of every Update from either the left or the
    /// right key. apertandoTeclaModificadoraGeral and later code in the same frame therefore see
    /// the current keyboard state.
    /// </summary>
    public static bool apertandoShift;
    public static bool apertandoCtrl;
    public static bool apertandoAlt;
    public static bool apertandoTab;
    /// <summary>
    /// Both texture statics come from the redimensionarTexturasMods pref in Awake. Index 0 turns
    /// resizing off and sets a 999999 limit. Indices 1 to 4 set limits of 2048, 1024, 512 and 256.
    /// </summary>
    public static bool usuarioQuerRedimensionarTexturas = false;
    public static int usuarioMaxTamanhoTexturas = 2048;
    /// <summary>
    /// When set, the generic wheel mode in Update negates the steering axis. The pedal flag instead
    /// turns each pedal axis into 1 minus its clamped value.
    /// </summary>
    public static bool inverterInputVolante = false;
    public static bool inverterInputPedais = false;
    /// <summary>
    /// Read from prefs in Awake. When true, Awake also disables post effects, Amplify Bloom, AO and
    /// fog, forces the static skybox environment and selects the VertexLit rendering path.
    /// </summary>
    public static bool forceVertexLit = false;
    public static bool showDebugOnScreen = false;
    public static bool ehVersaoRestritaPraColaboradores = false;
    public static bool ehPBSCore = false;
    public static bool ehRodoviario = false;
    public static bool setasAntigasNaCamInterna = false;
    public static bool ehVersaoLite = false;
    public static bool usarOnibusDev = false;
    /// <summary>
    /// Recomputed at the start of every Update. It is false while the PC console is open or Tab is
    /// held. It gates all gameplay input handling further down in Update, but not the Alt+S save
    /// shortcut.
    /// </summary>
    public static bool allowGameInput = true;

    public static string sSufixoArquivoC1 = ".protonbus.c1";
    public static string sSufixoArquivoC2 = ".protonbus.c2";
    public static bool mostrarAvisoRecursoDeColaborador = false;
    public static bool temColisao = false;
    public static bool gerarModCodificadoC1 = false;
    public static bool gerarModCodificadoC2 = false;
    /// <summary>
    /// True unless the mods folder holds mostrarControlesMobile.txt. While true, touch buttons are
    /// made transparent and moved off screen, and touch control modes are replaced by keyboard.
    /// </summary>
    public static bool esconderControlesMobile = true;
    public static bool usarPontosNaDireitaEmCorredores = false;
    public static bool girarCamComOVolante = false;
    public static bool usarVisaoPresa = true;
    public static bool permitirDeferred = true;
    /// <summary>
    /// When either this counter or GerenciaTiles.contadorCenasCarregando is nonzero, RodaLimpeza
    /// and RodaLimpeza2 skip their GC.Collect and UnloadUnusedAssets calls.
    /// </summary>
    public static int contadorCenasCarregandoNaoTiled = 0;
    public static float temperaturaExterna = 25.0f;
    public static bool usarCobrador = false;
    public static bool usarPlacas = false;
    public static bool usarParticulasJogador = true;
    public static bool usarParticulasCenario = true;
    public static bool usarArvores3D = false;
    public static bool usarNuvensBonitas = false;
    public static bool usarMovimentoDaCabeca = true;
    public static bool usarNovoMovimentoCabeca = false;
    public static string strNomeDoBusAtual = "";

    public static bool mostrarDicaDoDia = false;
    /// <summary>
    /// Index of the last tip shown; -1 means none has been shown yet, so the first PegaDicaDoDia
    /// call shows tip 0. The index wraps to 0 after dicaDoDiaMax, which gives eleven tips numbered
    /// 0 to 10.
    /// </summary>
    public static int dicaDoDiaID = -1;
    public static int dicaDoDiaMax = 10;

    public static bool mostrarBarraMemoriaRAM = false;
    public static tiposEfeios usarEfeitos = tiposEfeios.Nenhum;
    public static bool usarAmplifyBloom = false;
    public static tiposmodoNoiteSimples modoNoiteSimples = tiposmodoNoiteSimples.Clara;
    public static bool usarNoiteSimplesDinamica = false;
    public static float distLuzRealPraAtivar = 300.0f;
    public static float distLuzRealPraAtivarSobras = 150.0f;
    public static float distLuzFakePraAtivar = 700.0f;
    public static bool usarAO = false;
    public static bool usarReflexos = false;
    public static bool usarReflexosSSR = false;
    public static bool usarFog = false;
    public static bool usarXFrameAccelerator = false;
    public static bool usarPessoasParadasCenario = false;
    public static bool gpusIntelIntegradas = false;
    public static bool usarGuardaChuva = true;

    public static bool usarPessoasNoCenario = true;

    public static string entryPointEscolhido = "";
    public static bool soEntrarComLetreiroCerto = false;
    public static bool ehLetreiroReservado = false;
    public static bool ehLetreiroRodoviario = false;


    public static bool usarRuasMolhadasNaChuva = true;
    public static bool otimizarPassageirosEsperandoEmPe = true;
    public static string vCPUType = "Nyucvpu";
    public static string vCPUType2 = "Amdarmv";

    public static bool janelaMotoristaJogadorAberta = false;
    public static bool audioTrafegoAlto = false;


    public static bool suavizarAceleracao = true;
    /// <summary>
    /// Awake overwrites this default with the porcentagemPassageiros pref times 0.01. A stored 100
    /// therefore becomes 1.0, so at runtime the value is a fraction, not a percent.
    /// </summary>
    public static float porcentagemPassageiros = 10.0f;
    public static bool otimizarEspelhos = true;
    public static bool mostrarEspelhosVirtuais = false;
    public static bool mostrarEspelhosVirtuaisSoNaRe = false;
    public static bool usarEspelhoEsq = false;
    public static bool usarEspelhoDir = false;
    public static bool usarEspelhoMeio = false;
    public static bool espelhosMaisQualidade = false;
    public static bool desligarSetasAutomaticamente = false;

    public static bool usarSomAmbiente = true;
    public static bool usarSomCarros = true;

    /// <summary>
    /// The temp field-of-view values are what SetFovInterno and SetFovExterno apply to the main
    /// camera. The exterior value follows sliderFovExterno.
    /// </summary>
    public static float defaultFOVinterior = 60.0f;
    public static float defaultFOVexterior = 52.0f;
    public static float tempFOVinterior = 60.0f;
    public static float tempFOVexterior = 52.0f;

    /// <summary>
    /// Sky indices cycle in ClicouTrocaCeu from 0 up to the matching max and then back to 0. That
    /// gives 18 day skyboxes (0 to 17), 3 night skyboxes and 5 rain skyboxes, each loaded from its
    /// own Resources folder.
    /// </summary>
    public static int indexCeu = 0;
    public static int maxIndexCeu = 17;

    public static int indexCeuNoite = 0;
    public static int maxIndexCeuNoite = 2;

    public static int indexCeuChuva = 0;
    public static int maxIndexCeuChuva = 4;

    public static int resolucaoInicialW = 0;
    public static int resolucaoInicialH = 0;
    public static bool ehCameraInterna = false;

    public static bool iniciarComBusLigadoEngatado = true;
    public static bool usarESC = true;
    public static bool usarASR = true;
    public static bool usarTCS = true;
    public static bool usarABS = true;
    public static bool usarSteeringLimit = false;
    public static bool interacaoComCliquesDoMouse = true;

    /// <summary>
    /// Camera far clip distance in meters. Awake reads it from the distanciaVisivel pref and raises
    /// anything at or below 50 to 50.
    /// </summary>
    public static float distanciaVisivel = 150.0f;
    public static bool otimizarLuzesDistantes = true;
    public static bool mostrarInfo = false;
    public static bool mostrarSystemInfo = false;

    public static bool EhNoite = false;
    public static bool userQuerGPS = true;

    public static bool usarChuvaPesada = false;
    public static bool userQuerChuva = false;
    public static bool molharAsfalto = true;
    public static bool TahChovendo = false;
    public static bool TahNevando = false;
    public static int TipoChuva = 1; //1 chuva leve, 2 chuva pesada, 3 tempestade
    public static string ativarAguaDesktop = "Ods";
    public static bool jogarTempoLocal = false;
    /// <summary>
    /// Multiplies the wheel brake axis in Update only while multiplicadorFreioVolanteAtivado is
    /// true. Awake sets that flag when the saved multiplier is at least 1.0.
    /// </summary>
    public static float multiplicadorFreioVolante = 1.0f;
    public static bool multiplicadorFreioVolanteAtivado = false;

    public static bool usarCamera2 = false;
    /// <summary>
    /// Chosen in Awake from the tipoAmbiente pref. UsarEnviro, TemLuzReal and TemCeuEstatico all
    /// derive from it, and they decide the lighting, sky, rendering path and street light handling.
    /// </summary>
    public static TipoDataHoraClima tipoAmbiente = CyveviaMobileControls.TipoDataHoraClima.SimplesStaticSkybox;
    public enum TipoDataHoraClima
    {
        SimplesStaticSkybox,
        EnviroComLuzReal,
        EnviroSemLuzReal
    }
    public static TiposAICarros configAICarros = TiposAICarros.Low;
    public static TiposAIBuses configAIBuses = TiposAIBuses.Low;
    public static bool usarBusLite = false;
    public static bool usarBusManual = false;

    public static bool usarVPPAutomatico = true;
    public static bool usarEmbreagem = false;
    public static bool usarSkinsDoMapa = false;
    public static bool usarModsDeSkinsNoTrafego = false;
    public static bool usarShadersLeves = true;
    public static string strLigaDesligaLuz = "LigaDesligaLuz";
    public static bool userQuerLuzesSemaforos = false;

    public static bool mostrarIndicadorLoading = true;

    /// <summary>
    /// Normalized driver inputs, written every Update by the branch for the active control mode.
    /// Throttle, brake and clutch range from 0 to 1 and steering from -1 to 1, though the retarder
    /// and limiter steps may still adjust brake and throttle afterwards.
    /// </summary>
    public static float inputAcelerador = 0.0f;
    public static float inputFreio = 0.0f;
    public static float inputEmbreagem = 0.0f;
    public static float inputVolante = 0.0f;
    /// <summary>
    /// Steering target set by the on-screen arrow buttons. AplicaControleVolanteSetas moves
    /// inputVolante toward it, either at once or smoothed, depending on the sensitivity toggle.
    /// </summary>
    public static float inputVolanteTemp = 0.0f;
    /// <summary>
    /// Pause state flipped by ClicouPausaDespausa. AtivaPausa sets Time.timeScale to 0 while it is
    /// true and swaps the pause groups.
    /// </summary>
    public static bool taPausado = false;
    public static float volumeConfigurado = 1.0f;
    public static string ehControleCelular = "taAWn";
    /// <summary>
    /// Active control mode. It is set only through EscolhaControlesAlterou from an integer id, and
    /// Update switches on it to decide how the shared inputs are read.
    /// </summary>
    public static tdsControles tipoControleEscolhido = tdsControles.volanteNaTela;
    /// <summary>
    /// Integer id saved under tipoControleIdSalvo. The ids do not follow the enum order: for
    /// example, 5 selects mouse and 6 selects tecladoNumerico.
    /// </summary>
    public static int tipoControleIdSalvo = 2;

    /// <summary>
    /// Effect choices stored as ints in prefs. Awake converts a saved Sleek or Test into
    /// PostProcessingV2.
    /// </summary>
    public enum tiposEfeios { Nenhum, Sleek, PostProcessingV2, Test };
    public enum tiposmodoNoiteSimples { Clara, Escura, Dinamica };
    public enum tdsControles { tilt1, tilt2, volanteNaTela, setasNaTela, teclado, tecladoNumerico, mouse, mouseETeclado, volanteLogitech, volanteThrustmaster, volanteGenerico };
    public enum TiposMsgsCanvas { EspelhosVirtuaisRestritos, DicaDoDia, };
    /// <summary>
    /// RAM bar colors used in Update: low up to 20% of system RAM in use, medium up to 30%, high
    /// above that.
    /// </summary>
    public Color corBarraBaixo = Color.blue;
    public Color corBarraMedio = Color.yellow;
    public Color corBarraAlto = Color.red;
    /// <summary>
    /// Amplify Bloom thresholds. Awake replaces them from prefs when bloom is on, and
    /// AtualizaAmplifyBloomValores eases the live threshold toward the day or night value.
    /// </summary>
    float aBloomThresholdDia = 0.75f;
    float aBloomThresholdNoite = 0.52f;

    /// <summary>
    /// Trilight ambient colors for the dark and clear night modes. DiaOuNoite applies one set, and
    /// AplicaCorNoiteDinamica blends between each dark and clear pair by distance to the nearest
    /// fake lamp.
    /// </summary>
    Color corEscuraambientSkyColor = new Color(0.2446105f, 0.2363213f, 0.3455882f);
    Color corEscuraambientGroundColor = new Color(0.3737682f, 0.3394248f, 0.6323529f);
    Color corEscuraambientEquatorColor = new Color(0.3088235f, 0.3088235f, 0.3088235f);
    Color corClaraambientSkyColor = new Color(0.4251291f, 0.4121129f, 0.5943396f);
    Color corClaraambientGroundColor = new Color(0.405225f, 0.3788715f, 0.6226415f);
    Color corClaraambientEquatorColor = new Color(0.3088235f, 0.3088235f, 0.3088235f);

    /// <summary>
    /// Set from outside this class when oversized textures were skipped. MostraAvisoTexturasGrandes
    /// reads it to show the icon and message.
    /// </summary>
    [HideInInspector]
    public bool mostrarAvisoTexturaGrande = false;


    /// <summary>
    /// Bytes in one mebibyte (1024 times 1024). It turns allocated byte counts into megabytes so
    /// they can be compared with SystemInfo.systemMemorySize, which is in megabytes.
    /// </summary>
    const float MEMORY_DIVIDER = 1048576.0f;

    public Slider sliderMemoriaRAM;
    public Image barraProgressoMemoriaRAM;
    AmplifyBloomEffect scriptAmplifyBloom;
    [Header("OPCOES DO CYVEVIA CONTROL")]
    public bool usarAntialiasing;
    public GameObject objetoDaChuva;
    public Camera cameraAtual;
    /// <summary>
    /// Main camera transform cached in Awake so the static distance checks in
    /// AplicaCorNoiteDinamica can read the camera position without a lookup.
    /// </summary>
    public static Transform transformCamera;
    public Light lampadaSol;
    public Light lampadaLua;


    PostProcessLayer scriptEfeitosV2;
    PostProcessVolume volumeEfeitosV2;
    SleekRender.SleekRenderPostProcess scriptSleek;

    Color corLampadaSol;
    public static int tipoAntiAliasing = 1; //0 none, 1 FXAA, 2 SMAA, 3 TAA
    /// <summary>
    /// usarSombrasDeNoite is read from prefs only when day shadows are on; otherwise Awake forces
    /// it to false.
    /// </summary>
    public static bool usarSombras = false;
    public static bool usarSombrasDeNoite = false;
    float distDaSombraQdIniciou;
    public Transform entryPoint;
    public bool usarCorAmbienteBaseadaNoCeu = false;

    int indiceSky = -1;
    /// <summary>
    /// Tags of the fake and the real street light objects. AtualizaLuzesDaRua destroys whichever
    /// set does not match TemLuzReal.
    /// </summary>
    public const string strNightlights = "Nightlights";
    public const string strNightlightsRealLights = "RealNightlights";

    /// <summary>
    /// Six supporter messages per language, filled once by CriaMsgsColaboracao1xso and picked at
    /// random by AtualizaMensagemNaoColaboradores.
    /// </summary>
    string[] msgsColabPTBR = new string[6];
    string[] msgsColabENUS = new string[6];
    bool ehEng = true;

    /// <summary>
    /// Flipped on every AtualizaRelogiosDeRua call, so the street clocks alternate between the time
    /// and the temperature every 3 seconds.
    /// </summary>
    bool alternarHoraETemperatura = false;
    bool animarRelogiosDeRua = true;
    /// <summary>
    /// Fake lamp objects gathered by AtualizaLuzesDaRua for the dynamic night mode. It is null
    /// until that runs and is cleared again in OnDestroy.
    /// </summary>
    public static GameObject[] tdsAsLuzesFakesPraVerAMaisPerto;

    //Common functions start
    [Header("OPCOES DO MOBILE CONTROLS")]
    public Canvas canvas;
    /// <summary>
    /// Static copy of canvas so the static MostraEscondeTodosCanvas can hide it during screenshots.
    /// </summary>
    public static Canvas canvasStatic;
    public Text txtCanvasStatus;
    public GameObject fundoCanvasStatus;
    public Toggle tgSteeringHelp;
    public Toggle tgForcasRodasAltaVelocidade;
    public Slider sliderForcaRodasAltaVelocidade;
    public Text txtSliderForcaRodas;
    Color corIndicadorLoading;
    public Image indicadorLoading;
    public GameObject menuCentral;
    public GameObject menuCamLivre;
    public GameObject opcoesTerreno;
    public GameObject opcpesEspelhosVirtuais;

    public ctrlGenericoSetasDirecionais botaoCamLeft, botaoCamDir;

    public GameObject[] controlesDebugMods;
    public GameObject[] botoesADesativarModoFree;
    public GameObject[] botoesRetarder;
    public GameObject[] botoesVPP;
    public GameObject iconeTexGrande;

    /// <summary>
    /// Starts true, so the first TimeScaleRapido call switches to the faster scale and the second
    /// one returns to 1.
    /// </summary>
    private bool timeScaleTaRapido = true;

    /// <summary>
    /// Scratch values for the mouse control mode: the cursor position, and below it the screen half
    /// sizes and the cursor offset from the center as a fraction.
    /// </summary>
    float mousePosX = 0;
    float mousePosY = 0;
    /// <summary>
    /// Mouse-derived steering and throttle. Update clamps sentidoGira to -1..1 and splits
    /// sentidoAvanca into throttle when it is positive and brake when it is negative.
    /// </summary>
    float sentidoGira = 0;
    float sentidoAvanca = 0;
    bool usarLampadaSol = true;

    float porcentagemX = 0;
    float porcentagemY = 0;

    int tmpLarguraDaTelaMtd = 0;
    int tmpAlturaDaTelaMtd = 0;
    public bool mostrarBotoesCamLivre = true;

    public GameObject painelNaoColaborador;
    public Text msgNaoColaborador;

    public GameObject objVersaoDeTeste;

    public GameObject canvasEnviroObj;

    public GameObject objEspelhoVirtual1;
    public GameObject objEspelhoVirtual2;

    /// <summary>
    /// Guards RecarregaMapaAgora so that the map load is requested only once per controller.
    /// </summary>
    bool jaPediuPraCarregar = false;

    /// <summary>
    /// Read from prefs in Awake. When set, the on-screen throttle or brake is a slider instead of a
    /// button, and Update lets a released slider fall back to zero.
    /// </summary>
    bool usarAceleradorProgressivo = false;
    bool usarFreioProgressivo = false;

    float xVolanteSetasTemp = 0;
    float fValueSetas = 0;
    public bool desativarSensibilidadeSetas = false;


    //Common function end
    //------------------------------
    public GameObject objMotoristaJogador;
    //Entrypoint control start
    public Dropdown dropEntrypoints;
    /// <summary>
    /// Destination sign index changed by TrocaLetreiro. -1 is the lowest value allowed and is also
    /// what the code falls back to on failure.
    /// </summary>
    public int idLetreiroAtual = -1;
    public GameObject telaAguarde;
    public Text textoEntrypoint;
    public GameObject ativarAoPausar, desativarAoPausar, desativarAoPausar2;
    public MeshRenderer[] objsOcultarCamF1;
    //Entrypoint control end
    //------------------------------

    //Pause start
    float esperaPraResetarAcelerador = 0;
    /// <summary>
    /// UI visibility state cycled by AtivaDesativaUI: 0 means opaque buttons, 1 translucent
    /// buttons, and 2 hidden buttons along with the FPS text and the GPS map.
    /// </summary>
    int mostrarInterface = 0;

    //Pause end
    //------------------------------


    //Controles start
    private float m_steerValue;

    public GameObject busaoJogador;
    public MouseOrbitCSHARP scriptMouseOrbit;
    public Cyvevia.CYVEVIAControlesBus scriptControlesBus;
    public CYVEVIACtrlPortasPeds scriptPortas;
    public GameObject grupoBotoesPortas;
    public GameObject botaoAlternarPortaEsquerda, grupoBotaoMaisBusao, botaoLigaMotor, botaoDesligaMotor;

    public GameObject[] tdsTelasExtras;
    public GameObject grupoBotoesSavegame;
    public GameObject grupoBotoesFuncoesBusao, grupoBotoesExtras, grupoBotoesPosicaoBancoMotorista, grupoBotoesAjusteCor;

    public Toggle tgCorPadrao, tgCorDoCeu, tgCorPersonalizada;

    /// <summary>
    /// True while the controls adjustment dropdown is open. AlteraControleAgora shows the settings
    /// panel for the active mode only while this is set.
    /// </summary>
    bool ehPraMostrarAjusteControles = false;

    /// <summary>
    /// Set when the matching progressive slider is released and cleared when it is touched. Update
    /// decays the slider only while the flag is set.
    /// </summary>
    bool podeResetarAceleradorDinamico = false;
    bool podeResetarFreioDinamico = false;
    float contadorResetaAceleradorDinamico, contadorResetaFreioDinamico;

    //Controles end
    //------------------------------
    #endregion

    public static bool TahUsandoEfeitos() {
        // Any effect choice other than Nenhum counts as using effects, which also turns on camera
        // HDR outside real-light mode.
        return (usarEfeitos != tiposEfeios.Nenhum);
    }

    #region CANVAS
    //Opcoes dos objetos UI
    public GameObject objMapaGPS;
    public GameObject objVolante;
    public GameObject objAcelerador;
    public GameObject objFreio;
    public GameObject objAceleradorDinamico;
    public GameObject objFreioDinamico;
    public GameObject objOpcoesVolante;
    public GameObject objDropControles;
    public GameObject objDropControlesSoMobile;
    public GameObject objOpcoesTilt;
    public GameObject objOpcoesSetas;
    public GameObject objOpcoesTeclado;
    public GameObject objCtrlSetaEsq;
    public GameObject objCtrlSetaDir;
    public GameObject objTextoFPS;
    public GameObject objSliderZoom;
    public Slider sliderVolume;
    public Slider objSliderRotSol;
    public Slider objSliderIluminacao;
    public Slider sliderFovExterno;
    public Slider sliderAngulo;
    public Slider veloVolta;
    public Slider sensibilidadeSetas;
    public Toggle toggleDesativarSensibilidadeSetas;
    public Slider sensibilidadeTeclado;
    public Slider sensibilidadeTecladoCenter;
    public Toggle toggleDesativarSensibilidadeTeclado;

    public GameObject objSol;
    public GameObject joystickCameras;
    public Toggle tgPodeMoverOBusao;
    public Image[] botoesDaUI;
    public GameObject[] btsCustomAnim;
    public VPStandardInputCyvevia scriptInputVPP;
    public bool ehCambioManual = false;

    public GameObject grupoObjetosCambioManual;
    public GameObject btManual1, btManual2, btManual3, btManual4, btManual5, btManual6, btManualR, btManualN;
    public GameObject btManual1Ativo, btManual2Ativo, btManual3Ativo, btManual4Ativo, btManual5Ativo, btManual6Ativo, btManualRAtivo, btManualNAtivo;

    public GameObject botaoMarchaD, botaoMarchaN, botaoMarchaR;
    public Slider sliderAcelerador;
    public Slider sliderFreio;

    public Slider sldMaxTiltDeviceAngle, sldDeadZone, sldLerpSpeed, sldMaxTargetAngle;
    public GameObject btPortaDir1, btPortaDir2, btPortaDir3, btPortaDir4, btPortaDir5, btPortaDir6;
    public GameObject btPortaEsq1, btPortaEsq2, btPortaEsq3, btPortaEsq4, btPortaEsq5, btPortaEsq6;
    #endregion

    #region Entrypoints control
    private GameObject rootEntrypointsObj;
    private rootEntrypoints scriptEntrypoints;
    private GameObject rootListaDeLinhasObj;
    private rootListaDeLinhas scriptListsaDeLinhas;
    /// <summary>
    /// Off-screen point used to park UI elements when mobile controls are hidden. Awake assigns the
    /// same value again before the controls are set up.
    /// </summary>
    private Vector3 posicaoEscondida = new Vector3(0.0f, -900.0f, 0.0f);
    #endregion



    #region SAVE AND LOAD Values
    //Constantes para built in save and load de PlayerPrefs
    private const string stringRotSol = "rotacaoSol";
    /// <summary>
    /// PlayerPrefs keys for the sun rotation and lighting sliders. Awake uses them to load the
    /// sliders and SalvaControles uses them to save.
    /// </summary>
    private const string stringIntencidadeluminacao = "intensidadeIluminacao";
    #endregion

    //Terreno
    public Toggle uTerrDetalhes;
    /// <summary>
    /// Terrain option widgets. The sliders edit the values, the labels show them, and the statics
    /// below only receive them in TerrAplicarESalvar.
    /// </summary>
    public Toggle uTerrDetalhesPatches;
    public Slider uTerrPixelError, uTerrBaseMapDist, uTerrDetailDist, uTerrDetailDens, uTerrTreeDist, uTerrBillboardStart, uTerrFadeLenght, uTerrMaxMeshTrees;
    public Text tuTerrPixelError, tuTerrBaseMapDist, tuTerrDetailDist, tuTerrDetailDens, tuTerrTreeDist, tuTerrBillboardStart, tuTerrFadeLenght, tuTerrMaxMeshTrees;

    /// <summary>
    /// Terrain settings that AplicaOpTerrenosAtuais applies to every Terrain. These defaults match
    /// the pref defaults in LoadOpTerrenos.
    /// </summary>
    public static bool terrDetalhes = true;
    public static bool terrDetalhesPatches = true;
    public static int terrPixelError = 5;
    public static int terrBaseMapDist = 1000;
    public static int terrDetailDist = 80;
    public static float terrDetailDens = 1.0f;
    public static int terrTreeDist = 2000;
    public static int terrBillboardStart = 50;
    public static int terrFadeLenght = 5;
    public static int terrMaxMeshTrees = 50;

    public Toggle tgEspelhoVirtualEsq, tgEspelhoVirtualDir, tgEspelhoVirtualSoNaRe;

    //Semaforos
    public static string strSVermelho = "fVermelho";
    /// <summary>
    /// Name fragments that identify traffic light lamp objects in AtualizaLuzesDaRua.
    /// </summary>
    public static string strSVerde = "fVerde";
    public static string strSAmarelo = "fAmarelo";

    #region Funcoes das telas de ajustes
    /// <summary>
    /// Stores each of the three virtual mirror toggles as 1 or 0 under a key that ends with the
    /// current bus name, so every bus keeps its own mirror choice. It then closes all panels and
    /// reapplies mirror visibility for the current camera type.
    /// </summary>
    public void SalvaEAplicaEspelhoVirtual() {
        if (tgEspelhoVirtualEsq.isOn)
            CyveviaPrefs.SetInt("espVirtEsq_" + strNomeDoBusAtual, 1);
        else
            CyveviaPrefs.SetInt("espVirtEsq_" + strNomeDoBusAtual, 0);

        if (tgEspelhoVirtualDir.isOn)
            CyveviaPrefs.SetInt("espVirtDir_" + strNomeDoBusAtual, 1);
        else
            CyveviaPrefs.SetInt("espVirtDir_" + strNomeDoBusAtual, 0);

        if (tgEspelhoVirtualSoNaRe.isOn)
            CyveviaPrefs.SetInt("espVirtSoNaRe_" + strNomeDoBusAtual, 1);
        else
            CyveviaPrefs.SetInt("espVirtSoNaRe_" + strNomeDoBusAtual, 0);

        TiraTodosPaineisDaTela();
        MostraOcultaEspelhosVirtuais(ehCameraInterna);
    }

    /// <summary>
    /// Passes false as the second argument, so UI clicks always reach FazAnimacoesCustomAnim the
    /// same way.
    /// </summary>
    public void ClicouAnimacaoCustom(int id) {
        scriptControlesBus.FazAnimacoesCustomAnim(id, false);
    }

    /// <summary>
    /// Players who are neither supporters nor in the extra-ads mode get a message box in their
    /// language. Everyone else gets the mirror panel, shown after every other extra panel is
    /// closed.
    /// </summary>
    public void MostraEscondeAjusteEspelhoVirtual() {
        if (ProtonConstantes.EhColaboradorOuModoFreeComMaisAds() == false) {
            if (CYVEVIACanvasStart.ehEng) {
                EasyMessageBox.Show("Sorry, virtual mirrors are a premium feature. You may become premium at the main screen, or enable an option to show more ads if you are on the mobile version.\n\nVirtual mirrors also require that left or right mirrors are enabled at settings.");
            }
            else {
                EasyMessageBox.Show("Desculpe, os espelhos virtuais são um recurso premium. Você pode se tornar premium na tela inicial do jogo, ou ativar a opção de mostrar mais anúncios se estiver na versão mobile.\n\nOs espelhos virtuais também precisam que os espelhos esquerdo ou direito estejam ativados nas opções.");
            }
        }
        else {
            TiraPaineisDaTela(opcpesEspelhosVirtuais);
            opcpesEspelhosVirtuais.SetActive(true);
        }
    }


    /// <summary>
    /// Closes every other extra panel before showing the terrain options.
    /// </summary>
    public void TerrOpcoesMostrar() {
        TiraPaineisDaTela(opcoesTerreno);
        opcoesTerreno.SetActive(true);
    }

    /// <summary>
    /// Copies each slider value into its text label and then applies the terrain statics live. The
    /// statics receive slider values only in TerrAplicarESalvar, so when LoadOpTerrenos calls this
    /// method it applies the values just read from prefs.
    /// </summary>
    public void TerrSliderAlterou() {
        try {
            tuTerrPixelError.text = uTerrPixelError.value.ToString();
            tuTerrBaseMapDist.text = uTerrBaseMapDist.value.ToString();
            tuTerrDetailDist.text = uTerrDetailDist.value.ToString();
            tuTerrDetailDens.text = uTerrDetailDens.value.ToString();
            tuTerrTreeDist.text = uTerrTreeDist.value.ToString();
            tuTerrBillboardStart.text = uTerrBillboardStart.value.ToString();
            tuTerrFadeLenght.text = uTerrFadeLenght.value.ToString();
            tuTerrMaxMeshTrees.text = uTerrMaxMeshTrees.value.ToString();
        }
        catch {
            if (Zebug.Zebugar) Zebug.LogError("deu ruim no slider alterou do terreno");
        }
        AplicaOpTerrenosAtuais();
    }

    /// <summary>
    /// Copies the sliders and toggles into the statics, truncating by the int cast wherever the
    /// static is an int, for example 5.8 becomes 5. It then saves and applies the values.
    /// </summary>
    public void TerrAplicarESalvar() {
        try {
            CyveviaMobileControls.terrPixelError = (int)uTerrPixelError.value;
            CyveviaMobileControls.terrBaseMapDist = (int)uTerrBaseMapDist.value;
            CyveviaMobileControls.terrDetailDist = (int)uTerrDetailDist.value;
            CyveviaMobileControls.terrDetailDens = uTerrDetailDens.value;
            CyveviaMobileControls.terrTreeDist = (int)uTerrTreeDist.value;
            CyveviaMobileControls.terrBillboardStart = (int)uTerrBillboardStart.value;
            CyveviaMobileControls.terrFadeLenght = (int)uTerrFadeLenght.value;
            CyveviaMobileControls.terrMaxMeshTrees = (int)uTerrMaxMeshTrees.value;
            CyveviaMobileControls.terrDetalhes = uTerrDetalhes.isOn;
            CyveviaMobileControls.terrDetalhesPatches = uTerrDetalhesPatches.isOn;
        }
        catch {
            if (Zebug.Zebugar) Zebug.LogError("deu ruim no aplicar e salvar do terreno");
        }
        // Runs even if the copy above failed partway, because the catch only logs. The prefs then
        // store whatever the statics hold.
        SalvaOpTerrenos();
        AplicaOpTerrenosAtuais();
    }

    /// <summary>
    /// Reloads the last saved terrain prefs through LoadOpTerrenos, which also refreshes the
    /// sliders. The built-in defaults come back only for keys that were never saved.
    /// </summary>
    public void TerrResetarPadrao() {
        try {
            LoadOpTerrenos();
        }
        catch {
            if (Zebug.Zebugar) Zebug.LogError("deu ruim no resetar do terreno");
        }
    }








    public void DesativaMsgDeTeste() {
        try {
            objVersaoDeTeste.SetActive(false);
        }
        catch {

        }
    }

    public void ClicouApoiarNaUI() {
        ProtonConstantes.ClicouSiteColaborar();
    }
    /// <summary>
    /// Explains the free and premium versions in the player's language. Pressing OK hides the
    /// non-supporter panel for the rest of this scene.
    /// </summary>
    public void ClicouNaoApoiarNaUI() {
        string msgX = "";
        if (ehEng)
            msgX = "Ok!\n\nThis game will have a free and a premium version. The free one will have many good features, and premium will be a little bit better, with more routes and buses in the future. You may play with the free version if you cannot support us, no problem :)\n\nWe hope that someday you may become a supporter if you really love this game, since it is very hard creating a project like this, we really need these help.";
        else
            msgX = "Ok!\n\nO jogo terá uma versão grátis e uma premium. A versão grátis terá muitas coisas boas, e a premium será um pouco melhor ainda, com mais linhas e ônibus no futuro. Você pode jogar na versão gratuita se você não puder ou não quiser nos apoiar, sem problemas :)\n\nEsperamos que um dia você vire um colaborador caso você realmente goste muito do jogo, pois é muito difícil construir um projeto deste tipo, realmente precisamos destes apoios.";

        EasyMessageBox.Show(msgX, null, null, null, false, null, "OK", delegate () { DesativaMsgDemoTemporariamente(); });
    }

    /// <summary>
    /// Builds a trip report from the scriptControlesBus counters and shows it in a message box.
    /// Without a bus it returns at once, and any later failure is swallowed.
    /// </summary>
    public void MostrarRelatorioFinalDaViagem() {
        if (scriptControlesBus == null) return;
        try {
            string msgX = "";

            // Sums all eight complaint counters; each complaint takes one point off a 100%
            // satisfaction score.
            int tdsInfrac = scriptControlesBus.reclamacaoMultasVelocidade +
                scriptControlesBus.reclamacaoNaoParouDesembarque +
                scriptControlesBus.reclamacaoFreada +
                scriptControlesBus.reclamacaoVelocidadeAlta +
                scriptControlesBus.reclamacaoVelocidadeBaixa +
                scriptControlesBus.reclamacaoBatidaCarros +
                scriptControlesBus.reclamacaoBatidaGenerica +
                scriptControlesBus.reclamacaoAtropelamentos;
            // For example, 3 braking complaints and 5 high-speed complaints give 92%; 150
            // complaints clamp to 0%.
            int porcent = Mathf.Clamp(100 - tdsInfrac, 0, 100);

            if (ehEng) {
                msgX = "Here are your statistics:" +
                    "\n\n" + "Passengers transported now: " + scriptControlesBus.qtdeCatracadosSessao.ToString() +
                    "\n" + "Passengers transported with this bus: " + scriptControlesBus.qtdeCatracadosEsteBusTotal.ToString() +
                    "\n" + "All passengers transported: " + scriptControlesBus.qtdeCatracadosGeral.ToString() +

                    "\n\n" + "Passenger satisfaction: " + porcent.ToString() + "%" +

                    "\n\n" + "Did not stop: " + scriptControlesBus.reclamacaoNaoParouDesembarque.ToString() +
                    "\n" + "Excessive Braking: " + scriptControlesBus.reclamacaoFreada.ToString() +
                    "\n" + "High speed: " + scriptControlesBus.reclamacaoVelocidadeAlta.ToString() +
                    "\n" + "High speed tickets: " + scriptControlesBus.reclamacaoMultasVelocidade.ToString() +
                    "\n" + "Slower than expected: " + scriptControlesBus.reclamacaoVelocidadeBaixa.ToString() +
                    "";
            }
            else {
                msgX = "Aqui estão suas estatísticas:" +
                    "\n\n" + "Passageiros transportados agora: " + scriptControlesBus.qtdeCatracadosSessao.ToString() +
                    "\n" + "Passageiros transportados neste ônibus: " + scriptControlesBus.qtdeCatracadosEsteBusTotal.ToString() +
                    "\n" + "Todos os passageiros transportados: " + scriptControlesBus.qtdeCatracadosGeral.ToString() +

                    "\n\n" + "Satisfação dos passageiros: " + porcent.ToString() + "%" +

                    "\n\n" + "Não atendeu parada: " + scriptControlesBus.reclamacaoNaoParouDesembarque.ToString() +
                    "\n" + "Freagem forçada: " + scriptControlesBus.reclamacaoFreada.ToString() +
                    "\n" + "Alta velocidade: " + scriptControlesBus.reclamacaoVelocidadeAlta.ToString() +
                    "\n" + "Multas por alta velocidade: " + scriptControlesBus.reclamacaoMultasVelocidade.ToString() +
                    "\n" + "Mais lento que o desejado: " + scriptControlesBus.reclamacaoVelocidadeBaixa.ToString() +
                    "";
            }

            // Passenger counts are saved before the box opens, so they persist even if the player
            // leaves the scene from the dialog.
            scriptControlesBus.SalvaCatracados();

            EasyMessageBox.Show(msgX, null, null, null, false, null, "OK", delegate () { });
        }
        catch { }
    }

    public void DesativaMsgDemoTemporariamente() {
        try {
            painelNaoColaborador.SetActive(false);
        }
        catch { }
    }

    /// <summary>
    /// Called once from Awake to fill both six-message arrays, which
    /// AtualizaMensagemNaoColaboradores picks from later.
    /// </summary>
    void CriaMsgsColaboracao1xso() {
        msgsColabENUS[0] = "If you like this game, please consider making a payment to help its development! This message does not appear for our current supporters.";
        msgsColabENUS[1] = "Making a project like this one takes a huge amount of time. We try offering good features for free, but it is impossible making it without any support. If you like it, please pay to support us.";
        msgsColabENUS[2] = "Donors play without video ads and receive some exclusive content. Please support us if you really like this project. This message does not appear for our supporters.";
        msgsColabENUS[3] = "Proton Bus has its free version, but we need money to develop it, paying time, people and equipment. Without our supporters this game wouldn't exist at all.";
        msgsColabENUS[4] = "If you like this project, please become a supporter! There are many ways of payment to help us. If you pay, this message will be removed for you too.";
        msgsColabENUS[5] = "Instead of making a paid game only, Proton Bus has its free beta version and there will be a paid one for PC in some years, with more content. If you support us now, you'll get that future version too.";

        msgsColabPTBR[0] = "Se você gostar do jogo, por favor considere fazer um pagamento para ajudar no desenvolvimento! Esta mensagem não aparece para nossos apoiadores.";
        msgsColabPTBR[1] = "Criar um projeto como esse demanda muito tempo. Tentamos oferecer muita coisa de graça, mas é impossível fazer ele sem apoio nenhum. Se gostar do nosso trabalho, por favor, pague para nos apoiar.";
        msgsColabPTBR[2] = "Os colaboradores jogam sem anúncios e recebem alguns conteúdos exclusivos. Por favor, pague para nos apoiar se você gostar deste projeto. Esta mensagem não aparece para os colaboradores.";
        msgsColabPTBR[3] = "O Proton Bus tem sua versão beta grátis, mas precisamos de dinheiro para desenvolvê-lo, pagando o tempo, pessoal e equipamento. Sem os apoios este projeto não teria como existir.";
        msgsColabPTBR[4] = "Se você gostar muito do jogo, torne-se um colaborador! Há muitas formas para o pagamento. Se pagar, esta mensagem será removida para você também.";
        msgsColabPTBR[5] = "Em vez de fazermos só um jogo pago como todo mundo, o Proton Bus tem o beta grátis e terá uma versão paga em alguns anos, com mais conteúdo. Pagando agora, você terá a futura versão também.";
    }

    /// <summary>
    /// Random.Range with int arguments excludes the max, so the index always falls between 0 and
    /// Length minus 1.
    /// </summary>
    public void AtualizaMensagemNaoColaboradores() {
        try {
            if (ehEng) {
                msgNaoColaborador.text = msgsColabENUS[UnityEngine.Random.Range(0, msgsColabENUS.Length)];
            }
            else {
                msgNaoColaborador.text = msgsColabPTBR[UnityEngine.Random.Range(0, msgsColabPTBR.Length)];
            }
        }
        catch { }
    }


    #endregion

    #region Funcoes comuns
    /// <summary>
    /// Runs before Start. It registers the instance, mutes audio until Start restores the saved
    /// volume, loads every saved setting into the statics, configures the camera and rendering, and
    /// instantiates traffic and additive scenes for the chosen map. The effect, bloom and lighting
    /// flags are final before the rendering path, camera effects and bloom component are set up,
    /// which is why those steps come last.
    /// </summary>
    void Awake() {
        instance = this;
        canvasStatic = canvas;
        // Muted here and restored in Start by AtualizaVolume, so sounds from the loading phase are
        // silent.
        AudioListener.volume = 0.0f;

        ehLetreiroReservado = false;

        // Async texture uploads get up to 16 ms per frame and a 64 MB buffer that is kept between
        // uploads instead of being freed each time.
        QualitySettings.asyncUploadTimeSlice = 16;
        QualitySettings.asyncUploadBufferSize = 64;
        QualitySettings.asyncUploadPersistentBuffer = true;

        // On tiled maps the waiting screen is looked up by name when it is not assigned in the
        // Inspector.
        if (EhMapaContinuo()) {
            if (!telaAguarde) {
                telaAguarde = GameObject.Find("canvasAguardeCarregarBusao");
            }
        }

        ehEng = CYVEVIACanvasStart.ehEng;

        mostrarAvisoTexturaGrande = false;

        try {
            // A pref value of 1 spawns the in-game debug console prefab from Resources. Start
            // reads the same pref to decide whether the debug mod controls stay visible.
            if (CyveviaPrefs.GetInt("carregarConsoleDebug", 0) == 1) {
                Instantiate(Resources.Load("IngameDebugConsole"));
            }
        }
        catch { }

        // The static camera transform is set before anything reads it in the night lighting code.
        transformCamera = Camera.main.transform;

        mostrarAvisoRecursoDeColaborador = false;
        gameObject.AddComponent<carregaAnuncioAwake>();



        forceVertexLit = CyveviaPrefs.GetBool("forceVertexLit", false);
        if (forceVertexLit && Zebug.Zebugar) Zebug.Log("Forcar VertexLit");


        // These options are switched on only by the presence of specific files in the mods folder,
        // not by prefs.
        showDebugOnScreen = File.Exists(ProtonPaths.pastaMods + "/showdebug.txt");
        if (showDebugOnScreen && Zebug.Zebugar) Zebug.Log("Mostrar Debug na Tela");
        gerarModCodificadoC1 = File.Exists(ProtonPaths.pastaMods + "/genc1.txt");
        if (gerarModCodificadoC1 && Zebug.Zebugar) Zebug.Log("Gerar MOD TIPO C1: SIM!");
        gerarModCodificadoC2 = File.Exists(ProtonPaths.pastaMods + "/gencedoisss");
        if (gerarModCodificadoC2 && Zebug.Zebugar) Zebug.Log("Gerar MOD TIPO C2: SIM!");

        // The RAM bar is visible only when mostrarBarraMemoriaRAM is set, and Update then
        // refreshes it every frame.
        sliderMemoriaRAM.gameObject.SetActive(mostrarBarraMemoriaRAM);

        // molharAsfalto defaults to true, so this rain material prefab is normally instantiated; a
        // missing prefab is ignored.
        if (molharAsfalto) {
            try {
                Instantiate(Resources.Load("CyveviaChuvaMaterialsPrefab", typeof(GameObject)));
            }
            catch { }
        }

        usarMovimentoDaCabeca = CyveviaPrefs.GetInt("cabecaMove", 1) == 1;
        usarNovoMovimentoCabeca = CyveviaPrefs.GetInt("usarNovoMovimentoCabeca", 1) == 1;
        cameraAtual = Camera.main;

        userQuerLuzesSemaforos = CyveviaPrefs.GetInt("usarLuzesSemaforos", 1) == 1;

        strNomeDoBusAtual = CyveviaPrefs.GetString("bus", "pbc");

        // Near clip defaults to 0.3 when no value is saved.
        cameraAtual.nearClipPlane = CyveviaPrefs.GetFloat("camera_near_clip_plane", 0.3f);
        otimizarLuzesDistantes = CyveviaPrefs.GetInt("otimizarLuzesDistantes", 1) == 1;
        // Mobile controls stay hidden unless the mostrarControlesMobile.txt file exists in the
        // mods folder.
        esconderControlesMobile = !File.Exists(ProtonPaths.pastaMods + "/mostrarControlesMobile.txt");
        temColisao = false;

        //VARIAVEIS DE RENDERIZACAO
        mostrarEspelhosVirtuais = CyveviaPrefs.GetInt("mostrarEspelhosVirtuais", 0) == 1;
        mostrarEspelhosVirtuaisSoNaRe = CyveviaPrefs.GetInt("mostrarEspelhosVirtuaisSoNaRe", 0) == 1;
        usarEspelhoEsq = CyveviaPrefs.GetInt("retrovisorEsq", 0) == 1;
        usarEspelhoDir = CyveviaPrefs.GetInt("retrovisorDir", 0) == 1;
        usarEspelhoMeio = CyveviaPrefs.GetInt("retrovisorMeio", 0) == 1;
        desligarSetasAutomaticamente = CyveviaPrefs.GetBool("desligarSetas", true);
        // The saved view distance is an int. Any value at or below 50 becomes 50, so the far clip
        // plane is never closer than 50 meters.
        distanciaVisivel = CyveviaPrefs.GetInt("distanciaVisivel", 150);
        if (distanciaVisivel <= 50.0f)
            distanciaVisivel = 50.0f;

        // Index 0 turns resizing off. Any other index turns it on, but values outside 1 to 4 keep
        // the limit the static already holds, 2048 by default.
        int tmpIndReso = CyveviaPrefs.GetInt("redimensionarTexturasMods", 0);
        usuarioQuerRedimensionarTexturas = (tmpIndReso != 0);
        switch (tmpIndReso) {
            case 0: usuarioMaxTamanhoTexturas = 999999; break;
            case 1: usuarioMaxTamanhoTexturas = 2048; break;
            case 2: usuarioMaxTamanhoTexturas = 1024; break;
            case 3: usuarioMaxTamanhoTexturas = 512; break;
            case 4: usuarioMaxTamanhoTexturas = 256; break;
        }

        // The far clip follows the view distance, so everything past it is culled regardless of
        // layer.
        cameraAtual.farClipPlane = distanciaVisivel;

        // All 32 entries start at 0, which Unity treats as using the far clip plane. Only layer 21
        // gets its own 120 m distance, and only when the view distance is larger; for example, a
        // 150 m view culls that layer at 120 m, while a 100 m view leaves it at the far plane.
        float[] layerCullDistances = new float[32];
        float minDistGameObjectsDecorativos = 120.0f;
        if (minDistGameObjectsDecorativos < distanciaVisivel) {
            layerCullDistances[21] = minDistGameObjectsDecorativos;
        }

        cameraAtual.layerCullDistances = layerCullDistances;

        tipoAntiAliasing = CyveviaPrefs.GetInt("tipoAntiAliasing", 1);

        // Components may be absent from the camera. Their fields then stay null, and later uses
        // fall into their own catch blocks.
        try {
            scriptEfeitosV2 = cameraAtual.gameObject.GetComponent<PostProcessLayer>();
            volumeEfeitosV2 = cameraAtual.gameObject.GetComponent<PostProcessVolume>();
        }
        catch {

        }

        try {
            scriptSleek = cameraAtual.gameObject.GetComponent<SleekRender.SleekRenderPostProcess>();
        }
        catch { }
        // The effect choice is an int pref cast to the enum. VertexLit forcing resets it to
        // Nenhum.
        usarEfeitos = (CyveviaMobileControls.tiposEfeios)CyveviaPrefs.GetInt("usarEfeitos", 0);
        if (forceVertexLit) usarEfeitos = CyveviaMobileControls.tiposEfeios.Nenhum;

        // Sleek and Test are converted to PostProcessingV2 here, so after Awake the value is
        // Nenhum or PostProcessingV2 unless another method changes it.
        if (usarEfeitos == CyveviaMobileControls.tiposEfeios.Sleek || usarEfeitos == CyveviaMobileControls.tiposEfeios.Test) {
            usarEfeitos = CyveviaMobileControls.tiposEfeios.PostProcessingV2;
        }

        // The default pref value 2 is Dinamica. The dynamic flag mirrors the mode here, and
        // DiaOuNoite may clear it again for the Clara or Escura modes.
        modoNoiteSimples = (CyveviaMobileControls.tiposmodoNoiteSimples)CyveviaPrefs.GetInt("modoNoiteSimples", 2);
        CyveviaMobileControls.usarNoiteSimplesDinamica = (modoNoiteSimples == tiposmodoNoiteSimples.Dinamica);
        // Bloom is dropped under VertexLit forcing. Its day and night thresholds are read from
        // prefs only when bloom stays on.
        usarAmplifyBloom = CyveviaPrefs.GetInt("usarAmpBloom", 0) == 1;
        if (forceVertexLit) usarAmplifyBloom = false;
        if (usarEfeitos == CyveviaMobileControls.tiposEfeios.Sleek || usarEfeitos == CyveviaMobileControls.tiposEfeios.Test) {
            usarAmplifyBloom = false;
        }
        if (usarAmplifyBloom) {
            aBloomThresholdDia = CyveviaPrefs.GetFloat("abloom_threshold_day", 0.75f);
            aBloomThresholdNoite = CyveviaPrefs.GetFloat("abloom_threshold_night", 0.52f);
        }
        usarAO = CyveviaPrefs.GetInt("usarAO", 0) == 1;
        if (forceVertexLit) usarAO = false;


        usarSomAmbiente = CyveviaPrefs.GetInt("somAmbiente", 1) == 1;
        otimizarEspelhos = CyveviaPrefs.GetInt("otimizarEspelhos", 1) == 1;
        espelhosMaisQualidade = CyveviaPrefs.GetInt("espelhosMaisQualidade", 0) == 1;
        usarReflexos = CyveviaPrefs.GetInt("usarReflexos", 0) == 1;


        // Night shadows can only be on when day shadows are on.
        usarSombras = CyveviaPrefs.GetInt("usarSombras", 0) == 1;
        if (usarSombras)
            usarSombrasDeNoite = CyveviaPrefs.GetInt("usarSombrasDeNoite", 0) == 1;
        else
            usarSombrasDeNoite = false;

        mostrarDicaDoDia = CyveviaPrefs.GetBool("mostrarDicaDoDia", false);
        dicaDoDiaID = CyveviaPrefs.GetInt("dicaDoDiaID", -1);


        usarPessoasParadasCenario = CyveviaPrefs.GetInt("usarPessoasParadasCenario", 0) == 1;
        usarAntialiasing = CyveviaPrefs.GetInt("usarAntialiasing", 0) == 1;
        usarXFrameAccelerator = CyveviaPrefs.GetInt("usarXFrameAccelerator", 0) == 1;
        usarFog = CyveviaPrefs.GetInt("usarFog", 0) == 1;
        if (forceVertexLit) usarFog = false;

        //OUTRAS VARIAVEIS DO JOGO
        EhNoite = CyveviaPrefs.GetInt("jogarANoite", 0) == 1;

        usarArvores3D = CyveviaPrefs.GetInt("arvores3D", 0) == 1;
        usarNuvensBonitas = CyveviaPrefs.GetInt("usarNuvensBonitas", 0) == 1;
        usarCobrador = CyveviaPrefs.GetInt("usarCobrador", 0) == 1;
        usarPlacas = CyveviaPrefs.GetInt("usarPlacas", 0) == 1;
        userQuerGPS = CyveviaPrefs.GetInt("usarGPS", 1) == 1;
        usarParticulasJogador = CyveviaPrefs.GetInt("particulasJogador", 1) == 1;
        usarParticulasCenario = usarParticulasJogador;
        usarSomCarros = CyveviaPrefs.GetInt("somCarros", 1) == 1;
        girarCamComOVolante = CyveviaPrefs.GetInt("girarCameraComVolante", 0) == 1;
        usarVisaoPresa = CyveviaPrefs.GetBool("usarVisaoPresa", true);
        entryPointEscolhido = CyveviaPrefs.GetString("entrypoint", "");


        usarRuasMolhadasNaChuva = CyveviaPrefs.GetInt("usarRuasMolhadasNaChuva", 0) == 1;
        otimizarPassageirosEsperandoEmPe = CyveviaPrefs.GetBool("otimizarPassageirosEsperandoEmPe", true);
        soEntrarComLetreiroCerto = false;
        usarGuardaChuva = CyveviaPrefs.GetInt("usarGuardaChuva", 1) == 1;
        usarPessoasNoCenario = true;

        // Enum values are stored as ints. An out-of-range int casts to an unnamed enum value and
        // matches no case in the loading switches below, so nothing is spawned for it.
        configAICarros = (TiposAICarros)CyveviaPrefs.GetInt("configAICarros", (int)TiposAICarros.Low);
        configAIBuses = (TiposAIBuses)CyveviaPrefs.GetInt("configAIBuses", (int)TiposAIBuses.Low);


        jogarTempoLocal = CyveviaPrefs.GetInt("jogarTempoLocal", 0) == 1;

        usarBusLite = CyveviaPrefs.GetInt("otimizarF1", 1) == 1;
        usarBusManual = CyveviaPrefs.GetInt("usarCambioManual", 0) == 1;

        usarVPPAutomatico = true;
        usarESC = CyveviaPrefs.GetInt("usarESC", 1) == 1;
        usarASR = CyveviaPrefs.GetInt("usarASR", 1) == 1;
        usarTCS = CyveviaPrefs.GetInt("usarTCS", 1) == 1;
        usarABS = CyveviaPrefs.GetInt("usarABS", 1) == 1;
        usarSteeringLimit = CyveviaPrefs.GetInt("usarSteeringLimit", 0) == 1;
        usarEmbreagem = CyveviaPrefs.GetInt("usarEmbreagem", 0) == 1;

        suavizarAceleracao = CyveviaPrefs.GetInt("suavizarAceleracao", 1) == 1;
        iniciarComBusLigadoEngatado = true;

        // The current field value serves as the default. The multiplier is activated only for
        // saved values of at least 1.0: 1.5 turns a 0.6 pedal into 0.9, while a saved 0.8 is
        // ignored.
        multiplicadorFreioVolante = CyveviaPrefs.GetFloat("multiplicadorFreioVolante", multiplicadorFreioVolante);
        multiplicadorFreioVolanteAtivado = (multiplicadorFreioVolante >= 1.0f);

        mostrarInfo = (CyveviaPrefs.GetInt("mostrarFPS", 0) == 1);
        // For example, a saved 75 becomes 0.75.
        porcentagemPassageiros = (CyveviaPrefs.GetInt("porcentagemPassageiros", 100)) * 0.01f;
        usarCamera2 = (CyveviaPrefs.GetInt("usarCamera2", 0) == 1);
        // 0 is the static skybox, 1 Enviro with real lights and 2 Enviro without them. VertexLit
        // forcing always picks 0, and other numbers keep the field's current value.
        int tmpTipoAmb = CyveviaPrefs.GetInt("tipoAmbiente", 0);
        if (forceVertexLit) tmpTipoAmb = 0;
        switch (tmpTipoAmb) {
            case 0:
                tipoAmbiente = CyveviaMobileControls.TipoDataHoraClima.SimplesStaticSkybox;
                break;
            case 1:
                tipoAmbiente = CyveviaMobileControls.TipoDataHoraClima.EnviroComLuzReal;
                break;
            case 2:
                tipoAmbiente = CyveviaMobileControls.TipoDataHoraClima.EnviroSemLuzReal;
                break;
        }

        CyveviaMobileControls.usarReflexosSSR = false;

        if (CyveviaMobileControls.usarReflexos && TemLuzReal() && TahUsandoEfeitos()) {
            CyveviaMobileControls.usarReflexosSSR = false;
        }

        userQuerChuva = (CyveviaPrefs.GetInt("tahChovendo", 0) == 1);
        TahChovendo = userQuerChuva;
        TipoChuva = 3;
        indexCeu = CyveviaPrefs.GetInt("indexCeu", 0);
        indexCeuNoite = CyveviaPrefs.GetInt("indexCeuNoite", 0);
        indexCeuChuva = CyveviaPrefs.GetInt("indexCeuChuva", 0);
        // Ambient follows the skybox only when the simpler-graphics pref is 0. The default of 1
        // keeps the fixed trilight colors that DiaOuNoite sets.
        usarCorAmbienteBaseadaNoCeu = (CyveviaPrefs.GetInt("graficosMaisSimples", 1) == 0);

        usarShadersLeves = CyveviaPrefs.GetBool("usarShadersLeves", CyveviaPrefs.PCFalseAndroidTrue);

        // Rendering path: VertexLit when forced, deferred only with Enviro real lights and
        // permitirDeferred, and forward in every other case.
        if (CyveviaMobileControls.forceVertexLit) {
            cameraAtual.renderingPath = RenderingPath.VertexLit;
        }
        else {
            //Modos de renderizacao
            if (TemLuzReal()) {
                if (permitirDeferred) {
                    cameraAtual.renderingPath = RenderingPath.DeferredShading;
                }
                else {
                    cameraAtual.renderingPath = RenderingPath.Forward;
                }
            }
            else cameraAtual.renderingPath = RenderingPath.Forward;
        }

        // Only non-tiled maps prune street lights and apply terrain settings here; tiled maps skip
        // both in Awake.
        if (!EhMapaContinuo()) {
            AtualizaLuzesDaRua();
            try {
                AplicaOpTerrenosAtuais();
            }
            catch { }
        }

        // The map name selects the Resources folders and additive scene names used below; a fixed
        // default is used when nothing is saved.
        string nomeDoMapaEscolhido = CyveviaPrefs.GetString("mapa", "Aricanduva");

        usarSkinsDoMapa = (CyveviaPrefs.GetInt("usarSkinsDoMapa", 1) == 1);
        usarModsDeSkinsNoTrafego = (CyveviaPrefs.GetInt("usarModsDeSkinsNoTrafego", 1) == 1);


        //------------------------CARREGA O TRÂNSITO----------------------
        //Carrega os trens primeiro
        try {
            // Trains load first, from the map's AITrains prefab, when the usarTrensDoMapa pref is
            // on, which is the default.
            if (CyveviaPrefs.GetInt("usarTrensDoMapa", 1) == 1) {
                if (Zebug.Zebugar) Zebug.LogError("Carregando trens do mapa...");
                try {
                    Instantiate(Resources.Load("objsMapas/" + nomeDoMapaEscolhido + "/AITrains"));
                }
                catch { }
            }
        }
        catch { }

        //Carrega os carros
        try {
            switch (configAICarros) {
                case TiposAICarros.Low:
                    Instantiate(Resources.Load("objsMapas/" + nomeDoMapaEscolhido + "/AIVehicles_low"));
                    break;
                case TiposAICarros.Mid:
                    Instantiate(Resources.Load("objsMapas/" + nomeDoMapaEscolhido + "/AIVehicles_mid"));
                    break;
                case TiposAICarros.High:
                    Instantiate(Resources.Load("objsMapas/" + nomeDoMapaEscolhido + "/AIVehicles_high"));
                    break;
                case TiposAICarros.Custom:
                    if (Zebug.Zebugar) Zebug.LogError("NAO IMPLEMENTADO CUSTOM AI CARROS AINDA");
                    break;
            }
        }
        catch { }

        //Carrega os Bonecos
        try {
            // Players who are neither supporters nor in the extra-ads mode are limited to the
            // simples people tier, even if completos or extras was saved.
            MEPAI_Traffic_System_Controller.TiposPessoas tipoBoneco = (MEPAI_Traffic_System_Controller.TiposPessoas)CyveviaPrefs.GetInt("tiposBonecos", 1);
            if (ProtonConstantes.EhColaboradorOuModoFreeComMaisAds() == false) {
                if (tipoBoneco == MEPAI_Traffic_System_Controller.TiposPessoas.completos || tipoBoneco == MEPAI_Traffic_System_Controller.TiposPessoas.extras) {
                    tipoBoneco = MEPAI_Traffic_System_Controller.TiposPessoas.simples; //remove os bonecos esqueleticos
                }
            }

            switch (tipoBoneco) {
                case MEPAI_Traffic_System_Controller.TiposPessoas.lowPoly:
                    Instantiate(Resources.Load("objsMapas/AIPeople_low"));
                    break;
                case MEPAI_Traffic_System_Controller.TiposPessoas.simples:
                    Instantiate(Resources.Load("objsMapas/AIPeople_mid"));
                    break;
                case MEPAI_Traffic_System_Controller.TiposPessoas.completos:
                    Instantiate(Resources.Load("objsMapas/AIPeople_high"));
                    break;
                case MEPAI_Traffic_System_Controller.TiposPessoas.extras:
                    Instantiate(Resources.Load("objsMapas/AIPeople_extras"));
                    break;
            }
        }
        catch { }

        //Carrega os Onibus
        try {
            // Each bus tier also loads a matching additive skins scene when map skins are enabled.
            switch (configAIBuses) {
                case TiposAIBuses.Low:
                    Instantiate(Resources.Load("objsMapas/" + nomeDoMapaEscolhido + "/AIBuses_low"));
                    if (usarSkinsDoMapa)
                        SceneManager.LoadScene(nomeDoMapaEscolhido + "_skins_low", LoadSceneMode.Additive);
                    break;
                case TiposAIBuses.Mid:
                    Instantiate(Resources.Load("objsMapas/" + nomeDoMapaEscolhido + "/AIBuses_mid"));
                    if (usarSkinsDoMapa)
                        SceneManager.LoadScene(nomeDoMapaEscolhido + "_skins_mid", LoadSceneMode.Additive);
                    break;
                case TiposAIBuses.High:
                    Instantiate(Resources.Load("objsMapas/" + nomeDoMapaEscolhido + "/AIBuses_high"));
                    if (usarSkinsDoMapa)
                        SceneManager.LoadScene(nomeDoMapaEscolhido + "_skins_high", LoadSceneMode.Additive);
                    break;
                case TiposAIBuses.Custom:
                    if (Zebug.Zebugar) Zebug.LogError("NAO IMPLEMENTADO CUSTOM AI BUSES AINDA");
                    break;
            }
        }
        catch { }

        //Carrega outdoors
        try {
            // The billboard scene loads additively in its high variant for every map; a missing
            // scene is ignored.
            SceneManager.LoadScene(nomeDoMapaEscolhido + "_ads_high", LoadSceneMode.Additive);
        }
        catch { }

        // The umbrella pool scene loads only when umbrellas are enabled, which is the default.
        try {
            if (usarGuardaChuva) {
                SceneManager.LoadScene("pool_umbrellas_high", LoadSceneMode.Additive);
            }
        }
        catch { }
        //------------------------CARREGA O TRÂNSITO----------------------

        //Inicia processamento de antialiasing e efeitos de camera separados
        try {
            // Camera effects and XFrame are set up after every flag they depend on is final. Each
            // call is wrapped so a missing component does not stop the rest of Awake.
            AplicaEfeitosCamera();
        }
        catch {
        }

        //Inicia aceleracao de frame por janela dinamica
        try {
            AtivaXFrameAccelerator();
        }
        catch { }


        usarPontosNaDireitaEmCorredores = (CyveviaPrefs.GetInt("usarPontosDireita", 0) == 1);

        // Bloom is added to the camera at runtime with the saved intensity (0.8 by default) and
        // the threshold for the current day or night state. AtualizaAmplifyBloomValores later
        // eases it under Enviro.
        if (usarAmplifyBloom) {
            scriptAmplifyBloom = cameraAtual.gameObject.AddComponent<AmplifyBloomEffect>();
            scriptAmplifyBloom.OverallIntensity = CyveviaPrefs.GetFloat("abloom_intensity", 0.8f);
            if (EhNoite)
                scriptAmplifyBloom.OverallThreshold = aBloomThresholdNoite;
            else
                scriptAmplifyBloom.OverallThreshold = aBloomThresholdDia;
        }

        // Another option switched on by a file in the mods folder.
        gpusIntelIntegradas = File.Exists(ProtonPaths.pastaMods + "/intelgpu.txt");
        if (gpusIntelIntegradas && Zebug.Zebugar) Zebug.LogError("gpusIntelIntegradas: sim");

        //CONTROLES
        posicaoEscondida = new Vector3(0, -900f, 0);

        // UI widgets are loaded from prefs here and written back by SalvaControles. The wheel
        // force divisor is clamped to 2..11, so an out-of-range saved value cannot reach the
        // slider.
        tgForcasRodasAltaVelocidade.isOn = CyveviaPrefs.GetBool("segurarRodasEmAltaVelocidade", true);
        sliderForcaRodasAltaVelocidade.value = Mathf.Clamp(CyveviaPrefs.GetFloat("divisorRodasEmAltaVelocidade", 6), 2, 11);

        tgSteeringHelp.isOn = CyveviaPrefs.GetBool("usarSteeringHelp", true);
        sldMaxTiltDeviceAngle.value = CyveviaPrefs.GetFloat("ctrlTiltMaxTiltDeviceAngle", 0.9f);
        sldDeadZone.value = CyveviaPrefs.GetFloat("ctrlTiltDeadZone", 0.05f);
        sldLerpSpeed.value = CyveviaPrefs.GetFloat("ctrlTiltLerpSpeed", 3.0f);
        sldMaxTargetAngle.value = CyveviaPrefs.GetFloat("ctrlTiltMaxTargetAngle", 90.0f);

        sliderAngulo.value = CyveviaPrefs.GetFloat("ctrlVolanteMaxSteeringAngle", 360.0f);
        veloVolta.value = CyveviaPrefs.GetFloat("ctrlVolanteWheelReleaseSpeed", 200.0f);
        sensibilidadeSetas.value = CyveviaPrefs.GetFloat("sensibilidadeSetas", 10.0f);
        toggleDesativarSensibilidadeSetas.isOn = (CyveviaPrefs.GetInt("desativarSensibilidadeSetas", 0) == 1);
        sensibilidadeTeclado.value = CyveviaPrefs.GetFloat("sensibilidadeTeclado", 0.25f);
        sensibilidadeTecladoCenter.value = CyveviaPrefs.GetFloat("sensibilidadeTecladoCenter", 0.25f);
        toggleDesativarSensibilidadeTeclado.isOn = (CyveviaPrefs.GetInt("desativarSensibilidadeTeclado", 0) == 1);
        objSliderRotSol.value = CyveviaPrefs.GetFloat(stringRotSol, 90.0f);
        objSliderIluminacao.value = CyveviaPrefs.GetFloat(stringIntencidadeluminacao, 0.5f);

        tgPodeMoverOBusao.isOn = (CyveviaPrefs.GetInt("reposicionarOnibus", 1) == 1);

        usarAceleradorProgressivo = (CyveviaPrefs.GetInt("usarAceleradorProgressivo", 0) == 1);
        usarFreioProgressivo = (CyveviaPrefs.GetInt("usarFreioProgressivo", 0) == 1);

        // Loads the terrain prefs, then applies the saved control mode, which may replace a touch
        // mode with keyboard.
        LoadOpTerrenos();
        EscolhaControlesAlterou(CyveviaPrefs.GetInt("tipoControleIdSalvo", CyveviaMobileControls.tipoControleIdSalvo));


        if (esconderControlesMobile) {
            try {
                menuCamLivre.SetActive(false);
            }
            catch { }
        }

        //Ajuste da mensagen de texto na tela
        CriaMsgsColaboracao1xso();

        //indicador de loading
        corIndicadorLoading = indicadorLoading.color;

        LimpaCanvasStatus();
    }
    /// <summary>
    /// Shows D, N and R for automatic gearboxes, or the 1 to 6, N and R buttons for manual ones,
    /// and hides every highlighted gear variant. AtualizaBotoesCambioManual, run each Update, then
    /// highlights the engaged gear.
    /// </summary>
    public void AtualizaCambios() {
        botaoMarchaD.SetActive(!ehCambioManual);
        botaoMarchaN.SetActive(!ehCambioManual);
        botaoMarchaR.SetActive(!ehCambioManual);

        btManual1.SetActive(ehCambioManual);
        btManual2.SetActive(ehCambioManual);
        btManual3.SetActive(ehCambioManual);
        btManual4.SetActive(ehCambioManual);
        btManual5.SetActive(ehCambioManual);
        btManual6.SetActive(ehCambioManual);
        btManualN.SetActive(ehCambioManual);
        btManualR.SetActive(ehCambioManual);

        btManual1Ativo.SetActive(false);
        btManual2Ativo.SetActive(false);
        btManual3Ativo.SetActive(false);
        btManual4Ativo.SetActive(false);
        btManual5Ativo.SetActive(false);
        btManual6Ativo.SetActive(false);
        btManualNAtivo.SetActive(false);
        btManualRAtivo.SetActive(false);
    }

    //Metodo de leitura do mouse
    void PegaMouseCyvevia() {
        // Reads the cursor as an offset from the screen center. While Alt, Shift or Ctrl is held,
        // both outputs are zeroed so the mouse can be used on menus without steering or
        // accelerating.
        if (apertandoTeclaModificadoraGeral()) {
            sentidoAvanca = 0;
            sentidoGira = 0;
            return;
        }
        // Integer half sizes; on a 1920x1080 screen the center is 960, 540.
        tmpLarguraDaTelaMtd = Screen.width / 2; tmpAlturaDaTelaMtd = Screen.height / 2;
        mousePosX = Input.mousePosition.x; mousePosY = Input.mousePosition.y;

        // Offset as a fraction of the half width: a cursor at x 1440 gives (1440 - 960) / 960 =
        // 0.5, the right edge gives 1.0 and the left edge -1.0.
        porcentagemX = (-1 * (tmpLarguraDaTelaMtd - mousePosX)) / tmpLarguraDaTelaMtd;

        if (porcentagemX < 0.1 && porcentagemX > -0.1) {
            sentidoGira = porcentagemX * 0.3f;
        }
        else if (porcentagemX > 0.9 || porcentagemX < -0.9) {
            sentidoGira = porcentagemX * 0.9f;
        }
        else {
            sentidoGira = porcentagemX * 0.5f;
        }
        sentidoGira = Mathf.Clamp(porcentagemX, -1, 1);

        // Same for the height: a cursor at y 810 gives (810 - 540) / 540 = 0.5. Because Unity
        // measures mouse y from the bottom, positive values are toward the top and become
        // throttle.
        porcentagemY = (-1 * (tmpAlturaDaTelaMtd - mousePosY)) / tmpAlturaDaTelaMtd;

        if (porcentagemY < 0.1 && porcentagemY > -0.1) {
            sentidoAvanca = porcentagemY * 0.3f;
        }
        else if (porcentagemY > 0.9 || porcentagemY < -0.9) {
            sentidoAvanca = porcentagemY * 1.5f;
        }
        else {
            sentidoAvanca = porcentagemY * 0.8f;
        }
        sentidoAvanca = Mathf.Clamp(porcentagemY, -1, 1);
    }


    //Metodo de leitura do mouse dinamica 2
    void PegaMouseCyvevia2() {
        tmpLarguraDaTelaMtd = Screen.width / 2; tmpAlturaDaTelaMtd = Screen.height / 2;
        mousePosX = Input.mousePosition.x; mousePosY = Input.mousePosition.y;

        porcentagemX = (-1 * (tmpLarguraDaTelaMtd - mousePosX)) / tmpLarguraDaTelaMtd;
        if (porcentagemX < 0.1 && porcentagemX > -0.1) {
            sentidoGira = porcentagemX * 0.3f;
        }
        else if (porcentagemX > 0.9 || porcentagemX < -0.9) {
            sentidoGira = porcentagemX * 0.9f;
        }
        else {
            sentidoGira = porcentagemX * 0.5f;
        }

        porcentagemY = (-1 * (tmpAlturaDaTelaMtd - mousePosY)) / tmpAlturaDaTelaMtd;

        if (porcentagemY < 0.1 && porcentagemY > -0.1) {
            sentidoAvanca = porcentagemY * 0.3f;
        }
        else if (porcentagemY > 0.9 || porcentagemY < -0.9) {
            sentidoAvanca = porcentagemY * 1.5f;
        }
        else {
            sentidoAvanca = porcentagemY * 0.8f;
        }
    }

    /// <summary>
    /// Saves controls and terrain prefs while the UI references still exist, then clears the
    /// statics that point at this scene so a later scene does not reach destroyed objects.
    /// </summary>
    void OnDestroy() {
        SalvaControles();
        SalvaOpTerrenos();
        instance = null;

        tdsAsLuzesFakesPraVerAMaisPerto = null;
    }
    #endregion

    #region Funcoes de botoes game
    public void BotaoCarregarSaves() {
        SceneManager.LoadScene("cenaSavegames", LoadSceneMode.Single);
    }

    /// <summary>
    /// Toggles the save slot panel after closing the other extra panels and the door and extra-bus
    /// groups. Alt+S in Update also calls it.
    /// </summary>
    public void ClicouSaveGame() {
        try {
            TiraPaineisDaTela(grupoBotoesSavegame);
            if (grupoBotoesPortas.activeInHierarchy) grupoBotoesPortas.SetActive(false);
            if (grupoBotaoMaisBusao.activeInHierarchy) grupoBotaoMaisBusao.SetActive(false);
            grupoBotoesSavegame.SetActive(!grupoBotoesSavegame.activeInHierarchy);
        }
        catch { }
    }

    /// <summary>
    /// The slot id becomes the file name, so slot 2 saves to 2.txt. The save coroutine runs on this
    /// object.
    /// </summary>
    public void ClicouSalvarSaveGameNum(int id) {
        StartCoroutine(GerenciaSaveGames.SaveSaveGame(id + ".txt", true));
    }


    /// <summary>
    /// Toggles the Enviro control panel when one is assigned.
    /// </summary>
    public void MostraOcultaControlesEnviro() {
        try {
            if (canvasEnviroObj) {
                canvasEnviroObj.SetActive(!canvasEnviroObj.activeInHierarchy);
            }
        }
        catch { }
    }

    /// <summary>
    /// With Enviro, the sky is changed from its own panel; static skies cycle through
    /// ClicouTrocaCeu.
    /// </summary>
    public void ClicouTrocarCeu() {
        if (UsarEnviro()) {
            MostraOcultaControlesEnviro();
        }
        else {
            ClicouTrocaCeu();
        }
    }

    /// <summary>
    /// Calls VaiDescerNoFinalAgora on every passenger whose bus is the player's bus and whose
    /// PodeAndarDentroDoBus is false. A failure on one passenger does not stop the loop.
    /// </summary>
    public void ClicouForcarDesembarque() {
        Passageiros[] tdsPassageiros = GameObject.FindObjectsOfType(typeof(Passageiros)) as Passageiros[];
        foreach (Passageiros c in tdsPassageiros) {
            try {
                if (c.scriptDoMeuBusaoQueTou == scriptControlesBus && !c.PodeAndarDentroDoBus) c.VaiDescerNoFinalAgora();
            }
            catch { }
        }
    }

    /// <summary>
    /// Removes every AI car flagged hasCrashed through MataCarroAgora.
    /// </summary>
    public void ClicouLimparColisoes() {
        NovoAI_SegueWaypoint[] tdsCarros = GameObject.FindObjectsOfType(typeof(NovoAI_SegueWaypoint)) as NovoAI_SegueWaypoint[];
        foreach (NovoAI_SegueWaypoint c in tdsCarros) {
            try {
                if (c.hasCrashed) c.MataCarroAgora();
            }
            catch { }
        }
    }

    //Metodos de iluminacao
    void AplicaRotacaoSol(float x) {
        // Static-sky sun only: x becomes the sun's pitch in degrees. Under Enviro this returns at
        // once.
        if (UsarEnviro()) return;

        try {
            objSol.transform.rotation = Quaternion.Euler(x, 0.0f, 0.0f);
        }
        catch { }
    }

    /// <summary>
    /// Skipped under Enviro, at night and in rain, because DiaOuNoite sets the sun intensity for
    /// those cases and the slider would overwrite it. After a change, DynamicGI.UpdateEnvironment
    /// refreshes the ambient lighting.
    /// </summary>
    void AplicaIntensidadeIluminacao(float x) {
        if (UsarEnviro()) return; //Enviro controla estes valores

        if (EhNoite) return;
        if (TahChovendo) return;

        try {
            objSol.GetComponent<Light>().intensity = x;
            if (Zebug.Zebugar) Zebug.Log("alterou iluminacao " + objSliderIluminacao.value);
        }
        catch {

        }
        DynamicGI.UpdateEnvironment();
    }
    /// <summary>
    /// Bus interior lighting uses the light variant whenever Enviro real lights are off.
    /// </summary>
    public static bool usarLuzLeveNoBusao() {
        return (!TemLuzReal());
    }
    /// <summary>
    /// Traffic light lamps need both real lights and the player's choice.
    /// </summary>
    public static bool usarLuzesSemaforos() {
        return (TemLuzReal() && userQuerLuzesSemaforos);
    }
    //Eventos dos sliders de iluminacao
    public void MexeuSliderSol() {
        AplicaRotacaoSol(objSliderRotSol.value);
    }
    public void MexeuSliderIluminacao() {
        AplicaIntensidadeIluminacao(objSliderIluminacao.value);
    }

    /// <summary>
    /// Enabled only by an otimi.txt file in the mods folder.
    /// </summary>
    public static bool UseCyveviaOtimi() {
        return File.Exists(ProtonPaths.pastaMods + "/otimi.txt");
    }

    public void TiraTodosPaineisDaTela() {
        TiraPaineisDaTela(null);
    }

    /// <summary>
    /// A map counts as continuous (tiled) exactly when a GerenciaTiles instance exists. Entry point
    /// listing, route moves and Awake setup all branch on this.
    /// </summary>
    public static bool EhMapaContinuo() {
        if (GerenciaTiles.instance != null) {
            return true;
        }
        return false;

    }

    #region Opcoes dos botoes extras
    /// <summary>
    /// Closes the other extra panels and the door buttons, then toggles the bus functions group.
    /// </summary>
    public void CliqueBotaoFuncoesDoBusao() {
        try {
            TiraPaineisDaTela(grupoBotoesFuncoesBusao);
            if (grupoBotoesPortas.activeInHierarchy) grupoBotoesPortas.SetActive(false);
            grupoBotoesFuncoesBusao.SetActive(!grupoBotoesFuncoesBusao.activeInHierarchy);
        }
        catch { }
    }

    /// <summary>
    /// Opening the seat panel also switches to the driver camera so each adjustment is visible.
    /// </summary>
    public void CliqueBotaoAjusteBancoMotorista() {
        try {
            TiraPaineisDaTela(grupoBotoesPosicaoBancoMotorista);
            grupoBotoesPosicaoBancoMotorista.SetActive(!grupoBotoesPosicaoBancoMotorista.activeInHierarchy);
            if (grupoBotoesPosicaoBancoMotorista.activeInHierarchy) {
                SetCameraMotorista();
            }
        }
        catch { }
    }

    /// <summary>
    /// Clears the status strip and hides every panel in tdsTelasExtras except menosEsse; passing
    /// null hides all of them.
    /// </summary>
    public void TiraPaineisDaTela(GameObject menosEsse) {
        LimpaCanvasStatus();
        foreach (GameObject i in tdsTelasExtras) {
            if (i != menosEsse) i.SetActive(false);
        }
    }

    public void AjusteCorMostrar() {
        TiraPaineisDaTela(grupoBotoesAjusteCor);
        grupoBotoesAjusteCor.SetActive(true);
    }

    /// <summary>
    /// Flat white ambient, used as the neutral default for static skies.
    /// </summary>
    void AplicaCorPlanaBranca() {
        RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Flat;
        RenderSettings.ambientSkyColor = Color.white;
        RenderSettings.ambientEquatorColor = Color.white;
        RenderSettings.ambientGroundColor = Color.white;
    }

    /// <summary>
    /// Static skies get flat white ambient; Enviro environments go back to trilight mode.
    /// </summary>
    public void AjusteCorDefault() {
        if (tipoAmbiente == TipoDataHoraClima.SimplesStaticSkybox) {
            AplicaCorPlanaBranca();
        }
        else {
            RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
        }

        // DynamicGI.UpdateEnvironment recomputes ambient lighting so the new mode shows at once.
        DynamicGI.UpdateEnvironment();
    }

    /// <summary>
    /// Static skies take their ambient from the skybox; Enviro environments stay in trilight mode.
    /// </summary>
    public void AjusteCorBaseadaNoCeu() {
        if (tipoAmbiente == TipoDataHoraClima.SimplesStaticSkybox) {
            RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Skybox;
        }
        else {
            RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
        }

        DynamicGI.UpdateEnvironment();
    }

    /// <summary>
    /// Flat mode keeps the current ambientSkyColor, so a custom color chosen elsewhere shows as is.
    /// </summary>
    public void AjusteCorPersonalizada() {
        RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Flat; //Permitir cor personalizada

        DynamicGI.UpdateEnvironment();
    }

    /// <summary>
    /// Discards the trial by restoring the default, then closes all panels.
    /// </summary>
    public void AjusteCorCancela() {
        AjusteCorDefault();
        TiraPaineisDaTela(null);
    }

    /// <summary>
    /// Applies the toggle group's choice: default first, then sky-based, and custom when neither is
    /// on.
    /// </summary>
    public void AjusteCorTestar() {
        if (tgCorPadrao.isOn) {
            AjusteCorDefault();
        }
        else if (tgCorDoCeu.isOn) {
            AjusteCorBaseadaNoCeu();
        }
        else {
            AjusteCorPersonalizada();
        }
    }

    public void AjusteCorOK() {
        AjusteCorTestar();
        TiraPaineisDaTela(null);
    }

    /// <summary>
    /// Any color change switches to flat mode so the picked color becomes visible.
    /// </summary>
    public void AjusteCorMudou() {
        AjusteCorPersonalizada();
    }

    /// <summary>
    /// Also saves the controls on every open or close. It refreshes the entry point dropdown while
    /// the bus functions group is showing.
    /// </summary>
    public void CliqueBotaoExtras() {
        try {
            TiraPaineisDaTela(grupoBotoesExtras);
            if (grupoBotoesPortas.activeInHierarchy) grupoBotoesPortas.SetActive(false);
            if (grupoBotaoMaisBusao.activeInHierarchy) grupoBotaoMaisBusao.SetActive(false);
            grupoBotoesExtras.SetActive(!grupoBotoesExtras.activeInHierarchy);
        }
        catch { }

        SalvaControles();
        if (grupoBotoesFuncoesBusao.activeInHierarchy) {
            LocalizaEntrypoints();
        }
    }

    /// <summary>
    /// Closes all extra panels, then toggles the door buttons.
    /// </summary>
    public void CliqueBotaoPortas() {
        try {

            TiraTodosPaineisDaTela();
            grupoBotoesPortas.SetActive(!grupoBotoesPortas.activeInHierarchy);
        }
        catch { }
    }

    public void CliqueBotaoMaisBusao() {
        try {
            TiraTodosPaineisDaTela();
            grupoBotaoMaisBusao.SetActive(!grupoBotaoMaisBusao.activeInHierarchy);
        }
        catch { }
    }
    #endregion


    /// <summary>
    /// The slider drives both the stored volume and the global listener volume.
    /// </summary>
    public void sliderVolumeAlterou() {
        try {
            volumeConfigurado = sliderVolume.value;
            AudioListener.volume = volumeConfigurado;
        }
        catch { };
    }

    /// <summary>
    /// Pushes the stored volume to the slider and to the listener. The listener is set even if the
    /// slider reference is missing.
    /// </summary>
    public void AtualizaVolume() {
        try {
            sliderVolume.value = volumeConfigurado;
        }
        catch { };
        AudioListener.volume = volumeConfigurado;
    }

    /// <summary>
    /// Applies the terrain statics to every active Terrain in the loaded scenes. A failing terrain
    /// is logged by name and the others still update.
    /// </summary>
    public void AplicaOpTerrenosAtuais() {
        try {
            Terrain[] tdsTerrenosNoMapa = UnityEngine.Object.FindObjectsOfType<Terrain>();
            foreach (Terrain t in tdsTerrenosNoMapa) {
                try {
                    t.heightmapPixelError = (float)CyveviaMobileControls.terrPixelError;
                    t.basemapDistance = (float)CyveviaMobileControls.terrBaseMapDist;
                    t.detailObjectDistance = (float)CyveviaMobileControls.terrDetailDist;
                    t.detailObjectDensity = CyveviaMobileControls.terrDetailDens;
                    t.treeDistance = (float)CyveviaMobileControls.terrTreeDist;
                    t.treeBillboardDistance = (float)CyveviaMobileControls.terrBillboardStart;
                    t.treeCrossFadeLength = (float)CyveviaMobileControls.terrFadeLenght;
                    t.treeMaximumFullLODCount = CyveviaMobileControls.terrMaxMeshTrees;
                    t.drawTreesAndFoliage = CyveviaMobileControls.terrDetalhes;
                    t.collectDetailPatches = CyveviaMobileControls.terrDetalhesPatches;
                }
                catch {
                    if (Zebug.Zebugar) Zebug.LogError("deu ruim no aplicar num terreno especifico: " + t.gameObject.name);
                }
            }
        }
        catch { }
    }

    /// <summary>
    /// Reads the terrain prefs into the statics, mirrors them on the sliders, then calls
    /// TerrSliderAlterou to refresh the labels and apply the values. The two bools are stored as 1
    /// or 0, with 1 as the default.
    /// </summary>
    public void LoadOpTerrenos() {
        CyveviaMobileControls.terrDetalhes = (CyveviaPrefs.GetInt("terrDetalhes", 1) == 1);
        CyveviaMobileControls.terrDetalhesPatches = (CyveviaPrefs.GetInt("terrDetalhesPatches", 1) == 1);
        CyveviaMobileControls.terrPixelError = Convert.ToInt32(CyveviaPrefs.GetInt("terrPixelError", 5));
        CyveviaMobileControls.terrBaseMapDist = Convert.ToInt32(CyveviaPrefs.GetInt("terrBaseMapDist", 1000));
        CyveviaMobileControls.terrDetailDist = Convert.ToInt32(CyveviaPrefs.GetInt("terrDetailDist", 80));
        CyveviaMobileControls.terrDetailDens = Convert.ToSingle(CyveviaPrefs.GetFloat("terrDetailDens", 1.0f));
        CyveviaMobileControls.terrTreeDist = Convert.ToInt32(CyveviaPrefs.GetInt("terrTreeDist", 2000));
        CyveviaMobileControls.terrBillboardStart = Convert.ToInt32(CyveviaPrefs.GetInt("terrBillboardStart", 50));
        CyveviaMobileControls.terrFadeLenght = Convert.ToInt32(CyveviaPrefs.GetInt("terrFadeLenght", 5));
        CyveviaMobileControls.terrMaxMeshTrees = Convert.ToInt32(CyveviaPrefs.GetInt("terrMaxMeshTrees", 50));

        uTerrPixelError.value = (float)CyveviaMobileControls.terrPixelError;
        uTerrBaseMapDist.value = (float)CyveviaMobileControls.terrBaseMapDist;
        uTerrDetailDist.value = (float)CyveviaMobileControls.terrDetailDist;
        uTerrDetailDens.value = CyveviaMobileControls.terrDetailDens;
        uTerrTreeDist.value = (float)CyveviaMobileControls.terrTreeDist;
        uTerrBillboardStart.value = (float)CyveviaMobileControls.terrBillboardStart;
        uTerrFadeLenght.value = (float)CyveviaMobileControls.terrFadeLenght;
        uTerrMaxMeshTrees.value = (float)CyveviaMobileControls.terrMaxMeshTrees;
        TerrSliderAlterou();

        try {
            uTerrDetalhes.isOn = CyveviaMobileControls.terrDetalhes;
            uTerrDetalhesPatches.isOn = CyveviaMobileControls.terrDetalhesPatches;
        }
        catch { };
    }

    /// <summary>
    /// Writes the statics, not the sliders, so slider moves that were never applied are not saved.
    /// </summary>
    public void SalvaOpTerrenos() {
        if (CyveviaMobileControls.terrDetalhes)
            CyveviaPrefs.SetInt("terrDetalhes", 1);
        else
            CyveviaPrefs.SetInt("terrDetalhes", 0);

        if (CyveviaMobileControls.terrDetalhesPatches)
            CyveviaPrefs.SetInt("terrDetalhesPatches", 1);
        else
            CyveviaPrefs.SetInt("terrDetalhesPatches", 0);

        CyveviaPrefs.SetInt("terrPixelError", CyveviaMobileControls.terrPixelError);
        CyveviaPrefs.SetInt("terrBaseMapDist", CyveviaMobileControls.terrBaseMapDist);
        CyveviaPrefs.SetInt("terrDetailDist", CyveviaMobileControls.terrDetailDist);
        CyveviaPrefs.SetFloat("terrDetailDens", CyveviaMobileControls.terrDetailDens);
        CyveviaPrefs.SetInt("terrTreeDist", CyveviaMobileControls.terrTreeDist);
        CyveviaPrefs.SetInt("terrBillboardStart", CyveviaMobileControls.terrBillboardStart);
        CyveviaPrefs.SetInt("terrFadeLenght", CyveviaMobileControls.terrFadeLenght);
        CyveviaPrefs.SetInt("terrMaxMeshTrees", CyveviaMobileControls.terrMaxMeshTrees);
    }


    /// <summary>
    /// Shows the divisor rounded to a whole number, for example 6.4 shows as 6.
    /// </summary>
    public void SliderForcaRodasAlterou() {
        txtSliderForcaRodas.text = Mathf.RoundToInt(sliderForcaRodasAltaVelocidade.value).ToString();
    }
    /// <summary>
    /// Writes the control UI state to prefs, with most bools stored as 1 or 0 ints. It is called
    /// when the extras panel toggles, when the controls dropdown toggles, and from OnDestroy.
    /// </summary>
    public void SalvaControles() {
        CyveviaPrefs.SetFloat("volume", volumeConfigurado);
        CyveviaPrefs.SetInt("tipoControleIdSalvo", CyveviaMobileControls.tipoControleIdSalvo);

        CyveviaPrefs.SetFloat("divisorRodasEmAltaVelocidade", sliderForcaRodasAltaVelocidade.value);
        CyveviaPrefs.SetBool("segurarRodasEmAltaVelocidade", tgForcasRodasAltaVelocidade.isOn);

        CyveviaPrefs.SetBool("usarSteeringHelp", tgSteeringHelp.isOn);
        CyveviaPrefs.SetFloat("ctrlTiltMaxTiltDeviceAngle", sldMaxTiltDeviceAngle.value);
        CyveviaPrefs.SetFloat("ctrlTiltDeadZone", sldDeadZone.value);
        CyveviaPrefs.SetFloat("ctrlTiltLerpSpeed", sldLerpSpeed.value);
        CyveviaPrefs.SetFloat("ctrlTiltMaxTargetAngle", sldMaxTargetAngle.value);

        CyveviaPrefs.SetFloat(stringRotSol, objSliderRotSol.value);
        CyveviaPrefs.SetFloat(stringIntencidadeluminacao, objSliderIluminacao.value);

        CyveviaPrefs.SetFloat("ctrlVolanteMaxSteeringAngle", sliderAngulo.value);
        CyveviaPrefs.SetFloat("ctrlVolanteWheelReleaseSpeed", veloVolta.value);
        CyveviaPrefs.SetFloat("sensibilidadeSetas", sensibilidadeSetas.value);
        if (toggleDesativarSensibilidadeSetas.isOn)
            CyveviaPrefs.SetInt("desativarSensibilidadeSetas", 1);
        else
            CyveviaPrefs.SetInt("desativarSensibilidadeSetas", 0);

        CyveviaPrefs.SetFloat("sensibilidadeTeclado", sensibilidadeTeclado.value);
        CyveviaPrefs.SetFloat("sensibilidadeTecladoCenter", sensibilidadeTecladoCenter.value);
        if (toggleDesativarSensibilidadeTeclado.isOn)
            CyveviaPrefs.SetInt("desativarSensibilidadeTeclado", 1);
        else
            CyveviaPrefs.SetInt("desativarSensibilidadeTeclado", 0);

        if (mostrarInfo)
            CyveviaPrefs.SetInt("mostrarFPS", 1);
        else
            CyveviaPrefs.SetInt("mostrarFPS", 0);


        if (tgPodeMoverOBusao.isOn) {
            CyveviaPrefs.SetInt("reposicionarOnibus", 1);
        }
        else {
            CyveviaPrefs.SetInt("reposicionarOnibus", 0);
        }
    }




    /// <summary>
    /// Fills the dropdown for non-tiled maps: it finds the Entrypoints object and lists "..." at
    /// index 0 followed by each child entry point name. Tiled maps return at once, because
    /// AtualizaListaDeLinhasNoCombo fills the same dropdown with line names.
    /// </summary>
    public void LocalizaEntrypoints() {
        if (EhMapaContinuo()) {
            return;
        }
        try {
            rootEntrypointsObj = GameObject.Find("Entrypoints");
            scriptEntrypoints = rootEntrypointsObj.GetComponent<rootEntrypoints>();
        }
        catch { }

        try {
            List<string> options = new List<string>();
            dropEntrypoints.ClearOptions();
            options.Add("...");
            foreach (GameObject i in scriptEntrypoints.entrypointsFilhos) {
                options.Add(i.name);
            }
            dropEntrypoints.AddOptions(options);
            options.Clear();
        }
        catch { }
    }


    /// <summary>
    /// Shows each of the ten custom animation buttons only if the bus defines that animation, on
    /// both the mobile and the PC canvas.
    /// </summary>
    public void MostraEscondeBotoesCustomAnim() {
        try {
            btsCustomAnim[0].SetActive(scriptControlesBus.temCustomAnim001);
            btsCustomAnim[1].SetActive(scriptControlesBus.temCustomAnim002);
            btsCustomAnim[2].SetActive(scriptControlesBus.temCustomAnim003);
            btsCustomAnim[3].SetActive(scriptControlesBus.temCustomAnim004);
            btsCustomAnim[4].SetActive(scriptControlesBus.temCustomAnim005);
            btsCustomAnim[5].SetActive(scriptControlesBus.temCustomAnim006);
            btsCustomAnim[6].SetActive(scriptControlesBus.temCustomAnim007);
            btsCustomAnim[7].SetActive(scriptControlesBus.temCustomAnim008);
            btsCustomAnim[8].SetActive(scriptControlesBus.temCustomAnim009);
            btsCustomAnim[9].SetActive(scriptControlesBus.temCustomAnim010);
        }
        catch { }
        // A separate try block, so a failure on the mobile buttons does not leave the PC buttons
        // unset.
        try {
            CyveviaCanvasPC.instance.btsCustomAnim[0].SetActive(scriptControlesBus.temCustomAnim001);
            CyveviaCanvasPC.instance.btsCustomAnim[1].SetActive(scriptControlesBus.temCustomAnim002);
            CyveviaCanvasPC.instance.btsCustomAnim[2].SetActive(scriptControlesBus.temCustomAnim003);
            CyveviaCanvasPC.instance.btsCustomAnim[3].SetActive(scriptControlesBus.temCustomAnim004);
            CyveviaCanvasPC.instance.btsCustomAnim[4].SetActive(scriptControlesBus.temCustomAnim005);
            CyveviaCanvasPC.instance.btsCustomAnim[5].SetActive(scriptControlesBus.temCustomAnim006);
            CyveviaCanvasPC.instance.btsCustomAnim[6].SetActive(scriptControlesBus.temCustomAnim007);
            CyveviaCanvasPC.instance.btsCustomAnim[7].SetActive(scriptControlesBus.temCustomAnim008);
            CyveviaCanvasPC.instance.btsCustomAnim[8].SetActive(scriptControlesBus.temCustomAnim009);
            CyveviaCanvasPC.instance.btsCustomAnim[9].SetActive(scriptControlesBus.temCustomAnim010);
        }
        catch { }
    }

    public void MostraEscondeBotoesRetarder(bool ehPraMostrar) {
        try {
            foreach (GameObject g in botoesRetarder) {
                g.SetActive(ehPraMostrar);
            }
        }
        catch { }
    }


    public void EscondeBotoesVPP() {
        try {
            foreach (GameObject g in botoesVPP) {
                g.SetActive(false);
            }
        }
        catch { }
    }

    /// <summary>
    /// Runs after Awake. It applies day or night lighting, starts the repeating timers, picks an
    /// outside temperature, hands the sun either to the sliders or to Enviro, restores volume and
    /// unpauses, loads the per-bus mirror toggles, and fills the route dropdown.
    /// </summary>
    public void Start() {
        objDropControlesSoMobile.SetActive(!esconderControlesMobile);
        try {
            corLampadaSol = lampadaSol.color;
        }
        catch { }
        distDaSombraQdIniciou = QualitySettings.shadowDistance;

        DiaOuNoite();
        // RodaLimpeza runs every 3 seconds after a 3 second delay, and RodaLimpeza2 first after 59
        // seconds and then every 29 seconds. Both skip while scenes are loading.
        InvokeRepeating("RodaLimpeza", 3.0f, 3.0f);
        InvokeRepeating("RodaLimpeza2", 59.0f, 29.0f);
        // Keeps the device screen from dimming or sleeping during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;


        // Enviro weather is polled every 10 seconds to update the rain and snow flags and the
        // temperature.
        if (UsarEnviro()) {
            InvokeRepeating("VeSeTaChovendoEnviro", 0.0f, 10.0f);
        }
        else {
            CancelInvoke("VeSeTaChovendoEnviro");
        }

        // Integer Random.Range excludes the max, so rain gives 18 to 21 C, night 18 to 24 C and a
        // clear day 21 to 30 C.
        if (TahChovendo)
            temperaturaExterna = UnityEngine.Random.Range(18, 22);
        else if (EhNoite) {
            temperaturaExterna = UnityEngine.Random.Range(18, 25);
        }
        else
            temperaturaExterna = UnityEngine.Random.Range(21, 31);
        temperaturaExternaStart = temperaturaExterna;


        // Street clocks first update after 1 second and then every 3 seconds.
        if (animarRelogiosDeRua) {
            InvokeRepeating("AtualizaRelogiosDeRua", 1.0f, 3.0f);
        }


        // With mobile controls hidden, any touch mode that is still selected is switched to
        // keyboard.
        if (esconderControlesMobile) {
            if (CyveviaMobileControls.tipoControleEscolhido == CyveviaMobileControls.tdsControles.setasNaTela ||
                CyveviaMobileControls.tipoControleEscolhido == CyveviaMobileControls.tdsControles.volanteNaTela ||
                CyveviaMobileControls.tipoControleEscolhido == CyveviaMobileControls.tdsControles.tilt1 ||
                CyveviaMobileControls.tipoControleEscolhido == CyveviaMobileControls.tdsControles.tilt2) {
                CyveviaMobileControls.tipoControleEscolhido = CyveviaMobileControls.tdsControles.teclado;
            }
        }


        // The directional sun object is used only with the static sky. Under Enviro it is disabled
        // and its sliders are locked.
        usarLampadaSol = !UsarEnviro();

        try {
            if (usarLampadaSol) {
                objSol.SetActive(true);
                AplicaRotacaoSol(objSliderRotSol.value);
                AplicaIntensidadeIluminacao(objSliderIluminacao.value);
                DynamicGI.UpdateEnvironment();
            }
            else {
                objSol.SetActive(false);
                objSliderRotSol.interactable = false;
                objSliderIluminacao.interactable = false;
                //Enviro controla estes valores
            }
        }
        catch { }


        // Restores the volume saved by SalvaControles, undoing the mute from Awake, and clears any
        // pause.
        volumeConfigurado = CyveviaPrefs.GetFloat("volume", 1.0f);
        AtualizaVolume();
        taPausado = false;
        AtivaPausa(taPausado);


        objTextoFPS.SetActive(mostrarInfo);


        // The per-bus mirror toggles default to the global virtual mirror prefs when this bus has
        // no saved value.
        int tmpSalvaValor1 = 0;
        if (mostrarEspelhosVirtuais) tmpSalvaValor1 = 1;

        int tmpSalvaValor2 = 0;
        if (mostrarEspelhosVirtuaisSoNaRe) tmpSalvaValor2 = 1;
        tgEspelhoVirtualEsq.isOn = (CyveviaPrefs.GetInt("espVirtEsq_" + strNomeDoBusAtual, tmpSalvaValor1) == 1);
        tgEspelhoVirtualDir.isOn = (CyveviaPrefs.GetInt("espVirtDir_" + strNomeDoBusAtual, tmpSalvaValor1) == 1);
        tgEspelhoVirtualSoNaRe.isOn = (CyveviaPrefs.GetInt("espVirtSoNaRe_" + strNomeDoBusAtual, tmpSalvaValor2) == 1);
        // The first call moves mostrarInterface from 0 to 1, so play starts with translucent
        // buttons.
        AtivaDesativaUI();
        LocalizaEntrypoints();
        AtualizaListaDeLinhasNoCombo();

        // Supporters lose the notice panel; other players get a new random message every 60
        // seconds.
        if (ProtonConstantes.podeUsarOnibusBloqueados()) {
            DesativaMsgDemoTemporariamente();
        }
        else {
            InvokeRepeating("AtualizaMensagemNaoColaboradores", 0.0f, 60.0f);
        }

        try {
            // The debug mod controls stay visible only when the debug console pref is on.
            if (CyveviaPrefs.GetInt("carregarConsoleDebug", 0) != 1) {
                foreach (GameObject i in controlesDebugMods) {
                    i.SetActive(false);
                }
            }
        }
        catch { }

        AtivaDesativaBotoesVersaoFree();

        if (mostrarDicaDoDia) {
            CanvasShowStatus(TiposMsgsCanvas.DicaDoDia);
        }
    }


    /// <summary>
    /// Buttons in botoesADesativarModoFree are shown only to supporters or extra-ads players, and
    /// hidden otherwise.
    /// </summary>
    public void AtivaDesativaBotoesVersaoFree() {
        try {
            bool tmpPraAtivar = ProtonConstantes.EhColaboradorOuModoFreeComMaisAds();
            foreach (GameObject i in botoesADesativarModoFree) {
                i.SetActive(tmpPraAtivar);
            }
        }
        catch { }
    }

    public void MostraEscondeAlternadorPortasEsquerdas(bool ehPraMostrar) {
        botaoAlternarPortaEsquerda.SetActive(ehPraMostrar);
    }

    /// <summary>
    /// On tiled maps, fills the dropdown with the line names from the LISTADELINHAS object after a
    /// "..." placeholder. Non-tiled maps keep the entry point list.
    /// </summary>
    void AtualizaListaDeLinhasNoCombo() {
        if (EhMapaContinuo()) {
            try {
                rootListaDeLinhasObj = GameObject.Find("LISTADELINHAS");
                scriptListsaDeLinhas = rootListaDeLinhasObj.GetComponent<rootListaDeLinhas>();
            }
            catch { }

            try {
                List<string> options = new List<string>();
                dropEntrypoints.ClearOptions();
                options.Add("...");
                foreach (string i in scriptListsaDeLinhas.tdsAsLinhas) {
                    options.Add(i);
                }
                dropEntrypoints.AddOptions(options);
                options.Clear();
            }
            catch { }
        }
    }

    /// <summary>
    /// Hides every entry point, then shows and returns the first one whose name matches. It returns
    /// null when none matches, leaving every entry point hidden.
    /// </summary>
    Transform AtivaSoEsseEntrypoint(string name) {
        for (int i = 0; i < scriptEntrypoints.entrypointsFilhos.Length; i++) {
            scriptEntrypoints.entrypointsFilhos[i].SetActive(false);
        }
        for (int i = 0; i < scriptEntrypoints.entrypointsFilhos.Length; i++) {
            if (scriptEntrypoints.entrypointsFilhos[i].name == name) {
                scriptEntrypoints.entrypointsFilhos[i].SetActive(true);
                return scriptEntrypoints.entrypointsFilhos[i].transform;
            }
        }
        return null;
    }

    public void MostraTelaEspera(bool ehPraMostrar) {
        try {
            if (telaAguarde != null) telaAguarde.SetActive(ehPraMostrar);
            if (ehPraMostrar) { if (Zebug.Zebugar) Zebug.LogError("Aguarde, vai carregar o bus..."); }
            else { if (Zebug.Zebugar) Zebug.LogError("Busão carregado"); }
        }
        catch { }
    }

    /// <summary>
    /// Calls AcabouDeSair on each passenger under the player's bus. It runs before a teleport so
    /// nobody stays aboard.
    /// </summary>
    public void DestroiTodosOsPassageirosDoBusaoAtual() {
        try {
            Passageiros[] tdsBonecos = busaoJogador.GetComponentsInChildren<Passageiros>();
            foreach (Passageiros c in tdsBonecos) {
                try {
                    c.AcabouDeSair();
                }
                catch { }
            }
        }
        catch { }
    }

    /// <summary>
    /// Requests the map load once; later calls return at once.
    /// </summary>
    void RecarregaMapaAgora() {
        if (jaPediuPraCarregar) return;
        jaPediuPraCarregar = true;
        ProtonConstantes.CarregaMapaAgora();
    }

    /// <summary>
    /// Moves the player to a line on a tiled map. It saves the line as the entry point, finds the
    /// line's tile and resets the sign. If repositioning is allowed, it freezes the bus, swaps in
    /// the line's tile, places the bus on the object named after the line and restores physics. The
    /// floating origin is off for the whole move so it cannot shift the world while the bus is
    /// being placed.
    /// </summary>
    IEnumerator MoveOBusaoNoMapaContinuo(string lugarPraColocar) {
        FloatingOrigin fOrigin = Camera.main.GetComponent<FloatingOrigin>();
        fOrigin.enabled = false;

        if (Zebug.Zebugar) Zebug.Log("Vai mover o continuo pra " + lugarPraColocar);
        CyveviaPrefs.SetString("entrypoint", lugarPraColocar);
        entryPointEscolhido = lugarPraColocar;

        // tdsAsLinhas and tdsOsTilesDasLinhas are parallel lists, so the index of the matching
        // line picks its tile. If no line matches, the counter stops on the last index.
        int tmpContLinha = -1;
        foreach (string i in scriptListsaDeLinhas.tdsAsLinhas) {
            tmpContLinha++;
            if (i.Equals(lugarPraColocar)) {
                break;
            }
        }
        string cenaNovaTile = scriptListsaDeLinhas.tdsOsTilesDasLinhas[tmpContLinha];
        CyveviaPrefs.SetString("tileQueTemOEntryPoint", cenaNovaTile);
        // -1 resets the destination sign before the automatic itinerary change.
        CyveviaPrefs.SetInt("letreiro", -1);
        busaoJogador.GetComponent<TrocaItinerario>().TrocaItinerarioAutomatico();

        if (tgPodeMoverOBusao.isOn) {
            DestroiTodosOsPassageirosDoBusaoAtual();
            // Kinematic bodies and disabled controllers stop physics and input from acting while
            // the transform is set directly.
            scriptControlesBus.SetRigidBodiesAsKinematic(true);
            scriptMouseOrbit.enabled = false;
            scriptControlesBus.enabled = false;
            scriptPortas.enabled = false;
            try {
                busaoJogador.GetComponent<VehicleController>().enabled = false;
                busaoJogador.GetComponent<VehicleStandardInputCyvevia>().enabled = false;
            }
            catch { }

            // The camera is detached first so it stays active while the bus object is inactive.
            Camera.main.transform.parent = null;
            busaoJogador.SetActive(false);

            // Tile scenes are swapped only for non-mod maps whose target tile is not already
            // loaded; otherwise the bus is just moved.
            if (!GerenciaTiles.ehModMapaStatic && !GerenciaTiles.ChecaSeJaTaCarregada(cenaNovaTile)) {
                MostraTelaEspera(true);

                // Each loaded tile scene is named after the map and the tile object, joined by an
                // underscore. The unloads are awaited one at a time.
                CYVEVIATile[] tmpCenasTiles = GameObject.FindObjectsOfType(typeof(CYVEVIATile)) as CYVEVIATile[];
                foreach (CYVEVIATile c in tmpCenasTiles) {
                    if (Zebug.Zebugar) Zebug.Log("Desativando o tile..." + gameObject.name);

                    AsyncOperation operation2 = SceneManager.UnloadSceneAsync(GerenciaTiles.nomeDoMapa + "_" + c.gameObject.name);
                    yield return operation2;
                }

                try {
                    GerenciaTiles.listaDeCenas.Clear();
                }
                catch { }

                string nomeDaCena = GerenciaTiles.nomeDoMapa + "_" + cenaNovaTile;
                if (Zebug.Zebugar) Zebug.LogError("vai carregar a cena nova " + nomeDaCena);

                try {
                    //Nao nos apoiadores e nao na area de ads: mostra qdo troca de linha no mapa continuo
                    if (gAds.instance != null) {
                        gAds.instance.MostraAdExtra();
                    }
                }
                catch { }

                // The coroutine waits for the additive load, then one physics step before moving
                // the tile root to the world origin and another step after it, so the tile is in
                // place before the bus is positioned.
                AsyncOperation operation = SceneManager.LoadSceneAsync(nomeDaCena, LoadSceneMode.Additive);

                yield return operation;
                yield return new WaitForFixedUpdate();

                GameObject nomeCenaPraMover = GameObject.Find(cenaNovaTile);
                if (nomeCenaPraMover) {
                    nomeCenaPraMover.transform.position = Vector3.zero;
                    if (Zebug.Zebugar) Zebug.LogError("Moveu a cena " + nomeDaCena + " para o 000");
                }

                yield return new WaitForFixedUpdate();

                MostraTelaEspera(false);
            }

            // The bus takes the position and rotation of the scene object whose name equals the
            // line.
            Transform posNova = GameObject.Find(lugarPraColocar).transform;
            busaoJogador.transform.position = posNova.transform.position;
            busaoJogador.transform.rotation = posNova.transform.rotation;
            scriptMouseOrbit.enabled = true;
            scriptControlesBus.enabled = true;
            scriptPortas.enabled = true;
            try {
                busaoJogador.GetComponent<VehicleController>().enabled = true;
                busaoJogador.GetComponent<VehicleStandardInputCyvevia>().enabled = true;

            }
            catch { }

            // One physics step passes with the bus still kinematic before physics resumes at the
            // new spot.
            yield return new WaitForFixedUpdate();
            scriptControlesBus.SetRigidBodiesAsKinematic(false);

            scriptControlesBus.AcertaUltimaPosicao();
            busaoJogador.SetActive(true);
            scriptMouseOrbit.CameraF3();


            try {
                CYVEVIACarParkPool.podeSpawnarPertoPqReposicionouOBus = true;
            }
            catch { }
        }

        // GPS roots refresh to show only the current line, whether or not the bus was moved.
        rootGPS[] tdsOsObjetosGPSNoMapa = (GameObject.FindObjectsOfType(typeof(rootGPS)) as rootGPS[]);
        foreach (rootGPS c in tdsOsObjetosGPSNoMapa) {
            try {
                c.AtivaSoLinhaAtual();
            }
            catch { }
        }


        //Retira luz fake ou real atual
        Xefier.Threading.Asynchronous.Async.Run(new Action(AtualizaLuzesDaRua));
        // The floating origin is re-enabled only after the bus and tiles are in place, and the
        // street lights are refreshed for the loaded content just before.
        fOrigin.enabled = true;
        yield return null;
    }

    public void ClicouCiclarCamerasBotoes() {
        scriptMouseOrbit.CamerasBotoesPainelAlterna();
    }

    public void ClicouSetarPosInternaComoACamLivre() {
        scriptMouseOrbit.ClicouSetarPosInternaComoACamLivre();
    }
    public void ClicouAlternaParentDaCamLivre() {
        scriptMouseOrbit.ClicouAlternaParentDaCamLivre();
    }
    public void ClicouReposicionaOBusNoMeioDaTela() {
        scriptMouseOrbit.ReposicionaOBusNoMeioDaTela();
    }

    /// <summary>
    /// Tiled maps hand off to the coroutine. Otherwise the entry point is saved, only it is shown,
    /// the GPS shows the current line and the sign resets. If repositioning is allowed, the bus is
    /// teleported with physics paused.
    /// </summary>
    void ConfiguraNovaLinha(string novoEntrypoint) {
        if (EhMapaContinuo()) {
            StartCoroutine(MoveOBusaoNoMapaContinuo(novoEntrypoint));
            return;
        }

        try {
            if (Zebug.Zebugar) Zebug.Log(novoEntrypoint);
            CyveviaPrefs.SetString("entrypoint", novoEntrypoint);
            entryPointEscolhido = novoEntrypoint;
            // If no child matches, the null result makes the next line throw, and the outer catch
            // ends the method with every entry point hidden.
            Transform entryEscolhido = AtivaSoEsseEntrypoint(novoEntrypoint);
            entryEscolhido.gameObject.SetActive(true);


            rootGPS[] tdsOsItensQueTemAtivaSoLinhaAtualNoMapa = (GameObject.FindObjectsOfType(typeof(rootGPS)) as rootGPS[]);
            foreach (rootGPS c in tdsOsItensQueTemAtivaSoLinhaAtualNoMapa) {
                try {
                    c.AtivaSoLinhaAtual();
                }
                catch { }
            }

            CyveviaPrefs.SetInt("letreiro", -1);
            busaoJogador.GetComponent<TrocaItinerario>().TrocaItinerarioAutomatico();

            if (tgPodeMoverOBusao.isOn) {
                DestroiTodosOsPassageirosDoBusaoAtual();


                scriptControlesBus.SetRigidBodiesAsKinematic(true);
                scriptMouseOrbit.enabled = false;
                scriptControlesBus.enabled = false;
                scriptPortas.enabled = false;
                try {
                    busaoJogador.GetComponent<VehicleController>().enabled = false;
                    busaoJogador.GetComponent<VehicleStandardInputCyvevia>().enabled = false;
                }
                catch { }

                busaoJogador.transform.position = entryEscolhido.position;
                busaoJogador.transform.rotation = entryEscolhido.rotation;

                scriptMouseOrbit.enabled = true;
                scriptControlesBus.enabled = true;
                scriptPortas.enabled = true;
                try {
                    busaoJogador.GetComponent<VehicleController>().enabled = true;
                    busaoJogador.GetComponent<VehicleStandardInputCyvevia>().enabled = true;
                }
                catch { }

                // Unlike the tiled version, physics resumes in the same frame as the teleport.
                scriptControlesBus.SetRigidBodiesAsKinematic(false);
                scriptControlesBus.AcertaUltimaPosicao();

                try {
                    CYVEVIACarParkPool.podeSpawnarPertoPqReposicionouOBus = true;
                }
                catch { }
            }
        }
        catch { }
    }





    /// <summary>
    /// Shows one button per door on each side, up to six; a bus with more doors still gets six
    /// buttons.
    /// </summary>
    public void MostraEscondeBotoesDasPortas() {
        try {
            btPortaDir1.SetActive(scriptControlesBus.qtdePortasDireitas >= 1);
            btPortaDir2.SetActive(scriptControlesBus.qtdePortasDireitas >= 2);
            btPortaDir3.SetActive(scriptControlesBus.qtdePortasDireitas >= 3);
            btPortaDir4.SetActive(scriptControlesBus.qtdePortasDireitas >= 4);
            btPortaDir5.SetActive(scriptControlesBus.qtdePortasDireitas >= 5);
            btPortaDir6.SetActive(scriptControlesBus.qtdePortasDireitas >= 6);

            btPortaEsq1.SetActive(scriptControlesBus.qtdePortasEsquerdas >= 1);
            btPortaEsq2.SetActive(scriptControlesBus.qtdePortasEsquerdas >= 2);
            btPortaEsq3.SetActive(scriptControlesBus.qtdePortasEsquerdas >= 3);
            btPortaEsq4.SetActive(scriptControlesBus.qtdePortasEsquerdas >= 4);
            btPortaEsq5.SetActive(scriptControlesBus.qtdePortasEsquerdas >= 5);
            btPortaEsq6.SetActive(scriptControlesBus.qtdePortasEsquerdas >= 6);
        }
        catch { }
    }

    /// <summary>
    /// Index 0 is the "..." placeholder. Any other pick uses the caption text as the name, and the
    /// dropdown resets to 0 so the same entry can be picked again.
    /// </summary>
    public void AlterouDropEntrypoints() {
        if (dropEntrypoints.value > 0) {
            ConfiguraNovaLinha(textoEntrypoint.text);
            dropEntrypoints.value = 0;
        }
    }

    /// <summary>
    /// Forwards the driving aids to the bus, and ignores a missing bus.
    /// </summary>
    void AjeitaSteeringHelp(bool useABS, bool useTCS, bool useESC, bool useASR, bool useSteeringHelp, bool useLimit, bool limitFirst) {
        try {
            scriptControlesBus.AplicaSteeringAids(useABS, useTCS, useESC, useASR, useSteeringHelp, useLimit, limitFirst);
        }
        catch { }
    }




    /// <summary>
    /// Applies the active mode. It sets the driving aids and shows only that mode's on-screen
    /// widgets, using slider pedals instead of buttons when progressive throttle or brake is on,
    /// and shows each mode's settings panel only while adjusting. Keyboard, numpad and mouse modes
    /// hide every pedal.
    /// </summary>
    public void AlteraControleAgora() {
        try {
            switch (tipoControleEscolhido) {
                case CyveviaMobileControls.tdsControles.tilt1:
                    AjeitaSteeringHelp(usarABS, usarTCS, usarESC, usarASR, tgSteeringHelp.isOn, usarSteeringLimit, false);
                    objVolante.SetActive(false);
                    objCtrlSetaDir.SetActive(false);
                    objCtrlSetaEsq.SetActive(false);
                    objOpcoesVolante.SetActive(false);
                    objOpcoesTilt.SetActive(ehPraMostrarAjusteControles);
                    objOpcoesSetas.SetActive(false);
                    objOpcoesTeclado.SetActive(false);
                    if (usarAceleradorProgressivo) {
                        objAceleradorDinamico.SetActive(true);
                        objAcelerador.SetActive(false);
                    }
                    else {
                        objAceleradorDinamico.SetActive(false);
                        objAcelerador.SetActive(true);
                    }
                    if (usarFreioProgressivo) {
                        objFreioDinamico.SetActive(true);
                        objFreio.SetActive(false);
                    }
                    else {
                        objFreioDinamico.SetActive(false);
                        objFreio.SetActive(true);
                    }
                    break;
                case CyveviaMobileControls.tdsControles.volanteNaTela:
                    AjeitaSteeringHelp(usarABS, usarTCS, usarESC, usarASR, tgSteeringHelp.isOn, usarSteeringLimit, false);
                    objVolante.SetActive(true);
                    objCtrlSetaDir.SetActive(false);
                    objCtrlSetaEsq.SetActive(false);
                    objOpcoesSetas.SetActive(false);
                    objOpcoesVolante.SetActive(ehPraMostrarAjusteControles);
                    objOpcoesTilt.SetActive(false);
                    objOpcoesTeclado.SetActive(false);
                    if (usarAceleradorProgressivo) {
                        objAceleradorDinamico.SetActive(true);
                        objAcelerador.SetActive(false);
                    }
                    else {
                        objAceleradorDinamico.SetActive(false);
                        objAcelerador.SetActive(true);
                    }
                    if (usarFreioProgressivo) {
                        objFreioDinamico.SetActive(true);
                        objFreio.SetActive(false);
                    }
                    else {
                        objFreioDinamico.SetActive(false);
                        objFreio.SetActive(true);
                    }
                    break;
                case CyveviaMobileControls.tdsControles.setasNaTela:
                    AjeitaSteeringHelp(usarABS, usarTCS, usarESC, usarASR, tgSteeringHelp.isOn, usarSteeringLimit, false);
                    objVolante.SetActive(false);
                    objCtrlSetaDir.SetActive(true);
                    objCtrlSetaEsq.SetActive(true);
                    objOpcoesSetas.SetActive(ehPraMostrarAjusteControles);
                    objOpcoesVolante.SetActive(false);
                    objOpcoesTilt.SetActive(false);
                    objOpcoesTeclado.SetActive(false);
                    if (usarAceleradorProgressivo) {
                        objAceleradorDinamico.SetActive(true);
                        objAcelerador.SetActive(false);
                    }
                    else {
                        objAceleradorDinamico.SetActive(false);
                        objAcelerador.SetActive(true);
                    }
                    if (usarFreioProgressivo) {
                        objFreioDinamico.SetActive(true);
                        objFreio.SetActive(false);
                    }
                    else {
                        objFreioDinamico.SetActive(false);
                        objFreio.SetActive(true);
                    }
                    break;
                case CyveviaMobileControls.tdsControles.teclado:
                    AjeitaSteeringHelp(usarABS, usarTCS, usarESC, usarASR, tgSteeringHelp.isOn, usarSteeringLimit, false);
                    objVolante.SetActive(false);
                    objCtrlSetaDir.SetActive(false);
                    objCtrlSetaEsq.SetActive(false);
                    objOpcoesSetas.SetActive(false);
                    objOpcoesVolante.SetActive(false);
                    objOpcoesTilt.SetActive(false);
                    objOpcoesTeclado.SetActive(ehPraMostrarAjusteControles);
                    objAceleradorDinamico.SetActive(false);
                    objFreioDinamico.SetActive(false);
                    objAcelerador.SetActive(false);
                    objFreio.SetActive(false);
                    break;
                case CyveviaMobileControls.tdsControles.tecladoNumerico:
                    AjeitaSteeringHelp(usarABS, usarTCS, usarESC, usarASR, tgSteeringHelp.isOn, usarSteeringLimit, false);
                    objVolante.SetActive(false);
                    objCtrlSetaDir.SetActive(false);
                    objCtrlSetaEsq.SetActive(false);
                    objOpcoesSetas.SetActive(false);
                    objOpcoesVolante.SetActive(false);
                    objOpcoesTilt.SetActive(false);
                    objOpcoesTeclado.SetActive(false);
                    objAceleradorDinamico.SetActive(false);
                    objFreioDinamico.SetActive(false);
                    objAcelerador.SetActive(false);
                    objFreio.SetActive(false);
                    break;
                case CyveviaMobileControls.tdsControles.mouse:
                    AjeitaSteeringHelp(usarABS, usarTCS, usarESC, usarASR, tgSteeringHelp.isOn, usarSteeringLimit, false);
                    objVolante.SetActive(false);
                    objCtrlSetaDir.SetActive(false);
                    objCtrlSetaEsq.SetActive(false);
                    objOpcoesSetas.SetActive(false);
                    objOpcoesVolante.SetActive(false);
                    objOpcoesTilt.SetActive(false);
                    objOpcoesTeclado.SetActive(false);
                    objAceleradorDinamico.SetActive(false);
                    objFreioDinamico.SetActive(false);
                    objAcelerador.SetActive(false);
                    objFreio.SetActive(false);
                    break;
                case CyveviaMobileControls.tdsControles.mouseETeclado:
                    AjeitaSteeringHelp(usarABS, usarTCS, usarESC, usarASR, tgSteeringHelp.isOn, usarSteeringLimit, false);
                    objVolante.SetActive(false);
                    objCtrlSetaDir.SetActive(false);
                    objCtrlSetaEsq.SetActive(false);
                    objOpcoesSetas.SetActive(false);
                    objOpcoesVolante.SetActive(false);
                    objOpcoesTilt.SetActive(false);
                    objOpcoesTeclado.SetActive(false);
                    objAceleradorDinamico.SetActive(false);
                    objFreioDinamico.SetActive(false);
                    objAcelerador.SetActive(false);
                    objFreio.SetActive(false);
                    break;
                case CyveviaMobileControls.tdsControles.volanteGenerico:
                    // The three wheel modes only set the aids, always with steering help and the
                    // steering limit off, and leave the on-screen widgets as they were.
                    AjeitaSteeringHelp(usarABS, usarTCS, usarESC, usarASR, false, false, false);
                    break;
                case CyveviaMobileControls.tdsControles.volanteLogitech:
                    AjeitaSteeringHelp(usarABS, usarTCS, usarESC, usarASR, false, false, false);
                    break;
                case CyveviaMobileControls.tdsControles.volanteThrustmaster:
                    AjeitaSteeringHelp(usarABS, usarTCS, usarESC, usarASR, false, false, false);
                    break;
            }
        }
        catch { }
    }


    /// <summary>
    /// Maps the id to a mode: 0 and 1 are the tilt modes, 2 the on-screen wheel, 3 the on-screen
    /// arrows, 4 keyboard, 5 mouse, 6 numpad, 7 mouse plus keyboard, and 8 to 10 the wheel devices.
    /// An id outside 0 to 10 keeps the previous mode but is still stored.
    /// </summary>
    public void EscolhaControlesAlterou(int numInternoDoContorle) {
        tipoControleIdSalvo = numInternoDoContorle;
        switch (tipoControleIdSalvo) {
            case 0: tipoControleEscolhido = CyveviaMobileControls.tdsControles.tilt1; break;
            case 1: tipoControleEscolhido = CyveviaMobileControls.tdsControles.tilt2; break;
            case 2: tipoControleEscolhido = CyveviaMobileControls.tdsControles.volanteNaTela; break;
            case 3: tipoControleEscolhido = CyveviaMobileControls.tdsControles.setasNaTela; break;
            case 4: tipoControleEscolhido = CyveviaMobileControls.tdsControles.teclado; break;
            case 5: tipoControleEscolhido = CyveviaMobileControls.tdsControles.mouse; break;
            case 6: tipoControleEscolhido = CyveviaMobileControls.tdsControles.tecladoNumerico; break;
            case 7: tipoControleEscolhido = CyveviaMobileControls.tdsControles.mouseETeclado; break;
            case 8: tipoControleEscolhido = CyveviaMobileControls.tdsControles.volanteLogitech; break;
            case 9: tipoControleEscolhido = CyveviaMobileControls.tdsControles.volanteThrustmaster; break;
            case 10: tipoControleEscolhido = CyveviaMobileControls.tdsControles.volanteGenerico; break;
        }
        // Any of the four touch modes is replaced by keyboard, id 4, before saving and applying.
        if (tipoControleEscolhido == CyveviaMobileControls.tdsControles.tilt1 ||
            tipoControleEscolhido == CyveviaMobileControls.tdsControles.tilt2 ||
            tipoControleEscolhido == CyveviaMobileControls.tdsControles.volanteNaTela ||
            tipoControleEscolhido == CyveviaMobileControls.tdsControles.setasNaTela) {
            tipoControleIdSalvo = 4;
            tipoControleEscolhido = CyveviaMobileControls.tdsControles.teclado;
        }
        CyveviaPrefs.SetInt("tipoControleIdSalvo", tipoControleIdSalvo);
        AlteraControleAgora();
    }

    /// <summary>
    /// Toggles adjust mode. It shows the dropdown, hides the camera joystick and the pause-hidden
    /// groups, and reapplies the mode so its settings panel appears. The prefs are then saved and
    /// flushed to storage at once.
    /// </summary>
    public void AtivaDesativaDropdownControles() {
        try {
            ehPraMostrarAjusteControles = !ehPraMostrarAjusteControles;
            objDropControles.SetActive(ehPraMostrarAjusteControles);
            joystickCameras.SetActive(!ehPraMostrarAjusteControles);
            desativarAoPausar.SetActive(!ehPraMostrarAjusteControles);
            desativarAoPausar2.SetActive(!ehPraMostrarAjusteControles);
            TiraPaineisDaTela(objDropControles);
            if (grupoBotoesPortas.activeInHierarchy) grupoBotoesPortas.SetActive(false);
            if (grupoBotaoMaisBusao.activeInHierarchy) grupoBotaoMaisBusao.SetActive(false);
            AlteraControleAgora();
        }
        catch { }

        SalvaControles();
        CyveviaPrefs.SaveNow();
    }

    public void ClicouBotaoMostrarEsconderFPS() {
        mostrarInfo = !mostrarInfo;
        objTextoFPS.SetActive(mostrarInfo);
    }

    /// <summary>
    /// Toggles the newer FPS display and asks it to save its own setting.
    /// </summary>
    public void ClicouBotaoMostrarEsconderFPSNovo() {
        FPSDisplayNovo.mostrarFPSNovo = !FPSDisplayNovo.mostrarFPSNovo;
        try {
            FPSDisplayNovo.instance.SalvaFPSNovo();
        }
        catch { }
    }

    /// <summary>
    /// Saves the GPS choice. In hidden UI state 2 the map stays hidden until the UI cycle shows it
    /// again.
    /// </summary>
    public void ClicouBotaoMostrarEsconderGPS() {
        userQuerGPS = !userQuerGPS;

        if (userQuerGPS) {
            CyveviaPrefs.SetInt("usarGPS", 1);
        }
        else {
            CyveviaPrefs.SetInt("usarGPS", 0);
        }

        try {
            if (mostrarInterface != 2)
                objMapaGPS.SetActive(userQuerGPS);
        }
        catch { }
    }

    /// <summary>
    /// Cycles mostrarInterface through 0, 1, 2 and back to 0, setting each button's alpha to 1,
    /// 0.15 or 0.
    /// </summary>
    public void AtivaDesativaUI() {
        mostrarInterface++;
        if (mostrarInterface > 2) mostrarInterface = 0;
        foreach (Image i in botoesDaUI) {
            try {
                Color corTmp = i.color;
                switch (mostrarInterface) {
                    case 0: corTmp.a = 1; break;
                    case 1: corTmp.a = 0.15f; break;
                    case 2: corTmp.a = 0; break;
                }
                // With mobile controls hidden, the buttons stay fully transparent and parked off
                // screen in every state.
                if (esconderControlesMobile) {
                    corTmp.a = 0;
                    i.gameObject.transform.position = posicaoEscondida;
                }
                i.color = corTmp;
            }
            catch { }
        }

        if (esconderControlesMobile) {
            objSliderZoom.transform.position = posicaoEscondida;
        }

        // The newer FPS display is driven by the cycle only when the mostrarFPSNovo pref is 1: it
        // shows in states 0 and 1 and hides in state 2.
        bool tmpUsarFPSNovo = CyveviaPrefs.GetInt("mostrarFPSNovo", 1) == 1;
        bool tmpMostrarFPSNovo = false;
        switch (mostrarInterface) {
            case 0:
            case 1:
                tmpMostrarFPSNovo = true;
                try {
                    objTextoFPS.SetActive(mostrarInfo);
                }
                catch { }
                try {
                    objMapaGPS.SetActive(userQuerGPS);
                }
                catch { }
                break;
            case 2:
                try {
                    objTextoFPS.SetActive(false);
                }
                catch { }
                try {
                    objMapaGPS.SetActive(false);
                }
                catch { }
                break;
        }
        if (tmpUsarFPSNovo) {
            FPSDisplayNovo.mostrarFPSNovo = tmpMostrarFPSNovo;
        }
    }


    public void LiberaMoverCameraSim() {
        scriptMouseOrbit.podeMoverCamera = true;
    }

    public void LiberaMoverCameraNao() {
        scriptMouseOrbit.podeMoverCamera = false;
    }

    /// <summary>
    /// Buses with a second camera always keep these renderers visible, whatever the caller asks.
    /// </summary>
    public void MostraPartesExternas(bool ehPraMostrar) {
        bool tmpPraMostrar = ehPraMostrar;

        try {
            if (scriptControlesBus.temCamera2) tmpPraMostrar = true;
        }
        catch { }

        foreach (MeshRenderer i in objsOcultarCamF1) {
            try {
                i.enabled = tmpPraMostrar;
            }
            catch { }
        }

    }

    public void MostraMotorista(bool ehPraMostrar) {
        try {
            objMotoristaJogador.SetActive(ehPraMostrar);
        }
        catch { }
    }

    /// <summary>
    /// Toggles between normal speed and x. The first call uses x, so 4 gives four times speed; the
    /// next call returns to 1.
    /// </summary>
    public void TimeScaleRapido(int x) {
        timeScaleTaRapido = !timeScaleTaRapido;

        if (timeScaleTaRapido) {
            Time.timeScale = 1;
        }
        else {
            Time.timeScale = x;
        }
    }

    /// <summary>
    /// Moves the sign index by i without going below -1.
    /// </summary>
    public void TrocaLetreiro(int i) {
        idLetreiroAtual += i;
        if (idLetreiroAtual < -1) idLetreiroAtual = -1;

        try {
            // For indices 0 to 9, makes sure a folder named after the index exists under dest in
            // the persistent data path.
            if (idLetreiroAtual > -1 && idLetreiroAtual < 10) {
                string tmpPastaConfereSePodeUsarLetreiroLivre = Application.persistentDataPath + "/dest/" + idLetreiroAtual.ToString();
                if (!Directory.Exists(tmpPastaConfereSePodeUsarLetreiroLivre)) {
                    Directory.CreateDirectory(tmpPastaConfereSePodeUsarLetreiroLivre);
                }
            }
        }
        catch { }

        try {
            CyveviaPrefs.SetInt("letreiro", idLetreiroAtual);
            busaoJogador.GetComponent<TrocaItinerario>().TrocaItinerarioAutomatico();
        }
        catch {
            // If saving or applying the sign fails, the index falls back to -1.
            idLetreiroAtual = -1;
        }
    }

    public void TrocaLetreiroAcima() {
        TrocaLetreiro(1);
    }

    public void TrocaLetreiroAbaixo() {
        TrocaLetreiro(-1);
    }


    /// <summary>
    /// The camera buttons reuse the direction codes of ClicouSeta.
    /// </summary>
    public void GiraCameraEsquerda() {
        ClicouSeta(4);
    }

    public void GiraCameraDireita() {
        ClicouSeta(6);
    }

    public void SetFovInterno() {
        Camera.main.fieldOfView = tempFOVinterior;
    }

    public void SetFovExterno() {
        Camera.main.fieldOfView = tempFOVexterior;
    }

    public void SetCameraMotorista() {
        scriptMouseOrbit.CameraF1();
    }

    /// <summary>
    /// Switches to the external camera, then applies the slider's field of view so the external
    /// camera's settings do not override it.
    /// </summary>
    public void SliderFOVExternoAlterou() {
        try {
            tempFOVexterior = sliderFovExterno.value;
            scriptMouseOrbit.CameraF3();
            SetFovExterno();
        }
        catch { }
    }

    /// <summary>
    /// Resets only when the interior or panel-button camera is active.
    /// </summary>
    public void ResetCameraInternaAgora() {
        if (MouseOrbitCSHARP.CYVEVIA_SelCamera == MouseOrbitCSHARP.ZipoCamera.camInterna || MouseOrbitCSHARP.CYVEVIA_SelCamera == MouseOrbitCSHARP.ZipoCamera.camBotoesPainel) {
            scriptMouseOrbit.CameraF1();
        }
    }

    /// <summary>
    /// Cycles interior to salon to external; any other camera goes back to interior.
    /// </summary>
    public void TrocaCameras() {
        if (MouseOrbitCSHARP.CYVEVIA_SelCamera == MouseOrbitCSHARP.ZipoCamera.camInterna) scriptMouseOrbit.CameraF2();
        else if (MouseOrbitCSHARP.CYVEVIA_SelCamera == MouseOrbitCSHARP.ZipoCamera.camSalao) scriptMouseOrbit.CameraF3();
        else scriptMouseOrbit.CameraF1();
    }

    public void LimpaCanvasStatus() {
        try {
            txtCanvasStatus.text = "";
            fundoCanvasStatus.SetActive(false);
        }
        catch { }
    }

    /// <summary>
    /// Advances and saves the tip index, wrapping after dicaDoDiaMax back to 0, and returns that
    /// tip in English or Portuguese.
    /// </summary>
    public string PegaDicaDoDia(bool ing) {
        dicaDoDiaID++;
        if (dicaDoDiaID > dicaDoDiaMax) dicaDoDiaID = 0;
        CyveviaPrefs.SetInt("dicaDoDiaID", dicaDoDiaID);
        string tmpTxt = "";

        if (ing) {
            switch (dicaDoDiaID) {
                case 0: tmpTxt = "To drive, after turning the engine on, release the parking brake and press N before selecting the gear."; break;
                case 1: tmpTxt = "On PC, hold Alt to access the menu. On mobile, use the tools or gear button at the top to control some settings."; break;
                case 2: tmpTxt = "You may customize the bus repaint with the one that you like. Search on YouTube or at the FB groups about how to do it, and download more repaints made by other players!"; break;
                case 3: tmpTxt = "The bus may not move if there is an open door. You must change this at general game settings by removing door lock."; break;
                case 4: tmpTxt = "Did you know that there are hundreds of free buses for Proton? Learn how to install mods, search on YouTube for proton bus mods!"; break;
                case 5: tmpTxt = "You may enable virtual mirrors at the tool button (F4 on PC or the tool on mobile). This premium feature helps a lot driving on certain conditions!"; break;
                case 6: tmpTxt = "Got stuck at some place? Use the reposition bus feature at the tools panel (F4 or the tool icon)."; break;
                case 7: tmpTxt = "Some buses have a retarder brake. For a better simulation, use it when possible together with progressive brakes (on mobile) or a steering wheel with pedals (on PC)."; break;
                case 8: tmpTxt = "You may capture a picture of the screen with the screenshot tool, even a 360 degree one, to post on social media!"; break;
                case 9: tmpTxt = "At game settings you may increase or reduce the passenger speaking frequency. Sometimes they may bother you."; break;
                case 10: tmpTxt = "Some controls may have adjustments to provide a better experience. Use the gear icon on mobile or Backspace on PC to access controls settings in game."; break;
            }
        }
        else {
            switch (dicaDoDiaID) {
                case 0: tmpTxt = "Para dirigir, depois de ligar o motor, solte o freio de mão e aperte N antes de escolher a marcha."; break;
                case 1: tmpTxt = "No PC, segure Alt para acessar o menu. No celular, use os botões de ferramenta e engrenagem no topo da tela para alterar algumas configurações."; break;
                case 2: tmpTxt = "Você pode personalizar a pintura do ônibus para ficar parecida com a que você quiser. Procure no YouTube ou nos grupos do FB sobre como fazer isso, e baixe novas pinturas dos outros jogadores!"; break;
                case 3: tmpTxt = "O ônibus pode não se mover com as portas abertas. Você pode alterar isso nas configurações principais, removendo a trava das portas."; break;
                case 4: tmpTxt = "Sabia que existem centenas de ônibus grátis para o Proton? Aprenda a instalar mods, procure no YouTube por proton bus mods!"; break;
                case 5: tmpTxt = "Você pode ativar os espelhos virtuais no botão de ferramentas (F4 no PC ou a ferramenta no celular). Esse recurso premium ajuda bastante a dirigir em algumas circunstâncias!"; break;
                case 6: tmpTxt = "O ônibus caiu ou travou em algum lugar? Use a função de reposicionar ônibus na tela de ferramentas (F4 ou ícone da ferramenta)."; break;
                case 7: tmpTxt = "Alguns ônibus possuem freio retarder. Para uma simulação melhor, use ele quando possível junto com o freio progressivo (no celular) ou um volante com pedais (no PC)."; break;
                case 8: tmpTxt = "Você pode capturar a tela com a ferramenta de screenshot, até mesmo em 360 graus, para postar nas redes sociais!"; break;
                case 9: tmpTxt = "Nas configurações do jogo você pode aumentar ou diminuir a frequência das falas dos passageiros. Às vezes eles irritam, né?!"; break;
                case 10: tmpTxt = "Alguns controles podem oferecer ajustes para uma melhor experiência. Use o ícone da engrenagem no celular ou o Backspace no computador, para acessar as opções deles dentro do jogo."; break;
            }
        }

        return tmpTxt;
    }

    public void clicouMostrarDica() {
        CanvasShowStatus(TiposMsgsCanvas.DicaDoDia);
    }

    /// <summary>
    /// Shows a message for a set time: 30 seconds for the mirror notice, 20 for a tip, and 5
    /// otherwise.
    /// </summary>
    public void CanvasShowStatus(TiposMsgsCanvas tipo) {

        float tmpQtTempoPraMostrar = 5.0f;
        switch (tipo) {
            case TiposMsgsCanvas.EspelhosVirtuaisRestritos:
                tmpQtTempoPraMostrar = 30.0f;
                if (CYVEVIACanvasStart.ehEng) {
                    txtCanvasStatus.text = "Sorry, virtual mirrors are available for premium users only. They helped us making this game better, so this feature is exclusive. If you really like this project, please consider becoming a premium user. Click on the Remove Ads yellow button at the first screen.";
                }
                else {
                    txtCanvasStatus.text = "Desculpe, os espelhos virtuais estão disponíveis somente para os usuários premium. Eles nos ajudam a tornar este game melhor, então este recurso é exclusivo. Se você realmente gostar muito do projeto, por favor, considere se tornar premium. Clique no botão amarelo Remover Anúncios na tela de entrada.";
                }
                break;
            case TiposMsgsCanvas.DicaDoDia:
                tmpQtTempoPraMostrar = 20.0f;
                txtCanvasStatus.text = PegaDicaDoDia(CYVEVIACanvasStart.ehEng);
                break;
        }
        try {
            // Any pending clear is cancelled first, so the timer from an earlier message cannot
            // cut this one short.
            CancelInvoke("LimpaCanvasStatus");
            fundoCanvasStatus.SetActive(true);
        }
        catch { }
        Invoke("LimpaCanvasStatus", tmpQtTempoPraMostrar);
    }

    /// <summary>
    /// A mirror is shown only if the caller allows it, the player is premium or in extra-ads mode
    /// whenever a mirror toggle is on, reverse is engaged when the reverse-only toggle is on, and
    /// both its own toggle and the physical mirror setting for its side are on.
    /// </summary>
    public void MostraOcultaEspelhosVirtuais(bool ehPraMostrar) {
        bool ehPraMostrarEspelhao = ehPraMostrar;

        if (ehPraMostrarEspelhao) {
            if (tgEspelhoVirtualEsq.isOn || tgEspelhoVirtualDir.isOn) {
                if (ProtonConstantes.podeUsarOnibusBloqueados() == false) {
                    ehPraMostrarEspelhao = ProtonConstantes.modoFreeComMaisAnuncios();
                }
            }
        }

        try {
            if (tgEspelhoVirtualSoNaRe.isOn) {
                //só da ré, ta engatado, continua...
                if (scriptControlesBus.luzDeReAtivada == false) {
                    ehPraMostrarEspelhao = false;
                }
            }

            objEspelhoVirtual1.SetActive((ehPraMostrarEspelhao && tgEspelhoVirtualEsq.isOn && usarEspelhoEsq));
            objEspelhoVirtual2.SetActive((ehPraMostrarEspelhao && tgEspelhoVirtualDir.isOn && usarEspelhoDir));
        }
        catch {
            if (Zebug.Zebugar) Zebug.LogError("fail mostrar espelhos virtuais");
        }
    }


    public void ClicouTravaDiferencial() {
        scriptControlesBus.ClicouTravaDiferencial();
    }

    public void ClicouLimpadores(bool eho2) {
        scriptControlesBus.ClicouLimpadores(eho2);
    }

    public void ClicouLimpadoresRapidos(bool eho2) {
        scriptControlesBus.ClicouLimpadoresRapidos(eho2);
    }


    /// <summary>
    /// Hides the canvases, waits half a second so frames without UI render, captures, then waits
    /// again before showing them, so the capture taken at the end of a frame contains no UI.
    /// </summary>
    IEnumerator CapturaScreenshotComDelay() {
        MostraEscondeTodosCanvas(false);
        yield return new WaitForSeconds(0.5f);
        try {
            string tmpNomeCap = System.DateTime.Now.ToString("yyyyMMdd-HHmmss");
            ScreenCapture.CaptureScreenshot(ProtonPaths.pastaScreenshots + "/" + tmpNomeCap + ".png");
        }
        catch { }

        yield return new WaitForSeconds(0.5f);
        MostraEscondeTodosCanvas(true);
        yield return null;
    }

    /// <summary>
    /// 360 captures go straight to CapturaScreenshot; normal ones use the delayed coroutine.
    /// </summary>
    public void ClicouScreenshot(bool eh360) {
        if (eh360) {
            CapturaScreenshot(eh360);
            return;
        }
        StartCoroutine(CapturaScreenshotComDelay());
    }

    //Eventos dos botões chamados pelo EventTrigger padrão da engine
    public void AToqueRetarderAuto() {
        scriptControlesBus.ClicouRetarderAuto();
    }
    public void AToqueRetarderUp() {
        scriptControlesBus.ClicouRetarderUp();
    }

    public void AToqueRetarderDown() {
        scriptControlesBus.ClicouRetarderDown();
    }

    public void AToqueCruiseControl() {
        scriptControlesBus.AtivaDesativaCruiseControl();
    }

    public void AToqueSpeedLimiter() {
        scriptControlesBus.AtivaDesativaSpeedLimiter();
    }

    public void ToqueSetaDireita() {
        scriptControlesBus.ClicouSetaDireita();
    }

    public void ToqueSetaEsquerda() {
        scriptControlesBus.ClicouSetaEsquerda();
    }

    public void TocaFreioDeMao() {
        scriptControlesBus.ClicouFreioDeMao();
    }

    /// <summary>
    /// Only sets a flag on the door script, which acts on it.
    /// </summary>
    public void ToquePortasAlternarLado() {
        scriptPortas.clicouPraMudarLado = true;
    }

    public void TocaBotaoTodasAsPortas() {
        scriptPortas.AbreFechaTodasAsPortas();
    }

    public void TocaPortaDir1() { scriptPortas.AbreFechaPortaDir1(); }
    public void TocaPortaDir2() { scriptPortas.AbreFechaPortaDir2(); }
    public void TocaPortaDir3() { scriptPortas.AbreFechaPortaDir3(); }
    public void TocaPortaDir4() { scriptPortas.AbreFechaPortaDir4(); }
    public void TocaPortaDir5() { scriptPortas.AbreFechaPortaDir5(); }
    public void TocaPortaDir6() { scriptPortas.AbreFechaPortaDir6(); }
    public void TocaPortaEsq1() { scriptPortas.AbreFechaPortaEsq1(); }
    public void TocaPortaEsq2() { scriptPortas.AbreFechaPortaEsq2(); }
    public void TocaPortaEsq3() { scriptPortas.AbreFechaPortaEsq3(); }
    public void TocaPortaEsq4() { scriptPortas.AbreFechaPortaEsq4(); }
    public void TocaPortaEsq5() { scriptPortas.AbreFechaPortaEsq5(); }
    public void TocaPortaEsq6() { scriptPortas.AbreFechaPortaEsq6(); }

    public void TocaMarchaN() {
        scriptControlesBus.ClicouMarchaN(true);
    }

    public void TocaMarchaD() {
        scriptControlesBus.ClicouMarchaD();
    }

    public void TocaMarchaR() {
        scriptControlesBus.ClicouMarchaR();
    }


    /// <summary>
    /// The manual gear buttons do nothing when no VPP input script is assigned.
    /// </summary>
    public void TocaMarchaManual1() {
        if (scriptInputVPP != null) scriptInputVPP.TocaMarcha1();
    }
    public void TocaMarchaManual2() {
        if (scriptInputVPP != null) scriptInputVPP.TocaMarcha2();
    }
    public void TocaMarchaManual3() {
        if (scriptInputVPP != null) scriptInputVPP.TocaMarcha3();
    }
    public void TocaMarchaManual4() {
        if (scriptInputVPP != null) scriptInputVPP.TocaMarcha4();
    }
    public void TocaMarchaManual5() {
        if (scriptInputVPP != null) scriptInputVPP.TocaMarcha5();
    }
    public void TocaMarchaManual6() {
        if (scriptInputVPP != null) scriptInputVPP.TocaMarcha6();
    }
    public void TocaMarchaManualN() {
        if (scriptInputVPP != null) scriptInputVPP.TocaMarchaN(true);
    }
    public void TocaMarchaManualR() {
        if (scriptInputVPP != null) scriptInputVPP.TocaMarchaR();
    }

    public void TocaFarolBaixo() {
        scriptControlesBus.ClicouFarolBaixo();
    }

    public void TocaFarolAlto() {
        scriptControlesBus.ClicouFarolAlto();
    }

    public void TocaPiscaAlerta() {
        scriptControlesBus.ClicouPiscaAlerta();
    }


    public void TocaArCondicionado() {
        scriptControlesBus.ClicouArCondicionadoVentilador();
    }

    public void TocaJanelasPassageiros() {
        scriptControlesBus.ClicouAbrirJanelasAWBK(); //traseira
        scriptControlesBus.ClicouAbrirJanelasAWFR(); //frente
    }
    public void TocaJanelasMotorista() {
        scriptControlesBus.ClicouAbrirJanelasAWD(); //motorista
    }

    public void TocaTampoesTeto() {
        scriptControlesBus.ClicouAbrirTampoesAEM1();
    }

    public void TocaParasol() {
        scriptControlesBus.ClicouAbrirParasolASU();
    }

    public void TocaLuzesInternas() {
        scriptControlesBus.ClicouLuzInterna1();
        scriptControlesBus.ClicouLuzInterna2();
        scriptControlesBus.ClicouLuzInterna3();
    }

    public void TocaLigaDesligaOnibus() {
        scriptControlesBus.ClicouLigaDesligaOnibus();
    }

    /// <summary>
    /// Resets the time scale before loading build index 0, because Time.timeScale carries over to
    /// the next scene.
    /// </summary>
    public void BotaoHome() {
        Time.timeScale = 1;
        SceneManager.LoadScene(0, LoadSceneMode.Single);
    }

    /// <summary>
    /// Counts the exit as a loading scene, which blocks the periodic cleanup, then loads the saida
    /// scene.
    /// </summary>
    public void BotaoSair() {
        Time.timeScale = 1;
        GerenciaTiles.contadorCenasCarregando++;
        SceneManager.LoadScene("saida");
    }


    /// <summary>
    /// Turns device tilt into steering. The x axis of the normalized acceleration is clamped to the
    /// max tilt, the dead zone is removed, and the rest is normalized and cubed so small tilts
    /// barely steer. The sign comes from maximumTilt divided by deviceTilt, clamped to plus or
    /// minus 1.
    /// </summary>
    void AplicaControleVolanteTilt() {
        float maximumTilt = sldMaxTiltDeviceAngle.value; // the maximum tilt angle of the device allowed
        float deadZone = sldDeadZone.value; // the range of tilt angles we need for the calculation
        float nonLinearity = 3; // define how aggressively the wheel straigthens out once out of the dead zone
        float speed = sldLerpSpeed.value; // define how quickly the wheel turns to accomodate the turning direction changes...

        // this can be a value of between 0 - nothing - and 1, though unless you have on-wheel buttons making use of the Switch functionality of the inputs
        // or something else linked to the on-device rotation, I'd recommend leaving it here at 0.
        float turnRotation = 0;

        // how far should the wheel be allowed to turn? This defines the upper and lower limits so 90f, for example, would make it so
        // that the player can't turn the steering wheel to any value greater or less than 90 degrees
        float maxTargetAngle = sldMaxTargetAngle.value;

        // 1b. take the input axes of the device and clamp the values to the maximum tilt allowed
        float deviceTilt = Mathf.Clamp(Input.acceleration.normalized.x, -maximumTilt, maximumTilt);
        // 1c. Now feed all those parameters into our calculation for the right steering
        float steeringRightAngleSpeed = Mathf.Pow(Mathf.Clamp(Mathf.Abs(deviceTilt) - deadZone, 0, maximumTilt) / (maximumTilt - deadZone), nonLinearity) * maximumTilt;
        // 1d. flip our value to it works in our world
        float targetZ = (Mathf.Clamp(maximumTilt / deviceTilt, -1f, 1f) * steeringRightAngleSpeed);
        // 2. We need to smooth the steering. Lerping to our target zero or target angle as we roll our little car around.
        inputVolante = Mathf.Lerp(turnRotation, targetZ, speed * Time.deltaTime) / maximumTilt * maxTargetAngle;
        // For example, with max 0.9, dead zone 0.05 and tilt 0.5, the cubed term is (0.45/0.85)^3
        // x 0.9, about 0.133. A level device gives 0 because the cubed term is 0. The final clamp
        // keeps steering within -1..1.
        inputVolante = Mathf.Clamp(inputVolante, -1, 1);
    }

    /// <summary>
    /// Reads the on-screen wheel angle and caps it at plus or minus 1.
    /// </summary>
    void AplicaControleVolanteVolante() {
        inputVolante = SteeringWheel.angle;
        if (inputVolante > 1) inputVolante = 1;
        else if (inputVolante < -1) inputVolante = -1;
    }

    /// <summary>
    /// With sensitivity off, the arrows set steering at once. Otherwise SmoothDamp moves steering
    /// toward the arrow target with a smoothing time of sensibilidadeSetas times the frame time.
    /// </summary>
    void AplicaControleVolanteSetas() {
        if (toggleDesativarSensibilidadeSetas.isOn) {
            inputVolante = inputVolanteTemp;
        }
        else {
            float velocity = 0;
            inputVolante = Mathf.SmoothDamp(inputVolante, inputVolanteTemp, ref velocity, sensibilidadeSetas.value * Time.deltaTime);
        }
    }

    /// <summary>
    /// Progressive pedals read their sliders. Button pedals read Accelerator.acceleration, and the
    /// brake is full only when Brake.brake is -1, otherwise none.
    /// </summary>
    void AplicaAceleradorFreioMobile() {
        if (usarAceleradorProgressivo) {
            inputAcelerador = sliderAcelerador.value;
        }
        else {
            inputAcelerador = Accelerator.acceleration;
        }

        if (usarFreioProgressivo) {
            inputFreio = sliderFreio.value;
        }
        else {
            if (Brake.brake == -1) inputFreio = 1;
            else inputFreio = 0;
        }
    }

    /// <summary>
    /// In free camera the direction code moves the camera. Otherwise 4 rotates left, 6 right, 8 up
    /// and 2 down, and any other code does nothing.
    /// </summary>
    public void ClicouSeta(int direcao) {
        if (MouseOrbitCSHARP.CYVEVIA_SelCamera == MouseOrbitCSHARP.ZipoCamera.camExternaLivre) {
            scriptMouseOrbit.MoveCameraLivre(direcao);
        }
        else {
            switch (direcao) {
                case 4: scriptMouseOrbit.RotacionaPraEsquerda(); break;
                case 6: scriptMouseOrbit.RotacionaPraDireita(); break;
                case 8: scriptMouseOrbit.RotacionaPraCima(); break;
                case 2: scriptMouseOrbit.RotacionaPraBaixo(); break;
            }
        }
    }

    /// <summary>
    /// Sets the parking brake if it is released, shows the outside parts and the driver, then
    /// switches to the free camera.
    /// </summary>
    public void ClicouFreeCameraLivre() {
        if (scriptControlesBus.freioDeMaoAtivado == false) scriptControlesBus.ClicouFreioDeMao();
        MostraPartesExternas(true);
        MostraMotorista(true);
        scriptMouseOrbit.CameraF4();
    }

    /// <summary>
    /// Each frame it first refreshes the modifiers and the input gate, handles the screenshot key,
    /// tracks Enviro day or night, sets the traffic audio level, animates the loading indicator,
    /// manages the free-camera menu and decays released progressive pedals. Only while game input
    /// is allowed does it handle shortcuts and read the active mode into the shared inputs, then
    /// apply the auto retarder, camera turn flags, speed limiter and gear buttons. Alt+S and the
    /// RAM bar run either way.
    /// </summary>
    void Update() {
        apertandoShift = Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift);
        apertandoCtrl = Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftControl);
        apertandoAlt = Input.GetKey(KeyCode.RightAlt) || Input.GetKey(KeyCode.LeftAlt);
        apertandoTab = Input.GetKey(KeyCode.Tab); //se tiver conferindo o console, permite escrever nele sem acionar os controles do jogo
        // Game input is blocked while the console is open or Tab is held.
        allowGameInput = (CyveviaCanvasPC.consoleAtivo == false && apertandoTab == false);

        if (allowGameInput && Input.GetButtonUp(CyveviaInputConstants.strScreenshot)) {
            // A held modifier makes the screenshot key take a 360 capture.
            CapturaScreenshot(apertandoTeclaModificadoraGeral());
        }

        if (UsarEnviro()) { //Pega horario do Enviro
            try {
                int tmpHora = EnviroSky.instance.GameTime.Hours;
                // Enviro hours 7 to 17 count as day; hour 6 and earlier, and 18 onward, are night.
                if (tmpHora > 6.0f && tmpHora < 18.0f) {
                    EhNoite = false;
                }
                else {
                    EhNoite = true;
                }
                if (usarAmplifyBloom) AtualizaAmplifyBloomValores(); //Atualiza bloom conforme enviro
            }
            catch { }
        }
        else if (EhNoite && usarNoiteSimplesDinamica) {
            // A static-sky dynamic night recomputes the ambient colors every frame from the
            // nearest lamp.
            AplicaCorNoiteDinamica();
        }


        // Inside the cab, traffic is loud only with the driver window open; outside cameras always
        // hear it loud.
        if (ehCameraInterna) {
            CyveviaMobileControls.audioTrafegoAlto = janelaMotoristaJogadorAberta;
        }
        else {
            CyveviaMobileControls.audioTrafegoAlto = true;
        }


        // The indicator shows while the floating origin is moving or any tile scene is loading.
        // Its alpha ping-pongs from 0 to 1 and back every 2 seconds, and it is made transparent
        // and hidden once both are done.
        mostrarIndicadorLoading = (FloatingOriginMove.podeMover || GerenciaTiles.contadorCenasCarregando > 0);
        if (mostrarIndicadorLoading) {
            corIndicadorLoading.a = Mathf.PingPong(Time.time, 1);
            indicadorLoading.color = corIndicadorLoading;
            if (indicadorLoading.gameObject.activeInHierarchy == false) indicadorLoading.gameObject.SetActive(true);
        }
        else if (indicadorLoading.gameObject.activeInHierarchy) {
            corIndicadorLoading.a = 0;
            indicadorLoading.color = corIndicadorLoading;
            indicadorLoading.gameObject.SetActive(false);
        }

        // When touch controls are visible, the free-camera buttons show only in free camera and
        // never in UI state 2.
        if (esconderControlesMobile == false) {
            mostrarBotoesCamLivre = (MouseOrbitCSHARP.CYVEVIA_SelCamera == MouseOrbitCSHARP.ZipoCamera.camExternaLivre);
            if (mostrarInterface == 2) {
                mostrarBotoesCamLivre = false;
            }

            if (mostrarBotoesCamLivre) {
                if (menuCamLivre.activeInHierarchy == false) {
                    try {
                        menuCamLivre.SetActive(true);
                    }
                    catch { }
                }
            }
            else {
                if (menuCamLivre.activeInHierarchy) {
                    try {
                        menuCamLivre.SetActive(false);
                    }
                    catch { }
                }
            }
        }



        //Controles start
        #region Aceleração e freio regressivos
        if (tipoControleEscolhido == tdsControles.tilt1 ||
            tipoControleEscolhido == tdsControles.tilt2 ||
            tipoControleEscolhido == tdsControles.volanteNaTela ||
            tipoControleEscolhido == tdsControles.setasNaTela) {
            // Released progressive sliders fall by 5 per second, so full throttle returns to 0 in
            // 0.2 seconds.
            if (usarAceleradorProgressivo) {
                if (podeResetarAceleradorDinamico) {
                    sliderAcelerador.value = Mathf.Clamp01(sliderAcelerador.value - (Time.deltaTime * 5.0f));
                }
                else {
                    contadorResetaAceleradorDinamico = 0.0f;
                }
            }

            if (usarFreioProgressivo) {
                if (podeResetarFreioDinamico) {
                    sliderFreio.value = Mathf.Clamp01(sliderFreio.value - (Time.deltaTime * 5.0f));
                }
                else {
                    contadorResetaAceleradorDinamico = 0.0f;
                }
            }
        }

        #endregion
        if (allowGameInput) {


            try { //Liga/desliga buzina
                // The horn follows the shared horn button flag every frame.
                scriptControlesBus.TocaBuzina(Buzina.buzinaTocando);
            }
            catch { }


            #region Controles extras: tela cheia, pausar, conf buzina etc
            // The shortcuts form an else-if chain, so at most one fires per frame, in this
            // priority order.
            if (Input.GetButtonUp(CyveviaInputConstants.strPause)) {
                ClicouPausaDespausa();
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strCamera1)) {
                TrocaCameras();
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strExtraControls)) {
                CliqueBotaoExtras();
            }
            else if (apertandoTeclaModificadoraGeral() && Input.GetKeyUp(KeyCode.Space)) {
                AtivaDesativaUI();
            }

            else if (Input.GetButtonUp(CyveviaInputConstants.strCustomDisplayUp)) {
                TrocaLetreiroAcima();
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strCustomDisplayDown)) {
                TrocaLetreiroAbaixo();
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strAltKeyAndMouseControl)) {
                // Switches between keyboard (id 4) and mouse (id 5); other modes ignore the key.
                if (CyveviaMobileControls.tipoControleEscolhido == CyveviaMobileControls.tdsControles.teclado) EscolhaControlesAlterou(5);
                else if (CyveviaMobileControls.tipoControleEscolhido == CyveviaMobileControls.tdsControles.mouse) EscolhaControlesAlterou(4);
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strControlSelection)) {
                AtivaDesativaDropdownControles();
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strWeatherAndClimate)) {
                MostraOcultaControlesEnviro();
            }
            else if (!apertandoTeclaModificadoraGeral() && Input.GetButtonUp(CyveviaInputConstants.strResetCam)) {
                // Releasing reset recenters the interior camera and schedules clearing the
                // centered flag after 5 seconds. Cancelling first makes repeated presses restart
                // the timer.
                ResetCameraInternaAgora();
                CancelInvoke("ResetaVarCameraCentralizada");
                Invoke("ResetaVarCameraCentralizada", 5.0f);
            }
            else if (!apertandoTeclaModificadoraGeral() && Input.GetButtonDown(CyveviaInputConstants.strResetCam)) {
                // Pressing reset forces a centered camera until the scheduled clear.
                MouseOrbitCSHARP.forcarCameraCentralizada = true;
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strFreeCamera)) {
                ClicouFreeCameraLivre();
            }

            //Usa esa nova funcao com o botao de embreagem...
            if (Input.GetButton(CyveviaInputConstants.strClutch)) {
                // The clutch button gives 0 or 1. The generic wheel branch below overwrites it
                // with its own axis.
                inputEmbreagem = 1;
            }
            else {
                inputEmbreagem = 0;
            }

            #endregion

            #region Controles do jogo

            switch (tipoControleEscolhido) {
                case tdsControles.tilt1:
                    AplicaControleVolanteTilt();
                    AplicaAceleradorFreioMobile();
                    break;
                case tdsControles.volanteNaTela:
                    AplicaControleVolanteVolante();
                    AplicaAceleradorFreioMobile();
                    break;
                case tdsControles.teclado:
                    #region Controle do teclado

                    // The keyboard sensitivity settings are copied to shared statics every frame,
                    // so slider changes apply at once.
                    CyveviaInputConstants.usarSensibilidadeTeclado = !toggleDesativarSensibilidadeTeclado.isOn;
                    CyveviaInputConstants.tecladoMovementRate = sensibilidadeTeclado.value;
                    CyveviaInputConstants.tecladoAutoCenterRate = sensibilidadeTecladoCenter.value;

                    // Raw key steering is -1, 1 or 0.
                    if (Input.GetButton(CyveviaInputConstants.strKeyLeftTurn)) {
                        inputVolante = -1;
                    }
                    else if (Input.GetButton(CyveviaInputConstants.strKeyRightTurn)) {
                        inputVolante = 1;
                    }
                    else {
                        inputVolante = 0;
                    }

                    // With sensitivity on, m_steerValue moves toward the pressed key at
                    // tecladoMovementRate per second, toward the center at tecladoAutoCenterRate,
                    // and at the sum of both when reversing. With both rates at 0.25, full lock
                    // takes 4 seconds, and a swing from full left to full right also takes 4
                    // seconds at 0.5 per second.
                    if (CyveviaInputConstants.usarSensibilidadeTeclado == true) {
                        if (Mathf.Abs(inputVolante) < 0.01f) {
                            // No input, rotate towards the center of the wheel slowly.
                            m_steerValue = Mathf.MoveTowards(m_steerValue, 0, CyveviaInputConstants.tecladoAutoCenterRate * Time.deltaTime);
                        }
                        else if (Mathf.Sign(m_steerValue) == Mathf.Sign(inputVolante)) {
                            // input in same direction as current steering. For example, currently steering left and tying to steer left
                            m_steerValue = Mathf.MoveTowards(m_steerValue, Mathf.Sign(inputVolante), CyveviaInputConstants.tecladoMovementRate * Time.deltaTime);
                        }
                        else {
                            // input in opposite of current steering. For example currently steering left but trying to steer right
                            m_steerValue = Mathf.MoveTowards(m_steerValue, Mathf.Sign(inputVolante), (CyveviaInputConstants.tecladoAutoCenterRate + CyveviaInputConstants.tecladoMovementRate) * Time.deltaTime);
                        }
                        inputVolante = m_steerValue;
                    }

                    //Acelerador e pedal
                    if (Input.GetButton(CyveviaInputConstants.strKeyThrottle)) {
                        inputAcelerador = 1;
                    }
                    else {
                        inputAcelerador = 0;
                    }

                    if (Input.GetButton(CyveviaInputConstants.strKeyBrake)) {
                        inputFreio = 1;
                    }
                    else { inputFreio = 0; }

                    #endregion
                    break;
                case tdsControles.tecladoNumerico:
                    #region Controle do teclado numerico

                    // Keypad 8 gives 0.8 throttle, or full throttle while 6 is also held. Keypad 2
                    // brakes, 4 and 6 step the steering, and 5 moves it back toward the center.
                    if (Input.GetKey(KeyCode.Keypad8)) { //Usa o numpad, evita da liberar qdo soltar as teclas do Alt
                        if (Input.GetKey(KeyCode.Keypad6)) {
                            inputAcelerador = 1f;
                        }
                        else {
                            inputAcelerador = 0.8f;
                        }
                    }
                    else {
                        inputAcelerador = 0;
                    }

                    if (Input.GetKey(KeyCode.Keypad2)) {
                        inputFreio = 1;
                    }
                    else { inputFreio = 0; }

                    if (Input.GetKey(KeyCode.Keypad4)) {
                        inputVolante -= (1.0f * Time.fixedDeltaTime);
                        inputVolante = Mathf.Clamp(inputVolante, -1, 1);
                    }
                    else if (Input.GetKey(KeyCode.Keypad6)) {
                        inputVolante += (1.0f * Time.fixedDeltaTime);
                        inputVolante = Mathf.Clamp(inputVolante, -1, 1);
                    }
                    else if (Input.GetKey(KeyCode.Keypad5)) {
                        if (inputVolante > 0) inputVolante -= (1.0f * Time.fixedDeltaTime);
                        else if (inputVolante < 0) inputVolante += (1.0f * Time.fixedDeltaTime);
                        if (inputVolante != 0) inputVolante = Mathf.Clamp(inputVolante, -1, 1);
                    }
                    inputVolante = Mathf.Clamp(inputVolante, -1, 1);//trava um volante num valor estavel

                    #endregion
                    break;
                case tdsControles.mouse:
                    #region Controle do mouse

                    //Mouse input control
                    //(nao alterar posicoes, apenas "simular")
                    PegaMouseCyvevia();
                    // The mouse position steers, the forward offset throttles and the backward
                    // offset brakes. Clamp01 of the negated value turns a -0.5 offset into 0.5
                    // brake and no throttle.
                    inputVolante = Mathf.Clamp(sentidoGira, -1, 1);
                    inputAcelerador = Mathf.Clamp01(sentidoAvanca);
                    inputFreio = Mathf.Clamp01(-sentidoAvanca);

                    #endregion
                    break;
                case tdsControles.mouseETeclado:
                    #region Controle do mouse e teclado

                    // The mouse steers while the keys drive the pedals.
                    PegaMouseCyvevia();
                    inputVolante = Mathf.Clamp(sentidoGira, -1, 1);

                    //Acelerador e pedal
                    if (Input.GetButton(CyveviaInputConstants.strKeyThrottle)) {
                        inputAcelerador = 1;
                    }
                    else {
                        inputAcelerador = 0;
                    }

                    if (Input.GetButton(CyveviaInputConstants.strKeyBrake)) {
                        inputFreio = 1;
                    }
                    else { inputFreio = 0; }

                    #endregion
                    break;
                case tdsControles.setasNaTela:
                    AplicaControleVolanteSetas();
                    AplicaAceleradorFreioMobile();
                    break;
                // The generic wheel reads its raw axes. With pedal inversion each value becomes 1
                // minus the clamped axis, so a pedal resting at 1 reads 0.
                case tdsControles.volanteGenerico:
                    if (inverterInputVolante) {
                        inputVolante = -Mathf.Clamp(Input.GetAxis(CyveviaInputConstants.strJoySteeringWheel), -1, 1);
                    }
                    else {
                        inputVolante = Mathf.Clamp(Input.GetAxis(CyveviaInputConstants.strJoySteeringWheel), -1, 1);
                    }

                    if (inverterInputPedais) {
                        inputAcelerador = 1 - Mathf.Clamp01(Input.GetAxis(CyveviaInputConstants.strJoyThrottle));
                        inputFreio = 1 - Mathf.Clamp01(Input.GetAxis(CyveviaInputConstants.strJoyBrake));
                        inputEmbreagem = 1 - Mathf.Clamp01(Input.GetAxis(CyveviaInputConstants.strJoyClutch));
                    }
                    else {
                        inputAcelerador = Mathf.Clamp01(Input.GetAxis(CyveviaInputConstants.strJoyThrottle));
                        inputFreio = Mathf.Clamp01(Input.GetAxis(CyveviaInputConstants.strJoyBrake));
                        inputEmbreagem = Mathf.Clamp01(Input.GetAxis(CyveviaInputConstants.strJoyClutch));
                    }

                    if (multiplicadorFreioVolanteAtivado) {
                        inputFreio *= multiplicadorFreioVolante;
                    }

                    break;
            }

            #region Retarder Auto
            // With the bus's auto retarder on, brake travel up to 0.9 goes to the retarder: the
            // level is retarderMaxLevels times the pedal share remapped by CyveviaUtils.Remap, and
            // the friction brake is reduced to 0.00001. Above 0.9 the retarder is set to its max
            // and the brake passes through. With no brake the retarder level is 0.
            try {
                if (scriptControlesBus.retarderAuto) {
                    if (inputFreio >= 0.001f) {
                        float tmpPorcFreioParaLiberarOTrembTotal = 0.9f;
                        if (inputFreio >= 0.001f && inputFreio <= tmpPorcFreioParaLiberarOTrembTotal) {
                            int nvTremb = Mathf.RoundToInt(scriptControlesBus.retarderMaxLevels * CyveviaUtils.Remap(inputFreio, 0, tmpPorcFreioParaLiberarOTrembTotal, 0, 1));
                            scriptControlesBus.vpBase.data.Set<int>(0, 8, nvTremb);
                            inputFreio = 0.00001f;
                        }
                        else {
                            scriptControlesBus.vpBase.data.Set<int>(0, 8, scriptControlesBus.retarderMaxLevels);
                        }
                    }
                    else {
                        scriptControlesBus.vpBase.data.Set<int>(0, 8, 0);
                    }
                }
            }
            catch { }
            #endregion

            //Aqui: se o usuario ta atualizando algo na cam interna, tem que desligar as setas
            bool tahApertandoLeft = false;
            // The arrow keys turn the camera only in the numpad, mouse and mouse-plus-keyboard
            // modes.
            bool tahApertandoRight = false;
            if (tipoControleEscolhido == tdsControles.tecladoNumerico || tipoControleEscolhido == tdsControles.mouse || tipoControleEscolhido == tdsControles.mouseETeclado) {
                tahApertandoLeft = Input.GetKey(KeyCode.LeftArrow);
                tahApertandoRight = Input.GetKey(KeyCode.RightArrow);
            }

            // When both camera buttons are latched, both are released.
            if (usarVisaoPresa && botaoCamLeft.ehPraPrender && botaoCamDir.ehPraPrender)
                LiberaVisaoPresaAgora();

            // The camera turns while the camera key, the on-screen button or the arrow key for
            // that side is held.
            MouseOrbitCSHARP.forcarRotacaoCamVolanteEsq = ((Input.GetButton(CyveviaInputConstants.strCamera2) ||
                        botaoCamLeft.tahApertando)
                        || tahApertandoLeft);
            MouseOrbitCSHARP.forcarRotacaoCamVolanteDir = ((Input.GetButton(CyveviaInputConstants.strCamera3) ||
                        botaoCamDir.tahApertando)
                        || tahApertandoRight);

            try {
                // The speed limiter cuts the throttle while the bus is above its limit.
                if (scriptControlesBus.temLimitadorDeVelocidade && scriptControlesBus.speedkmh > scriptControlesBus.speedLimit) {
                    inputAcelerador = 0;
                }
            }
            catch { }


            #region Botoes do cambio manual
            AtualizaBotoesCambioManual();
            #endregion
            #endregion
        }



        //Controles stop
        //Salva mapa
        if (apertandoAlt && Input.GetKeyUp(KeyCode.S)) { //save game
            // Alt+S opens the save panel even when game input is blocked.
            ClicouSaveGame();
        }



        // Compares allocated memory in MB with system RAM. The bar's max is 40% of RAM while usage
        // stays below that and full RAM after. With 4096 MB, for example, the max is 1638.4, and
        // the color changes at 819.2 MB and 1228.8 MB.
        if (mostrarBarraMemoriaRAM) {
            float totalRAM = SystemInfo.systemMemorySize;
            float carregado = Profiler.GetTotalAllocatedMemoryLong() / MEMORY_DIVIDER;
            float garbCarreg = System.GC.GetTotalMemory(false) / MEMORY_DIVIDER;

            float bateuNoteto = totalRAM * 0.4f;

            float avisoMinRAM = totalRAM * 0.3f;
            float avisoCritRAM = totalRAM * 0.2f;

            if (carregado <= bateuNoteto) {
                sliderMemoriaRAM.maxValue = bateuNoteto;
            }
            else {
                sliderMemoriaRAM.maxValue = totalRAM;
            }

            if (carregado <= avisoCritRAM) {
                barraProgressoMemoriaRAM.color = corBarraBaixo;
            }
            else if (carregado <= avisoMinRAM) {
                barraProgressoMemoriaRAM.color = corBarraMedio;
            }
            else {
                barraProgressoMemoriaRAM.color = corBarraAlto;
            }

            sliderMemoriaRAM.value = carregado;
        }
    }

    /// <summary>
    /// Does nothing unless the locked view is enabled; otherwise it unlatches both camera buttons
    /// and clears their pressed flags.
    /// </summary>
    public void LiberaVisaoPresaAgora() {
        if (!usarVisaoPresa) return;
        botaoCamLeft.ehPraPrender = false; botaoCamDir.ehPraPrender = false; botaoCamLeft.tahApertando = false; botaoCamDir.tahApertando = false;
    }

    public void ClicouTelemetria() {
        scriptControlesBus.ClicouTelemetria();
    }

    /// <summary>
    /// Runs 5 seconds after a reset release, ending the forced centering.
    /// </summary>
    void ResetaVarCameraCentralizada() {
        MouseOrbitCSHARP.forcarCameraCentralizada = false;
    }

    /// <summary>
    /// Hides both engine buttons; a missing reference is ignored.
    /// </summary>
    public void DesativaBotoesLigaDesligaMotor() {
        try {
            botaoLigaMotor.SetActive(false);
            botaoDesligaMotor.SetActive(false);
        }
        catch { }
    }

    /// <summary>
    /// Highlights the engaged manual gear (-1 is R, 0 is N, 1 to 6 are the gears) by showing its
    /// active variant and hiding its normal button, with every other normal button shown. Any other
    /// value leaves the buttons as they are.
    /// </summary>
    void AtualizaBotoesCambioManual() {
        try {
            if (ehCambioManual) {
                switch (scriptControlesBus.busMarchaManual) {
                    case -1://ta no R
                        btManualR.SetActive(false);
                        btManualN.SetActive(true);

                        btManual1.SetActive(true);
                        btManual2.SetActive(true);
                        btManual3.SetActive(true);
                        btManual4.SetActive(true);
                        btManual5.SetActive(true);
                        btManual6.SetActive(true);
                        btManualRAtivo.SetActive(true);
                        btManualNAtivo.SetActive(false);
                        btManual1Ativo.SetActive(false);
                        btManual2Ativo.SetActive(false);
                        btManual3Ativo.SetActive(false);
                        btManual4Ativo.SetActive(false);
                        btManual5Ativo.SetActive(false);
                        btManual6Ativo.SetActive(false);
                        break;
                    case 0: //ta no N
                        btManualR.SetActive(true);
                        btManualN.SetActive(false);

                        btManual1.SetActive(true);
                        btManual2.SetActive(true);
                        btManual3.SetActive(true);
                        btManual4.SetActive(true);
                        btManual5.SetActive(true);
                        btManual6.SetActive(true);
                        btManualRAtivo.SetActive(false);
                        btManualNAtivo.SetActive(true);
                        btManual1Ativo.SetActive(false);
                        btManual2Ativo.SetActive(false);
                        btManual3Ativo.SetActive(false);
                        btManual4Ativo.SetActive(false);
                        btManual5Ativo.SetActive(false);
                        btManual6Ativo.SetActive(false);
                        break;

                    case 1: //ta na primeira
                        btManualR.SetActive(true);
                        btManualN.SetActive(true);

                        btManual1.SetActive(false);
                        btManual2.SetActive(true);
                        btManual3.SetActive(true);
                        btManual4.SetActive(true);
                        btManual5.SetActive(true);
                        btManual6.SetActive(true);
                        btManualRAtivo.SetActive(false);
                        btManualNAtivo.SetActive(false);
                        btManual1Ativo.SetActive(true);
                        btManual2Ativo.SetActive(false);
                        btManual3Ativo.SetActive(false);
                        btManual4Ativo.SetActive(false);
                        btManual5Ativo.SetActive(false);
                        btManual6Ativo.SetActive(false);
                        break;
                    case 2: //ta na segunda
                        btManualR.SetActive(true);
                        btManualN.SetActive(true);

                        btManual1.SetActive(true);
                        btManual2.SetActive(false);
                        btManual3.SetActive(true);
                        btManual4.SetActive(true);
                        btManual5.SetActive(true);
                        btManual6.SetActive(true);
                        btManualRAtivo.SetActive(false);
                        btManualNAtivo.SetActive(false);
                        btManual1Ativo.SetActive(false);
                        btManual2Ativo.SetActive(true);
                        btManual3Ativo.SetActive(false);
                        btManual4Ativo.SetActive(false);
                        btManual5Ativo.SetActive(false);
                        btManual6Ativo.SetActive(false);
                        break;

                    case 3:
                        btManualR.SetActive(true);
                        btManualN.SetActive(true);

                        btManual1.SetActive(true);
                        btManual2.SetActive(true);
                        btManual3.SetActive(false);
                        btManual4.SetActive(true);
                        btManual5.SetActive(true);
                        btManual6.SetActive(true);
                        btManualRAtivo.SetActive(false);
                        btManualNAtivo.SetActive(false);
                        btManual1Ativo.SetActive(false);
                        btManual2Ativo.SetActive(false);
                        btManual3Ativo.SetActive(true);
                        btManual4Ativo.SetActive(false);
                        btManual5Ativo.SetActive(false);
                        btManual6Ativo.SetActive(false);
                        break;
                    case 4:
                        btManualR.SetActive(true);
                        btManualN.SetActive(true);

                        btManual1.SetActive(true);
                        btManual2.SetActive(true);
                        btManual3.SetActive(true);
                        btManual4.SetActive(false);
                        btManual5.SetActive(true);
                        btManual6.SetActive(true);
                        btManualRAtivo.SetActive(false);
                        btManualNAtivo.SetActive(false);
                        btManual1Ativo.SetActive(false);
                        btManual2Ativo.SetActive(false);
                        btManual3Ativo.SetActive(false);
                        btManual4Ativo.SetActive(true);
                        btManual5Ativo.SetActive(false);
                        btManual6Ativo.SetActive(false);
                        break;
                    case 5:
                        btManualR.SetActive(true);
                        btManualN.SetActive(true);

                        btManual1.SetActive(true);
                        btManual2.SetActive(true);
                        btManual3.SetActive(true);
                        btManual4.SetActive(true);
                        btManual5.SetActive(false);
                        btManual6.SetActive(true);
                        btManualRAtivo.SetActive(false);
                        btManualNAtivo.SetActive(false);
                        btManual1Ativo.SetActive(false);
                        btManual2Ativo.SetActive(false);
                        btManual3Ativo.SetActive(false);
                        btManual4Ativo.SetActive(false);
                        btManual5Ativo.SetActive(true);
                        btManual6Ativo.SetActive(false);
                        break;
                    case 6:
                        btManualR.SetActive(true);
                        btManualN.SetActive(true);

                        btManual1.SetActive(true);
                        btManual2.SetActive(true);
                        btManual3.SetActive(true);
                        btManual4.SetActive(true);
                        btManual5.SetActive(true);
                        btManual6.SetActive(false);
                        btManualRAtivo.SetActive(false);
                        btManualNAtivo.SetActive(false);
                        btManual1Ativo.SetActive(false);
                        btManual2Ativo.SetActive(false);
                        btManual3Ativo.SetActive(false);
                        btManual4Ativo.SetActive(false);
                        btManual5Ativo.SetActive(false);
                        btManual6Ativo.SetActive(true);
                        break;
                }
            }

        }
        catch { }
    }





    /// <summary>
    /// A time scale of 0 freezes all time-scaled updates, and the pause groups swap visibility.
    /// </summary>
    void AtivaPausa(bool pausar) {
        if (pausar) {
            Time.timeScale = 0;
        }
        else {
            Time.timeScale = 1;
        }
        ativarAoPausar.SetActive(pausar);
        desativarAoPausar.SetActive(!pausar);
        desativarAoPausar2.SetActive(!pausar);
    }

    /// <summary>
    /// Closes the panels first. Then, by priority, it closes the controls dropdown, closes the
    /// console, or toggles pause and forces a garbage collection.
    /// </summary>
    void ClicouPausaDespausa() {
        TiraTodosPaineisDaTela();
        if (ehPraMostrarAjusteControles) {
            AtivaDesativaDropdownControles();
        }
        else if (CyveviaCanvasPC.consoleAtivo == true) {
            CyveviaCanvasPC.consoleAtivo = false;
        }
        else {
            taPausado = !taPausado;
            AtivaPausa(taPausado);
            System.GC.Collect();
        }
    }

    public void AClicouSitePBSU() {
        Application.OpenURL(ProtonConstantes.siteUrbano);
    }
    public void AClicouSitePBSR() {
        Application.OpenURL(ProtonConstantes.siteRodoviario);
    }
    public void AClicouYTPBSU() {
        Application.OpenURL(ProtonConstantes.youtubeUrbano);
    }
    public void AClicouYTPBSR() {
        Application.OpenURL(ProtonConstantes.youtubeRodoviario);
    }
    public void AClicouFacePBSU() {
        Application.OpenURL(ProtonConstantes.faceUrbano);
    }
    public void AClicouFacePBSR() {
        Application.OpenURL(ProtonConstantes.faceRodoviario);
    }

    /// <summary>
    /// Pointer down and up handlers for the throttle slider; the release lets Update decay it.
    /// </summary>
    public void SliderAceleraTocou() {
        podeResetarAceleradorDinamico = false;
    }

    public void SliderAceleraSoltou() {
        podeResetarAceleradorDinamico = true;
    }


    /// <summary>
    /// Same handlers for the brake slider.
    /// </summary>
    public void SliderFreiaTocou() {
        podeResetarFreioDinamico = false;
    }

    public void SliderFreiaSoltou() {
        podeResetarFreioDinamico = true;
    }
    #region Ajuste do banco do motorista
    /// <summary>
    /// Each seat button forwards its direction value to the bus.
    /// </summary>
    public void BtAjusteBancoGiroHorizontal(int sentido) {
        scriptControlesBus.SetBancoGiroHoriozntal(sentido);
    }
    public void BtAjusteBancoGiroVertical(int sentido) {
        scriptControlesBus.SetBancoGiroVertical(sentido);
    }
    public void BtAjusteBancoVaiProsLados(int sentido) {
        scriptControlesBus.SetBancoLados(sentido);
    }
    public void BtAjusteBancoFOV(int sentido) {
        scriptControlesBus.SetBancoAjusteFOV(sentido);
    }

    public void BtAjusteBancoFrenteTras(int sentido) {
        scriptControlesBus.SetBancoFrenteTras(sentido);
    }

    public void BtAjusteBancoCimaBaixo(int sentido) {
        scriptControlesBus.SetBancoCimaBaixo(sentido);
    }

    public void BtAjusteBancoSalvaPosicao() {
        scriptControlesBus.SalvaBancoPosicoes();
    }

    /// <summary>
    /// Closes the panel so the seat can be viewed; nothing is saved.
    /// </summary>
    public void BtAjusteBancoTestaPosicao() {
        grupoBotoesPosicaoBancoMotorista.SetActive(false);
    }

    public void BtAjusteBancoFechaTela() {
        grupoBotoesPosicaoBancoMotorista.SetActive(false);
    }

    public void BtAjusteBancoRecarregaUltimoSave() {
        scriptControlesBus.LoadBancoPosicoes();
    }

    public void BtAjusteBancoReset() {
        scriptControlesBus.ResetBancoPosicoes();
    }

    #endregion


    /// <summary>
    /// Both Enviro modes count as Enviro; only the real-light mode counts as having real lights.
    /// </summary>
    public static bool UsarEnviro() {
        return (tipoAmbiente == TipoDataHoraClima.EnviroComLuzReal || tipoAmbiente == TipoDataHoraClima.EnviroSemLuzReal);
    }
    public static bool TemLuzReal() {
        return (tipoAmbiente == TipoDataHoraClima.EnviroComLuzReal);
    }
    public static bool TemCeuEstatico() {
        return (tipoAmbiente == TipoDataHoraClima.SimplesStaticSkybox);
    }
    /// <summary>
    /// True while Alt, Shift or Ctrl is held, as sampled at the top of Update.
    /// </summary>
    public static bool apertandoTeclaModificadoraGeral() {
        return (apertandoAlt || apertandoShift || apertandoCtrl);
    }

    /// <summary>
    /// Finds the fake lamp closest to the camera, clamps the distance to 7..20 m and maps it to t =
    /// (d - 7) / 13. Ambient colors blend from dark at t 0 to clear at t 1, while the sun lamp goes
    /// from 0.8 down to 0.3 (1.3 to 0.6 with effects). For example, 13.5 m gives t 0.5 and an
    /// intensity of 0.55.
    /// </summary>
    public void AplicaCorNoiteDinamica() {
        try {
            float distSomada = 0.0f;
            Transform LampadaComMenorDistancia = null;
            try {
                // Ranking by squared distance gives the same nearest lamp as real distance. An
                // empty or null list leaves no lamp.
                GameObject tmpItemMaisProximo = tdsAsLuzesFakesPraVerAMaisPerto.OrderBy(t => (t.transform.position - transformCamera.position).sqrMagnitude).FirstOrDefault();
                if (tmpItemMaisProximo != null) {
                    LampadaComMenorDistancia = tmpItemMaisProximo.transform;
                }
            }
            catch {
                LampadaComMenorDistancia = null;
            }
            float distEntrePontosPraCalculoClampMtd;
            if (LampadaComMenorDistancia == null)
                distEntrePontosPraCalculoClampMtd = 10000.0f;
            else
                distEntrePontosPraCalculoClampMtd = Vector3.Distance(transformCamera.position, LampadaComMenorDistancia.position);

            float distMin = 7.0f;
            float distPraPegarMinimo = 20.0f;

            // With no lamp the distance is 10000, which clamps to 20, so t is 1.
            distEntrePontosPraCalculoClampMtd = Mathf.Clamp(distEntrePontosPraCalculoClampMtd, distMin, distPraPegarMinimo);
            distSomada = (distEntrePontosPraCalculoClampMtd - distMin) / (distPraPegarMinimo - distMin);

            RenderSettings.ambientSkyColor = Color.Lerp(corEscuraambientSkyColor, corClaraambientSkyColor, distSomada);
            RenderSettings.ambientGroundColor = Color.Lerp(corEscuraambientGroundColor, corClaraambientGroundColor, distSomada);
            RenderSettings.ambientEquatorColor = Color.Lerp(corEscuraambientEquatorColor, corClaraambientEquatorColor, distSomada);


            float floatmin = 0.3f;
            float floatmai = 0.8f;

            if (usarEfeitos == tiposEfeios.Sleek || usarEfeitos == tiposEfeios.PostProcessingV2 || usarEfeitos == tiposEfeios.Test) {
                floatmin = 0.6f;
                floatmai = 1.3f;
            }

            lampadaSol.intensity = Mathf.Lerp(floatmai, floatmin, distSomada);
        }
        catch { }
    }

    /// <summary>
    /// Sets lighting for the static sky. Enviro environments get flat ambient, and the sun lamp
    /// object is destroyed.
    /// </summary>
    public void DiaOuNoite() {
        if (tipoAmbiente != TipoDataHoraClima.SimplesStaticSkybox) {
            RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Flat;
            try {
                Destroy(lampadaSol.gameObject);
            }
            catch { }
            return; //Controlado pelo enviro
        }
        else {
            try {
                if (EhNoite) {
                    // Night uses the moon's color with no shadows, and the intensity and ambient
                    // follow the night mode. Dinamica leaves the values to AplicaCorNoiteDinamica,
                    // which Update then runs every frame.
                    lampadaSol.color = lampadaLua.color;
                    lampadaSol.shadows = LightShadows.None;
                    switch (modoNoiteSimples) {
                        case tiposmodoNoiteSimples.Clara:
                            usarNoiteSimplesDinamica = false;
                            if (usarEfeitos == tiposEfeios.Sleek || usarEfeitos == tiposEfeios.Test) {
                                lampadaSol.intensity = 1.0f;
                            }
                            else {
                                lampadaSol.intensity = 0.8f;
                            }
                            RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
                            RenderSettings.ambientSkyColor = corClaraambientSkyColor;
                            RenderSettings.ambientGroundColor = corClaraambientGroundColor;
                            RenderSettings.ambientEquatorColor = corClaraambientEquatorColor;
                            break;
                        case tiposmodoNoiteSimples.Escura:
                            usarNoiteSimplesDinamica = false;
                            if (usarEfeitos == tiposEfeios.Sleek || usarEfeitos == tiposEfeios.Test) {
                                lampadaSol.intensity = 0.6f;
                            }
                            else {
                                lampadaSol.intensity = 0.3f;
                            }
                            RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
                            RenderSettings.ambientSkyColor = corEscuraambientSkyColor;
                            RenderSettings.ambientGroundColor = corEscuraambientGroundColor;
                            RenderSettings.ambientEquatorColor = corEscuraambientEquatorColor;
                            break;
                        case tiposmodoNoiteSimples.Dinamica:
                            RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
                            usarNoiteSimplesDinamica = true; //continua no nivel !dia, mas vai ficar aplicando variacao!
                            AplicaCorNoiteDinamica();
                            break;
                    }




                    TrocaCeuAgoraNoite(indexCeuNoite);
                }
                else {
                    // Day restores the sun color saved in Start, applies shadows and loads the
                    // rain or day sky. Ambient follows the skybox when that is enabled, otherwise
                    // fixed trilight colors; rain also dims the sun to 0.5.
                    lampadaSol.color = corLampadaSol;
                    AplicaSombras();
                    if (TahChovendo) {
                        TrocaCeuAgoraChuva(indexCeuChuva);
                    }
                    else {
                        TrocaCeuAgoraDia(indexCeu);
                    }
                    if (usarCorAmbienteBaseadaNoCeu) {
                        RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Skybox;
                    }
                    else if (TahChovendo) {
                        lampadaSol.intensity = 0.5f;
                        RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
                        RenderSettings.ambientSkyColor = new Color(0.286926926f, 0.478654742f, 0.639705896f, 1f);
                        RenderSettings.ambientEquatorColor = new Color(0.3044088f, 0.2980104f, 0.3823529f);
                        RenderSettings.ambientGroundColor = new Color(0.267355084f, 0.287893683f, 0.3161765f);
                    }
                    else {
                        RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;

                        RenderSettings.ambientSkyColor = new Color(0.586505175f, 0.719318926f, 0.830882370f, 1f);
                        RenderSettings.ambientEquatorColor = new Color(0.845588207f, 0.770634353f, 0.702584326f);
                        RenderSettings.ambientGroundColor = new Color(0.375f, 0.375f, 0.375f, 1f);
                    }
                }
            }
            catch { }
        }
        // Refreshes the ambient lighting after any change.
        DynamicGI.UpdateEnvironment();
    }

    /// <summary>
    /// Clears the current skybox and unloads unused assets before loading the next one, so the old
    /// sky material can be freed. An exception falls back to sky 0. The day index is then saved.
    /// </summary>
    static void TrocaCeuAgoraDia(int idCeu) {
        if (TemCeuEstatico() == false) return; //Controlado pelo enviro
        try {
            RenderSettings.skybox = null;
            Resources.UnloadUnusedAssets();
            RenderSettings.skybox = Resources.Load("imgsSkyBoxDia/" + idCeu.ToString()) as Material;
        }
        catch {
            Resources.UnloadUnusedAssets();
            RenderSettings.skybox = Resources.Load("imgsSkyBoxDia/0") as Material;
        }
        CyveviaPrefs.SetInt("indexCeu", indexCeu);
        DynamicGI.UpdateEnvironment();
    }

    /// <summary>
    /// Same steps for the night skybox folder and index.
    /// </summary>
    static void TrocaCeuAgoraNoite(int idCeu) {
        if (TemCeuEstatico() == false) return; //Controlado pelo enviro
        try {
            RenderSettings.skybox = null;
            Resources.UnloadUnusedAssets();
            RenderSettings.skybox = Resources.Load("imgsSkyBoxNoite/" + idCeu.ToString()) as Material;
        }
        catch {
            Resources.UnloadUnusedAssets();
            RenderSettings.skybox = Resources.Load("imgsSkyBoxNoite/0") as Material;
        }
        CyveviaPrefs.SetInt("indexCeuNoite", indexCeuNoite);
        DynamicGI.UpdateEnvironment();
    }
    /// <summary>
    /// Same steps for the rain skybox folder and index.
    /// </summary>
    static void TrocaCeuAgoraChuva(int idCeu) {
        if (TemCeuEstatico() == false) return; //Controlado pelo enviro
        try {
            RenderSettings.skybox = null;
            Resources.UnloadUnusedAssets();
            RenderSettings.skybox = (Resources.Load("imgsSkyBoxDiaChuva/" + idCeu.ToString()) as Material);
        }
        catch {
            Resources.UnloadUnusedAssets();
            RenderSettings.skybox = Resources.Load("imgsSkyBoxDiaChuva/0") as Material;
        }
        CyveviaPrefs.SetInt("indexCeuChuva", indexCeuChuva);
        DynamicGI.UpdateEnvironment();
    }

    /// <summary>
    /// Advances the index for the current condition (night first, then rain, then day), wrapping
    /// past the max back to 0, and loads that sky.
    /// </summary>
    public static void ClicouTrocaCeu() {
        if (TemCeuEstatico() == false) return; //Controlado pelo enviro
        if (EhNoite) {
            indexCeuNoite++;
            if (indexCeuNoite > maxIndexCeuNoite)
                indexCeuNoite = 0;
            TrocaCeuAgoraNoite(indexCeuNoite);
        }
        else if (TahChovendo) {
            indexCeuChuva++;
            if (indexCeuChuva > maxIndexCeuChuva)
                indexCeuChuva = 0;
            TrocaCeuAgoraChuva(indexCeuChuva);
        }
        else {
            indexCeu++;
            if (indexCeu > maxIndexCeu)
                indexCeu = 0;
            TrocaCeuAgoraDia(indexCeu);
        }
    }

    void AtivaDesativaChuva() {
        objetoDaChuva.SetActive(!objetoDaChuva.activeInHierarchy);
    }

    void AtivaDesativaAO() {
    }


    void MostraSomenteAO()
    {
    }

    /// <summary>
    /// Reads the active Enviro preset name. Storm, Rain or Snow sets the rain flag; Light R gives
    /// rain type 1, Heavy R type 2 and Storm type 3, while other names leave the type unchanged.
    /// </summary>
    void VeSeTaChovendoEnviro() {
        try {
            if (UsarEnviro()) {
                TahChovendo = (EnviroSky.instance.Weather.currentActiveWeatherPreset.Name.Contains("Storm") ||
                        EnviroSky.instance.Weather.currentActiveWeatherPreset.Name.Contains("Rain") ||
                        EnviroSky.instance.Weather.currentActiveWeatherPreset.Name.Contains("Snow"));
                if (EnviroSky.instance.Weather.currentActiveWeatherPreset.Name.Contains("Light R")) {
                    TipoChuva = 1;
                }
                else if (EnviroSky.instance.Weather.currentActiveWeatherPreset.Name.Contains("Heavy R")) {
                    TipoChuva = 2;
                }
                else if (EnviroSky.instance.Weather.currentActiveWeatherPreset.Name.Contains("Storm")) {
                    TipoChuva = 3;
                }

                TahNevando = EnviroSky.instance.Weather.currentActiveWeatherPreset.Name.Contains("Snow");
            }
        }
        catch { }
        // Integer Random.Range excludes the max, so rain gives 20 or 21 C and snow 15 to 17 C;
        // otherwise the start temperature returns.
        if (TahChovendo)
            temperaturaExterna = UnityEngine.Random.Range(20, 22);
        else if (TahNevando)
            temperaturaExterna = UnityEngine.Random.Range(15, 18);
        else temperaturaExterna = temperaturaExternaStart;
    }

    /// <summary>
    /// Each call switches every RelogiosDeRua object between hours and minutes, taken from Enviro
    /// time or the system clock, and the temperature as a whole number followed by C.
    /// </summary>
    void AtualizaRelogiosDeRua() {
        if (animarRelogiosDeRua == false) return;
        try {
            alternarHoraETemperatura = !alternarHoraETemperatura;
            GameObject[] listaDeRelogioBonitos = GameObject.FindGameObjectsWithTag("RelogiosDeRua");
            TextCommand dFonte = null;

            if (alternarHoraETemperatura) {
                if (UsarEnviro()) {
                    dFonte = new TextCommand(EnviroSky.instance.GameTime.Hours + ":" + EnviroSky.instance.GameTime.Minutes);
                }
                else {
                    dFonte = new TextCommand(System.DateTime.Now.Hour + ":" + System.DateTime.Now.Minute);
                }
            }
            else {
                dFonte = new TextCommand((int)temperaturaExterna + " C");
            }
            foreach (GameObject c in listaDeRelogioBonitos) {
                c.GetComponent<Leguar.DotMatrix.DotMatrix>().GetController().AddCommand(dFonte);
            }
        }
        catch { }
    }


    /// <summary>
    /// A full garbage collection runs only when no tiled or non-tiled scene is loading.
    /// </summary>
    void RodaLimpeza() {
        if (GerenciaTiles.contadorCenasCarregando == 0 && contadorCenasCarregandoNaoTiled == 0) {
            System.GC.Collect();
        }
    }
    /// <summary>
    /// Unused assets are unloaded under the same no-loading condition.
    /// </summary>
    void RodaLimpeza2() {
        if (GerenciaTiles.contadorCenasCarregando == 0 && contadorCenasCarregandoNaoTiled == 0) {
            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// Hides or shows the main and PC canvases, each in its own try block so one missing canvas
    /// does not block the other.
    /// </summary>
    public static void MostraEscondeTodosCanvas(bool ehPraMostrar) {
        //mostra todos os canvas exceto os de anuncio. ps.: o faceads nao eh derivado do padrao de canvas do unity
        try {
            if (canvasStatic != null) canvasStatic.enabled = ehPraMostrar;
        }
        catch { }
        try {
            if (CyveviaCanvasPC.instance.canvas != null) CyveviaCanvasPC.instance.canvas.enabled = ehPraMostrar;
        }
        catch { }
    }

    /// <summary>
    /// 360 shots need supporter or extra-ads status. They briefly set the near clip to 0.1 and show
    /// the optimized bus parts, capture a 4096 jpg, then restore both; a failed capture is only
    /// logged. Normal shots save a png through ScreenCapture. The file name is the local time as
    /// yyyyMMdd-HHmmss.
    /// </summary>
    public static void CapturaScreenshot(bool eh360 = false) {
        if (eh360 && !ProtonConstantes.EhColaboradorOuModoFreeComMaisAds()) {
            if (Zebug.Zebugar) Zebug.Log("Screenshot de 360 são restritos!");
            return;
        }

        string tmpNomeCap = System.DateTime.Now.ToString("yyyyMMdd-HHmmss");
        try {
            if (eh360) {
                float tmpNearClip = Camera.main.nearClipPlane;
                Camera.main.nearClipPlane = 0.1f;
                Cyvevia.CYVEVIAControlesBus.instance.AjeitaVisibilidadePecasOtimizadas(true);
                try {
                    System.IO.File.WriteAllBytes(ProtonPaths.pastaScreenshots360 + tmpNomeCap + ".jpg", I360Render.Capture(4096, true, Camera.main, true));
                }
                catch {
                    if (Zebug.Zebugar) Zebug.LogError("Deu ruim na captura 360");
                }
                Camera.main.nearClipPlane = tmpNearClip;
                Cyvevia.CYVEVIAControlesBus.instance.AjeitaVisibilidadePecasOtimizadas(false);
            }
            else {
                ScreenCapture.CaptureScreenshot(ProtonPaths.pastaScreenshots + tmpNomeCap + ".png");
            }
        }
        catch { }
    }

    /// <summary>
    /// Low-end preset: no shadows, cars and pedestrians capped at 10 with their counters reset, AI
    /// cars cleared, a 200 m far clip, and the legacy image effects on this object turned off.
    /// </summary>
    public void PCMtoFraco() {
        QualitySettings.shadowDistance = 0;

        MEPAI_Traffic_System_Controller.MatarTodosCarros();

        MEPAI_Traffic_System_Controller.maxCars = 10;
        MEPAI_Traffic_System_Controller.currentCars = 0;
        MEPAI_Traffic_System_Controller.maxPeds = 10;
        MEPAI_Traffic_System_Controller.currentPeds = 0;

        MEPAI_Traffic_System_Controller.MatarTodosCarros();
        cameraAtual.farClipPlane = 200;
        GetComponent<UnityStandardAssets.ImageEffects.Bloom>().enabled = false;
        GetComponent<UnityStandardAssets.ImageEffects.ScreenSpaceAmbientOcclusion>().enabled = false;
        GetComponent<UnityStandardAssets.ImageEffects.Tonemapping>().enabled = false;
        GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = false;
    }

    /// <summary>
    /// Soft shadows when enabled, none otherwise.
    /// </summary>
    public void AplicaSombras() {
        try {
            if (usarSombras) {
                lampadaSol.shadows = LightShadows.Soft;
            }
            else {
                lampadaSol.shadows = LightShadows.None;
            }
        }
        catch { }
    }

    /// <summary>
    /// Toggles shadows and sets night shadows to match.
    /// </summary>
    public void AlteraQualidadeSombras()
    {
        usarSombras = !usarSombras;
        usarSombrasDeNoite = usarSombras;
        AplicaSombras();
    }

    /// <summary>
    /// Switches between build indices 0 and 1.
    /// </summary>
    public void AlternaLevel() {
        if (Application.loadedLevel == 0) {
            Application.LoadLevel(1);
        }
        else {
            Application.LoadLevel(0);
        }
    }

    public void SairDoJogo() {
        Application.Quit();
    }

    public void MostraStatus(string msgPraMostrar, float qtTempoPraMostrar = 10.0f) {

    }

    /// <summary>
    /// Moves the bloom threshold toward the day or night target by deltaTime times 0.05 each frame,
    /// closing about 5% of the gap per second.
    /// </summary>
    private void AtualizaAmplifyBloomValores() {
        try {
            if (EhNoite) {
                scriptAmplifyBloom.OverallThreshold = Mathf.Lerp(scriptAmplifyBloom.OverallThreshold, aBloomThresholdNoite, (Time.deltaTime * 0.05f));
            }
            else {
                scriptAmplifyBloom.OverallThreshold = Mathf.Lerp(scriptAmplifyBloom.OverallThreshold, aBloomThresholdDia, (Time.deltaTime * 0.05f));
            }
        }
        catch { }
    }

    /// <summary>
    /// Adds adaptive downsampling aiming at 25 fps with a 0.75 scale, after turning MSAA off on the
    /// camera.
    /// </summary>
    private void AtivaXFrameAccelerator() {
        if (usarXFrameAccelerator) {
            cameraAtual.allowMSAA = false;
            try {
                XFrameEffect.XFrameManager x = cameraAtual.gameObject.AddComponent<XFrameEffect.XFrameManager>();
                x.method = XFrameEffect.XFRAME_DOWNSAMPLING_METHOD.AdaptativeDownsampling;
                x.targetFPS = 25;
                x.downsampling = 0.75f;
                x.staticCameraDownsampling = 0.75f;
                x.manageShadows = false;
                x.reducePixelLights = false;
                x.antialias = 2;
            }
            catch { }
        }
    }

    /// <summary>
    /// Enables the volume only when effects are on, and sets the layer's antialiasing from
    /// tipoAntiAliasing. Values 1, 2 and 3 enable the layer with FXAA, SMAA or TAA; 0 sets none;
    /// any other value leaves the mode as it is.
    /// </summary>
    private void AplicaAntialiasingViaEfeito(bool ativarAntiAliasing, bool ativarEfeitosGraficos) {
        volumeEfeitosV2.enabled = ativarEfeitosGraficos;

        if (ativarAntiAliasing) {
            switch (tipoAntiAliasing) {
                case 0://none
                    scriptEfeitosV2.antialiasingMode = PostProcessLayer.Antialiasing.None;
                    break;
                case 1: //FXAA
                    scriptEfeitosV2.enabled = true;
                    scriptEfeitosV2.antialiasingMode = PostProcessLayer.Antialiasing.FastApproximateAntialiasing;
                    break;
                case 2://SMAA
                    scriptEfeitosV2.enabled = true;
                    scriptEfeitosV2.antialiasingMode = PostProcessLayer.Antialiasing.SubpixelMorphologicalAntialiasing;
                    break;
                case 3://TAA
                    scriptEfeitosV2.enabled = true;
                    scriptEfeitosV2.antialiasingMode = PostProcessLayer.Antialiasing.TemporalAntialiasing;
                    break;
            }
        }
        else {
            scriptEfeitosV2.antialiasingMode = PostProcessLayer.Antialiasing.None;
        }
    }

    /// <summary>
    /// Real lights force HDR on and MSAA off, so antialiasing comes from the post layer; otherwise
    /// HDR follows the effects choice and MSAA follows the antialiasing setting. Each effect choice
    /// then enables its own component and disables the rest. With no effects but real lights and
    /// antialiasing on, the post layer still runs for antialiasing only.
    /// </summary>
    void AplicaEfeitosCamera() {
        if (TemLuzReal()) {
            cameraAtual.allowHDR = true;
            cameraAtual.allowMSAA = false;
        }
        else {
            cameraAtual.allowHDR = TahUsandoEfeitos();
            cameraAtual.allowMSAA = usarAntialiasing;
        }
        RenderSettings.fog = usarFog;
        switch (usarEfeitos) {
            case tiposEfeios.Nenhum:
                //Sem efeitos, no antialiasing
                try {
                    scriptEfeitosV2.enabled = false;
                    volumeEfeitosV2.enabled = false;
                }
                catch { }
                try {
                    scriptSleek.enabled = false;
                }
                catch { }

                if (TemLuzReal() && usarAntialiasing) {
                    AplicaAntialiasingViaEfeito(true, false);
                }
                break;
            case tiposEfeios.PostProcessingV2:
                try {
                    scriptSleek.enabled = false;
                }
                catch { }
                scriptEfeitosV2.enabled = true;
                volumeEfeitosV2.enabled = true;
                volumeEfeitosV2.isGlobal = true;
                if (TemLuzReal()) {
                    AplicaAntialiasingViaEfeito(usarAntialiasing, true);
                }
                else {
                    AplicaAntialiasingViaEfeito(false, true);
                }
                break;
            case tiposEfeios.Sleek:
                try {
                    scriptEfeitosV2.enabled = false;
                    volumeEfeitosV2.enabled = false;
                }
                catch { }
                scriptSleek.enabled = true;
                if (TemLuzReal() && usarAntialiasing) {
                    AplicaAntialiasingViaEfeito(true, false);
                }
                break;

            case tiposEfeios.Test:
                try {
                    scriptEfeitosV2.enabled = false;
                    volumeEfeitosV2.enabled = false;
                }
                catch { }

                if (TemLuzReal() && usarAntialiasing) {
                    AplicaAntialiasingViaEfeito(true, false);
                }
                break;
        }
    }

    /// <summary>
    /// Destroys every active object tagged Nightlights; FindGameObjectsWithTag returns only active
    /// objects.
    /// </summary>
    public static void DestroiLampadasFakes() {
        GameObject[] tmplumpex = GameObject.FindGameObjectsWithTag(strNightlights);
        foreach (GameObject c in tmplumpex) {
            try {
                UnityEngine.Object.Destroy(c);
            }
            catch { }
        }
    }

    /// <summary>
    /// Same for active objects tagged RealNightlights.
    /// </summary>
    public static void DestroiLampadasReais() {
        GameObject[] tmplumpex = GameObject.FindGameObjectsWithTag(strNightlightsRealLights);
        foreach (GameObject c in tmplumpex) {
            try {
                UnityEngine.Object.Destroy(c);
            }
            catch { }
        }
    }

    public static void AtualizaLuzesDaRuaEmTempoReal(bool ehPraAtivar) {
    }

    /// <summary>
    /// Shows the large-texture icon when oversized textures were skipped. Players who have not
    /// opted into large textures get an explanation with the device limits; the others get a
    /// blinking icon.
    /// </summary>
    public void MostraAvisoTexturasGrandes() {
        bool tmpCarregarTexturasGrandes = CyveviaPrefs.GetBool("carregarTexturasGrandes", false);
        iconeTexGrande.SetActive(mostrarAvisoTexturaGrande);
        if (mostrarAvisoTexturaGrande) {
            if (!tmpCarregarTexturasGrandes) {
                if (ehEng) {
                    EasyMessageBox.Show("Sorry, some textures were not loaded: this platform does not support textures with dimensions larger than " + SystemInfo.maxTextureSize +
                        " on " + SystemInfo.deviceModel + " / " + SystemInfo.processorType + " / " + SystemInfo.graphicsDeviceName +
                        ".\n\nTo see a list of ignored large textures, check console at the bus selection screen.\n\nPlease resize mod pictures to a maximum dimension of 2048 pixels of width or height to avoid this problem on most mobile devices.");
                }
                else {
                    EasyMessageBox.Show("Desculpe, algumas texturas não foram carregadas: esta plataforma não suporta texturas com dimensões maiores que " + SystemInfo.maxTextureSize +
                        " no " + SystemInfo.deviceModel + " / " + SystemInfo.processorType + " / " + SystemInfo.graphicsDeviceName +
                        ".\n\nPara ver uma lista das texturas grandes ignoradas, marque o console na tela de seleção do ônibus.\n\nPor favor, redimensione as imagens do mod para no máximo 2048 pixels de largura ou altura para evitar isso na maioria dos celulares.");
                }
            }
            else {
                try {
                    piscaPiscaIcone.instance.ComecaPiscada();
                }
                catch { }
            }
        }
    }

    /// <summary>
    /// Keeps one set of street lights: fake ones are destroyed when Enviro real lights are on, real
    /// ones otherwise.
    /// </summary>
    public static void AtualizaLuzesDaRua() {
        try {
            if (TemLuzReal()) {

                DestroiLampadasFakes();
            }
            else {
                DestroiLampadasReais();
            }
        }
        catch { }

        // For the static-sky dynamic night, rebuilds the lamp list from every FlareLookAt object.
        if (usarNoiteSimplesDinamica && TemCeuEstatico()) {
            FlareLookAt[] todasAsLuzesFakesTmp = UnityEngine.Object.FindObjectsOfType<FlareLookAt>();
            tdsAsLuzesFakesPraVerAMaisPerto = null;

            List<GameObject> tmpLumpAdd = new List<GameObject>();
            foreach (FlareLookAt i in todasAsLuzesFakesTmp) {
                tmpLumpAdd.Add(i.gameObject);
            }
            tdsAsLuzesFakesPraVerAMaisPerto = tmpLumpAdd.ToArray();
            if (Zebug.Zebugar) Zebug.Log("Atualizou a lista de luzes da rua pro modo dinamico");
        }

        //Atualiza todas as luzes dos semáforos
        try {
            if (usarLuzesSemaforos()) {
                // FindObjectsOfTypeAll also returns inactive objects, so lamps inside disabled
                // traffic lights get a Light too. Objects that already have one are skipped, so
                // repeated calls add nothing.
                UnityEngine.Object[] tmpPossiveisLumpadasDeSemaforos = Resources.FindObjectsOfTypeAll(typeof(GameObject));
                foreach (GameObject c in tmpPossiveisLumpadasDeSemaforos) {
                    try {
                        if (c.name.Contains(strSVermelho)) {
                            if (c.GetComponent<Light>() == null) c.AddComponent<Light>().color = Color.red;
                        }
                        else if (c.name.Contains(strSVerde)) {
                            if (c.GetComponent<Light>() == null) c.AddComponent<Light>().color = Color.green;
                        }
                        else if (c.name.Contains(strSAmarelo)) {
                            if (c.GetComponent<Light>() == null) c.AddComponent<Light>().color = Color.yellow;
                        }
                    }
                    catch { }
                }
            }
        }
        catch { }
    }

    #endregion
}
