/*
 * Runs the cockpit, lights and sounds of a player-driven bus on top of one of two vehicle physics
 * back ends, chosen by scriptCarroTipo. Each Update copies speed, RPM, pedals and gear from the
 * EVP or Vehicle Physics components into the bus* fields. Those fields then drive the steering
 * wheel and gauge needles, the brake and reverse lamps, the blinker timing and the looped sounds.
 * Awake caches components, per-renderer materials and preference options. Start restores the saved
 * seat, caches gauge rotations, builds the AudioSources and sets the power state. Public Clicou*
 * methods toggle flags and refresh visuals at once by swapping materials between two legacy
 * shaders.
 */
using EVP;
using VehiclePhysics;
using UnityEngine;

public class CYVEVIAControlesBusLegacyShader : MonoBehaviour
{

    /// <summary>
    /// Selects which physics back end supplies input and telemetry. EVP5 reads
    /// EVP.VehicleController and VehicleAudioCyvevia, and VPPRO reads the VehicleBase data bus.
    /// Awake already branches on it, so it has to be set in the inspector before the object wakes.
    /// </summary>
    public enum tipoControleCarro { EVP5, VPPRO };
    /// <summary>
    /// When true, Awake leaves the Vehicle Physics gearbox and clutch as configured on the vehicle.
    /// AnimaPonteiros then rotates the steering wheel on one chosen axis instead of writing
    /// volanteRotacionadoEulerAngles.
    /// </summary>
    public bool ehMod;
    /// <summary>
    /// For VPPRO, chooses a manual rather than automatic gearbox in Awake. It also decides in
    /// ProcessaLuzesLentas whether reverse is read from the manual gear (-1) or from the automatic
    /// gear (2).
    /// </summary>
    public bool ehCambioManual;
    /// <summary>
    /// Velocities cached by SetRigidBodiesAsKinematic when a body is frozen, then added back as a
    /// velocity change when it is released; there is one pair per rigidbody (base, T1, T2). They
    /// start at zero, so releasing a body that was never frozen adds nothing.
    /// </summary>
    Vector3 m_velocity = Vector3.zero;
    Vector3 m_angularVelocity = Vector3.zero;
    Vector3 m_velocityT1 = Vector3.zero;
    Vector3 m_angularVelocityT1 = Vector3.zero;
    Vector3 m_velocityT2 = Vector3.zero;
    Vector3 m_angularVelocityT2 = Vector3.zero;
    public tipoControleCarro scriptCarroTipo;
    /// <summary>
    /// Last bus stop whose trigger, tagged CYVEVIABusStop, the bus entered. Nothing here clears it
    /// on exit, so it keeps the most recent stop.
    /// </summary>
    public CYVEVIABusStop pontoQueOBusaoTah;
    public GameObject refProbe;
    /// <summary>
    /// Main body rigidbody. Its velocity gives speedAbsoluta for EVP5, its mass at Awake becomes
    /// massaPadraoDoBusao, and AlteraMassaBusao adds passenger weight to it.
    /// </summary>
    public Rigidbody corpoRigido;
    public Rigidbody corpoRigidoT1;
    public Rigidbody corpoRigidoT2;
    /// <summary>
    /// Articulation joint; Awake fills it from a ConfigurableJoint on this same object when it is
    /// left empty in the inspector.
    /// </summary>
    public ConfigurableJoint jointArticulado1;
    public CyveviaMobileControls scriptMobileControls;
    /// <summary>
    /// Mass read from corpoRigido in Awake. AlteraMassaBusao restores it once the passenger count
    /// drops to zero or below; it stays 0 if the rigidbody was missing at Awake.
    /// </summary>
    float massaPadraoDoBusao;
    /// <summary>
    /// Recomputed in FixedUpdate from speedAbsoluta and copied into podeMoverOrigin, so both read
    /// true only while the bus is stationary (EVP5 tolerates 0.01 m/s).
    /// </summary>
    public bool tahParado = true;
    public float contadorTahParado;
    public bool podeMoverOrigin;
    public bool proximoPontoEhEsquerda;
    public bool usarEspelhoEsq;
    public bool usarEspelhoDir;
    public bool usarEspelhoMeio;
    public bool temAnjoDaGuarda;
    /// <summary>
    /// onibusLigado is the electrical power flag. While it is false, ProcessaMaterialIluminado
    /// forces every material to its unlit state and most Clicou* handlers refuse to switch things
    /// on. motorLigado follows it for EVP5 but is read from vehicle data each Update for VPPRO.
    /// motorTavaLigado holds the previous frame's value for edge detection.
    /// </summary>
    public bool onibusLigado;
    public bool motorLigado;
    public bool motorTavaLigado;
    public bool farolAltoAceso;
    public bool farolBaixoAceso;
    public bool setaDireitaAtivada;
    public bool setaEsquerdaAtivada;
    public bool luzDeReAtivada;
    public bool luzDeFreioAtivada;
    /// <summary>
    /// Set on every slow light pass. It is true while brake input, handbrake input or the handbrake
    /// flag is active, and it drives both brake lamp materials of every copy.
    /// </summary>
    public bool luzDeFreioMaisForteAtivada;
    public bool piscaAlertaAtivado;
    /// <summary>
    /// One-shot flags set when the hazard lights or a blinker are switched off. The next
    /// ProcessaLuzesRapidas pass consumes them: it turns every blinker lamp and panel light off
    /// once, then clears the flag.
    /// </summary>
    public bool acabouDeDesativarPiscaAlerta;
    public bool acabouDeDesativarAsSetas;
    public bool limpadoresAtivados;
    public bool arCondiconadoAtivado;
    public bool janelasAbertas;
    public bool janelaMotoristaAberta;
    public bool luzInterna1Ativada;
    public bool luzInterna2Ativada;
    public bool luzInterna3Ativada;
    public bool freioDeMaoAtivado;
    /// <summary>
    /// speedAbsoluta is the speed magnitude in metres per second: the EVP rigidbody velocity, or
    /// the Vehicle Physics speed channel divided by 1000. speedkmh is that value times 3.6, so 10
    /// m/s gives 36 km/h.
    /// </summary>
    public float speedAbsoluta;
    public float speedkmh;
    public int qtdePortasDireitas = 3;
    public int qtdePortasEsquerdas = 3;
    /// <summary>
    /// Reference top speed for body noise. ProcessaSom scales the first rattle volume by speedkmh /
    /// speedkmhMax, clamped to 0..1 and halved, so at 60 km/h with the default 120 it is 0.25.
    /// </summary>
    public float speedkmhMax = 120;
    readonly string strSD_EmissionColor = "_EmissionColor";
    readonly string strSD_EmissionMap = "_EmissionMap";
    readonly string strSD_EmissionScaleUI = "_EmissionScaleUI";
    private Quaternion relativeRotation;
    private Quaternion rotLocal;
    /// <summary>
    /// Driver camera anchor, moved and rotated by the SetBanco* seat methods. Its parent may carry
    /// a HingeJoint and Rigidbody, which Awake destroys when the cabecaMove preference is 0.
    /// </summary>
    public Transform posicaoCamF1;
    /// <summary>
    /// Seat offsets mirrored into posicaoCamF1 and saved per GameObject name by SalvaBancoPosicoes.
    /// The two rotation fields hold quaternion components read back from localRotation, not Euler
    /// angles.
    /// </summary>
    private float posicaoMotoristaPosX = 0;
    private float posicaoMotoristaPosY = 0;
    private float posicaoMotoristaPosZ = 0;
    private float posicaoMotoristaRotX = 0;
    private float posicaoMotoristaRotY = 0;    
    public Transform transformVolante;
    public Transform transformPntVelocidade;
    public Transform transformPntRPM;
    Transform transformVolanteF1;
    Transform transformPntVelocidadeF1;
    Transform transformPntRPMF1;
    /// <summary>
    /// Steering wheel Euler angles for the non-mod path. x and y keep their inspector values
    /// (default -60 on x), while AnimaPonteiros overwrites z every frame with steer times 720
    /// degrees.
    /// </summary>
    public Vector3 volanteRotacionadoEulerAngles = new Vector3(-60f, 0, 0);
    /// <summary>
    /// Axis choice for the steering wheel, used only when ehMod is true. AnimaPonteiros tests Y
    /// first, then Z, then X, so when several are set only the first in that order is used.
    /// </summary>
    public bool rotateSteeringWheelOnX = false;
    public bool rotateSteeringWheelOnY = false;
    public bool rotateSteeringWheelOnZ = true;
    private float rpmFactor;
    private float speedFactor;
    /// <summary>
    /// Blinker bookkeeping. setaFoiProLado records the side last switched on (1 right, -1 left, 0
    /// after a full reset), and contadorResetSetas is zeroed alongside it. ClicouSeta* and
    /// DesligaTodasAsSetas write both.
    /// </summary>
    public bool temQueResetarSetasPqDoVolante;
    public float valorInputVolanteAnterior;
    public float valorInputVolanteAtual;
    public float setaFoiProLado;
    public float contadorResetSetas;
    /// <summary>
    /// Viewport positions of the three mirror cameras, recomputed in ProcessaCameraInterna to
    /// decide whether each mirror is currently on screen.
    /// </summary>
    Vector3 posicaoEspelhoEsqViewport;
    Vector3 posicaoEspelhoDirViewport;
    Vector3 posicaoEspelhoMeioViewport;
    /// <summary>
    /// Wiper target angles and timing for ProcessaLimpadores. The left outer arm eases toward
    /// grausGirarBracoExtEsq while tiktakLimpador is true and back to the rotacao*padrao pose while
    /// it is false. The phase flips each time the counter crosses tempoLimpador or zero.
    /// </summary>
    float grausGirarBracoExtEsq = -80;
    float grausGirarBracoIntEsq = -80;
    float grausGirarLimpadorEsq = -80;
    float grausGirarBracoExtDir = -30;
    float grausGirarBracoIntDir = -30;
    float grausGirarLimpadorDir = -30;
    float rotacaoXpadrao = -90;
    float rotacaoYpadrao;
    float rotacaoZpadrao;
    float contadorTmepoLimpador;
    float tempoLimpador = 0.8f;
    bool tiktakLimpador;
    Quaternion targetRotLimpadorEsquerdo;
    Quaternion targetRotBracoLimpadorEsquerdoExt;
    Quaternion targetRotBracoLimpadorEsquerdoInt;
    public bool animarLimpadorEsquerdo = true;
    Quaternion targetRotLimpadorDireito;
    Quaternion targetRotBracoLimpadorDireitoExt;
    Quaternion targetRotBracoLimpadorDireitoInt;
    public bool animarLimpadorDireito = true;
    /// <summary>
    /// Latch that lets TocaCampainha ring only once until something sets it back to false.
    /// </summary>
    public bool jaTocouCampainha;
    /// <summary>
    /// Door controller on the same GameObject, found in Awake. It is queried for an open exit door
    /// when the bell is requested and for any open door on every slow light pass.
    /// </summary>
    CYVEVIACtrlPortasPeds scritptPortas;
    /// <summary>
    /// Camera.main captured in Awake. It is used for the mirror visibility tests and as the
    /// settings template for the second-display camera.
    /// </summary>
    Camera cameraAtual;
    /// <summary>
    /// Passenger count. Zero or less resets the body mass in AlteraMassaBusao, and seven or more
    /// turns on the passenger chatter loop, whose volume grows with the count.
    /// </summary>
    public int qtdePassageirosNoBusao;

    /// <summary>
    /// Exhaust particle system. Awake destroys it unless the particulasJogador preference is 1;
    /// otherwise ProcessaAnimacoesLentas sets its emission rate from the throttle.
    /// </summary>
    [Header("ESCAPAMENTO")]
    public ParticleSystem fumacaEscapamento;

    [Header("CAMERAS/ESPELHOS")]
    public GameObject camEspEsq;
    public GameObject camEspDir;
    public GameObject camEspMeio;

    /// <summary>
    /// Trigger objects toggled by ProcessaLuzesRapidas. Only the one on the side of the active
    /// blinker is enabled, and both are disabled once the blinkers have settled off.
    /// </summary>
    [Header("TRIGGERS EXTRAS")]
    public GameObject trgSetaEsquerda;
    public GameObject trgSetaDireita;

    /// <summary>
    /// Real light GameObjects switched with SetActive, separate from the emissive materials. Each
    /// has a base, F1 and T1 copy, and a missing one is skipped by the surrounding try/catch.
    /// </summary>
    [Header("VAGAO 1: OBJ PRA ATIVAR")]
    public GameObject objluzFarolAlto;
    public GameObject objluzFarolBaixo;
    public GameObject objluzSetaDireita;
    public GameObject objluzSetaEsquerda;
    public GameObject objluzRe;
    public GameObject objluzFreio;
    public GameObject objluzParadaSolicitada;

    [Header("VAGAO 1 F1: OBJ PRA ATIVAR")]
    public GameObject objluzFarolAltoF1;
    public GameObject objluzFarolBaixoF1;
    public GameObject objluzSetaDireitaF1;
    public GameObject objluzSetaEsquerdaF1;
    public GameObject objluzReF1;
    public GameObject objluzFreioF1;
    public GameObject objluzParadaSolicitadaF1;

    [Header("VAGAO 2: OBJ PRA ATIVAR")]
    public GameObject objluzFarolAltoT1;
    public GameObject objluzFarolBaixoT1;
    public GameObject objluzSetaDireitaT1;
    public GameObject objluzSetaEsquerdaT1;
    public GameObject objluzReT1;
    public GameObject objluzFreioT1;
    public GameObject objluzParadaSolicitadaT1;

    /// <summary>
    /// Renderers whose materials switch between lit and unlit. ConfiguraBusaoTemp and
    /// ConfiguraPecasComNomesNovos can overwrite these inspector references by name, and
    /// AtualizaVariaveisDosObjetos caches their materials.
    /// </summary>
    [Header("VAGAO 1: TEXTURAS PRA MUDAR")]
    public GameObject texLanternasAcesas;
    public GameObject texObjetosAcesosBusaoLigado;
    public GameObject texObjLuzFarolAlto;
    public GameObject texObjLuzFarolBaixo;
    public GameObject texObjSetasE;
    public GameObject texObjSetasD;
    public GameObject texObjSetasRe;
    public GameObject texObjSetasFreio;
    public GameObject texObjSetasFreio2;

    /// <summary>
    /// Single interior light used instead of the three numbered ones when
    /// CyveviaMobileControls.usarLuzLeveNoBusao() is true; only interior light 1 switches it.
    /// </summary>
    public GameObject objLuzInternaUnicaMobile;
    public GameObject objluzInterna1;
    public GameObject objluzInterna2;
    public GameObject objluzInterna3;
    public GameObject texObjLuzInterna1;
    public GameObject texObjLuzInterna2;
    public GameObject texObjLuzInterna3;
    public GameObject texObjParadaSolicitada;

    [Header("VAGAO 1 F1: TEXTURAS PRA MUDAR")]
    public GameObject texLanternasAcesasF1;
    public GameObject texObjetosAcesosBusaoLigadoF1;
    public GameObject texObjLuzFarolAltoF1;
    public GameObject texObjLuzFarolBaixoF1;
    public GameObject texObjSetasEF1;
    public GameObject texObjSetasDF1;
    public GameObject texObjSetasReF1;
    public GameObject texObjSetasFreioF1;
    public GameObject texObjSetasFreio2F1;

    public GameObject objLuzInternaUnicaMobileF1;
    public GameObject objluzInterna1F1;
    public GameObject objluzInterna2F1;
    public GameObject objluzInterna3F1;
    public GameObject texObjLuzInterna1F1;
    public GameObject texObjLuzInterna2F1;
    public GameObject texObjLuzInterna3F1;
    public GameObject texObjParadaSolicitadaF1;

    [Header("VAGAO 2: TEXTURAS PRA MUDAR")]
    public GameObject texLanternasAcesasT1;
    public GameObject texObjetosAcesosBusaoLigadoT1;
    public GameObject texObjLuzFarolAltoT1;
    public GameObject texObjLuzFarolBaixoT1;
    public GameObject texObjSetasET1;
    public GameObject texObjSetasDT1;
    public GameObject texObjSetasReT1;
    public GameObject texObjSetasFreioT1;
    public GameObject texObjSetasFreio2T1;

    public GameObject objLuzInternaUnicaMobileT1;
    public GameObject objluzInterna1T1;
    public GameObject objluzInterna2T1;
    public GameObject objluzInterna3T1;
    public GameObject texObjLuzInterna1T1;
    public GameObject texObjLuzInterna2T1;
    public GameObject texObjLuzInterna3T1;
    public GameObject texObjParadaSolicitadaT1;



    /// <summary>
    /// Gauge needles. The live needles are rotated by AnimaPonteiros, while the Meio and Max
    /// objects only supply the middle and full-scale rotations, which Start reads once.
    /// </summary>
    [Header("PONTEIROS DO PAINEL")]
    public GameObject pntVelocidade;
    public GameObject pntVelocidadeMeio;
    public GameObject pntVelocidadeMax;

    public GameObject pntRPM;
    public GameObject pntRPMMeio;
    public GameObject pntRPMMax;
    public GameObject pntNaoAnimados;

    [Header("PONTEIROS DO PAINEL F1")]
    public GameObject pntVelocidadeF1;

    public GameObject pntRPMF1;
    public GameObject pntNaoAnimadosF1;

    /// <summary>
    /// Textures chosen by ProcessaMaterialIluminado. Each tiposTexturasAcesas family has one lit
    /// and one unlit texture, written to _MainTex together with the matching shader.
    /// </summary>
    [Header("TEXTURAS ACESAS DO ONIBUS EM GERAL")]
    public Texture imgParadaSolicitadaAcesa;
    public Texture imgPainelAceso;
    public Texture imgPonteirosAcesos;
    public Texture imgInteriorAceso;
    public Texture texLampadasAcesa;
    public Texture texLanternasExtAcesas;

    [Header("TEXTURAS APAGADAS DO ONIBUS EM GERAL")]
    public Texture imgParadaSolicitadaApagada;
    public Texture imgPainelApagado;
    public Texture imgPonteirosApagados;
    public Texture imgInteriorApagado;
    public Texture texLampadasApagadas;
    public Texture texLanternasExtApagadas;

    /// <summary>
    /// Air-conditioning step cycled 0, 1, 2 by ClicouArCondicionado. At 0 both loops are off, at 1
    /// ProcessaSom plays the first loop, and at 2 it plays the second.
    /// </summary>
    public int estadoArCondicionado;

    /// <summary>
    /// Panel indicator renderers; ConfiguraPecasComNomesNovos can replace the base set by matching
    /// codes in child names.
    /// </summary>
    [Header("PECAS COM LUZES DO PAINEL")]
    public GameObject texPainelAceso;
    public GameObject texPaiSetas;
    public GameObject texPaiSetasD;
    public GameObject texPaiSetasE;
    public GameObject texPaiBateria;
    public GameObject texPaiFreioMaoLuz;
    public GameObject texPaiFarolBaixo;
    public GameObject texPaiFarolAlto;
    public GameObject texPaiParadaSolicitada;

    [Header("PECAS COM LUZES DO PAINEL F1")]
    public GameObject texPainelAcesoF1;
    public GameObject texPaiSetasF1;
    public GameObject texPaiSetasDF1;
    public GameObject texPaiSetasEF1;
    public GameObject texPaiBateriaF1;
    public GameObject texPaiFreioMaoLuzF1;
    public GameObject texPaiFarolBaixoF1;
    public GameObject texPaiFarolAltoF1;
    public GameObject texPaiParadaSolicitadaF1;

    /// <summary>
    /// Wiper parts; ProcessaLimpadores moves only bracoLimpadorExternoEsq.
    /// </summary>
    [Header("LIMPADOR ESQUERDO")]
    public GameObject limpadorEsquerdo;
    public GameObject bracoLimpadorExternoEsq;
    public GameObject bracoLimpadorInternoEsq;

    [Header("LIMPADOR DIREITO")]
    public GameObject limpadorDireito;
    public GameObject bracoLimpadorExternoDir;
    public GameObject bracoLimpadorInternoDir;

    /// <summary>
    /// Cockpit part references. pecaVolante's transform becomes transformVolante in
    /// AtualizaVariaveisDosObjetos, and posCatraca sets where the turnstile and validator sounds
    /// are placed.
    /// </summary>
    [Header("COISAS DO PAINEL")]
    public GameObject pecaVolante;
    public GameObject btpFreioDeMao;
    public GameObject btPiscaAlerta;
    public GameObject btpPorta1Dir;
    public GameObject btpPorta2Dir;
    public GameObject btpPorta3Dir;
    public GameObject btpPorta4Dir;
    public GameObject btpPorta1Esq;
    public GameObject btpPorta2Esq;
    public GameObject btpPorta3Esq;
    public GameObject btpPorta4Esq;
    public GameObject btpLimpadores;
    public GameObject btpLuzInterna1;
    public GameObject btpLuzInterna2;
    public GameObject btpLuzInterna3;
    public GameObject btpLuzInterna4;
    public GameObject btN;
    public GameObject btD;
    public GameObject btR;
    public Transform posCatraca;

    /// <summary>
    /// DestroiTudoF1 sets these to null when the second-display camera is requested; the objects
    /// themselves stay in the scene.
    /// </summary>
    [Header("COISAS DO PAINEL F1")]
    public GameObject pecaVolanteF1;
    public GameObject btpFreioDeMaoF1;
    public GameObject btPiscaAlertaF1;
    public GameObject btpPorta1DirF1;
    public GameObject btpPorta2DirF1;
    public GameObject btpPorta3DirF1;
    public GameObject btpPorta4DirF1;
    public GameObject btpPorta1EsqF1;
    public GameObject btpPorta2EsqF1;
    public GameObject btpPorta3EsqF1;
    public GameObject btpPorta4EsqF1;
    public GameObject btpLimpadoresF1;
    public GameObject btpLuzInterna1F1;
    public GameObject btpLuzInterna2F1;
    public GameObject btpLuzInterna3F1;
    public GameObject btpLuzInterna4F1;
    public GameObject btNF1;
    public GameObject btDF1;
    public GameObject btRF1;


    /// <summary>
    /// AudioSources built at Start by CriaOsAudioSources, one child GameObject per clip. A source
    /// left null, because its clip is missing or disabled by preference, is skipped by TocaSom,
    /// StopAudio and ProcessContinuousAudio.
    /// </summary>
    [Header("SONS DO ONIBUS")]
    AudioSource ASsomLigandoEletrica;
    AudioSource ASsomDesligandoEletrica;
    AudioSource ASsomLigandoMotor;
    AudioSource ASsomDesligandoMotor;
    AudioSource ASsomMotorIdle;
    AudioSource ASsomDeRe;
    AudioSource ASsomPortaAberta;
    AudioSource ASsomLigaBotaoGenerico;
    AudioSource ASsomDesligaBotaoGenerico;
    AudioSource ASsomLigaBotaoDeMarcha;
    AudioSource ASsomFreioDeMaoLigando;
    AudioSource ASsomFreioDeMaoDesLigando;
    AudioSource ASsomBeepGenerico;
    AudioSource ASsomBuzina;
    AudioSource ASsomCatraca;
    AudioSource ASsomValidador;
    AudioSource ASsomBotoesFaroisESetas;
    AudioSource ASsomDasSetas;
    AudioSource ASsomPorta1Abre;
    AudioSource ASsomPorta2Abre;
    AudioSource ASsomPorta3Abre;
    AudioSource ASsomPorta1Fecha;
    AudioSource ASsomPorta2Fecha;
    AudioSource ASsomPorta3Fecha;
    AudioSource ASsomCampainha;
    AudioSource ASsomFreioPisada;
    AudioSource ASsomFreioRaspando;
    AudioSource ASsomBarulhosCarroceria1;
    AudioSource ASsomBarulhosCarroceria2;
    AudioSource ASsomPassageirosConversando;
    AudioSource ASsomArCondicionado;
    AudioSource ASsomArCondicionado1;
    AudioSource ASsomArCondicionado2;

    /// <summary>
    /// Clips assigned in the inspector. CriaOsAudioSources nulls some of them when the related
    /// preference is off. ProcessaSom tests the clip fields, not the sources, to switch its brake
    /// scrape, body rattle and chatter sections on or off.
    /// </summary>
    [Header("SONS DO ONIBUS")]
    public AudioClip somLigandoEletrica;
    public AudioClip somDesligandoEletrica;
    public AudioClip somLigandoMotor;
    public AudioClip somDesligandoMotor;
    public AudioClip somMotorIdle;
    public AudioClip somDeRe;
    public AudioClip somPortaAberta;
    public AudioClip somLigaBotaoGenerico;
    public AudioClip somDesligaBotaoGenerico;
    public AudioClip somLigaBotaoDeMarcha;
    public AudioClip somFreioDeMaoLigando;
    public AudioClip somFreioDeMaoDesLigando;
    public AudioClip somBeepGenerico;
    public AudioClip somBuzina;
    public AudioClip[] somCatraca;
    public AudioClip somValidador;
    public AudioClip somBotoesFaroisESetas;
    public AudioClip somDasSetas;
    public AudioClip somPorta1Abre;
    public AudioClip somPorta2Abre;
    public AudioClip somPorta3Abre;
    public AudioClip somPorta1Fecha;
    public AudioClip somPorta2Fecha;
    public AudioClip somPorta3Fecha;
    public AudioClip somCampainha;
    public AudioClip somFreioPisada;
    public AudioClip somFreioRaspando;
    public AudioClip somBarulhosCarroceria1;
    /// <summary>
    /// Body noise state. contadorBarulheiraBump is a countdown set by TocaBarulheiraBump; while it
    /// is positive, the second rattle volume follows speed and the remaining time. The Volume and
    /// Continuo fields hold the last values computed.
    /// </summary>
    public float somBarulhosCarroceria1Volume;
    public AudioClip somBarulhosCarroceria2;
    public float somBarulhosCarroceria2Volume;
    public float somBarulhosCarroceria2Continuo;
    public float contadorBarulheiraBump;
    public AudioClip somPassageirosConversando;
    public float somPassageirosConversandoVolume;
    public AudioClip somArCondicionado;
    /// <summary>
    /// The temSomArCondicionado flags are raised while the audio sources are built, and
    /// ClicouArCondicionado does nothing unless both are true. The ehPraTocar flags say which loop
    /// ProcessaSom keeps playing.
    /// </summary>
    public bool temSomArCondicionado1;
    public bool temSomArCondicionado2;
    public bool ehPraTocarArCondicionado1;
    public bool ehPraTocarArCondicionado2;
    public AudioClip somArCondicionado1;
    public AudioClip somArCondicionado2;

    /// <summary>
    /// usarCamera2 requests a camera on a second display. temCamera2 becomes true only when one was
    /// actually created, which requires more than one display.
    /// </summary>
    public bool usarCamera2;
    public bool temCamera2;
    public Camera camera2;
    public GameObject camera2obj;

    [Header("ETC")]
    float contadorTimer;
    bool luzPiscando;

    /// <summary>
    /// Automatic gear for EVP5: 0 is set by ClicouMarchaN, 1 by ClicouMarchaD and 2 by
    /// ClicouMarchaR. A value of 2 turns on the reverse lamps and the reverse sound.
    /// </summary>
    public int NDR;

    /// <summary>
    /// Shaders looked up by name in Awake. A material counts as lit when it uses shaderLegacyAceso
    /// and as unlit when it uses shaderLegacyNormal.
    /// </summary>
    Shader shaderLegacyNormal;
    Shader shaderLegacyAceso;

    /// <summary>
    /// Passenger voice controller, looked up in Start. When one exists, Update computes the
    /// driving-behaviour flags (too slow, too fast, harsh braking).
    /// </summary>
    public bool temScriptVoz;
    public VozesPassageiros scriptVoz;

    /// <summary>
    /// Back-end components cached in Awake. Only the set matching scriptCarroTipo is looked up, so
    /// the other set stays null.
    /// </summary>
    EVP.VehicleController scriptDirigivel;
    EVP.VehicleAudioCyvevia scriptAudio;
    EVP.VehicleStandardInputCyvevia scriptInput;
    VPVehicleController scriptDirigivelVP;
    VPAudio scriptAudioVP;
    VPStandardInputCyvevia scriptInputVP;
    VehicleBase vpBase;
    /// <summary>
    /// Needle rotations sampled once in Start: the start, middle and maximum rotation for each
    /// gauge. The F1 needles are driven with these same rotations.
    /// </summary>
    Quaternion rotLocalPntVelocidadeStart;
    Quaternion rotLocalPntVelocidadeMaximo;
    Quaternion rotLocalPntVelocidadeMid;
    Quaternion rotLocalPntRPMStart;
    Quaternion rotLocalPntRPMMaximo;
    Quaternion rotLocalPntRPMMid;

    /// <summary>
    /// Copy of the particulasJogador preference. When it is false, Awake destroys the exhaust
    /// object and ProcessaAnimacoesLentas leaves the exhaust alone.
    /// </summary>
    bool usarParticulas;

    /// <summary>
    /// Material instances filled by AtualizaVariaveisDosObjetos. Renderer.material gives each
    /// renderer its own copy, so a shader swap on one of these changes only that part.
    /// ProcessaMaterialIluminado ignores a null entry.
    /// </summary>
    public Material MAtexLanternasAcesas;
    public Material MAtexObjetosAcesosBusaoLigado;
    public Material MAtexObjLuzFarolAlto;
    public Material MAtexObjLuzFarolBaixo;
    public Material MAtexObjSetasE;
    public Material MAtexObjSetasD;
    public Material MAtexObjSetasRe;
    public Material MAtexObjSetasFreio;
    public Material MAtexObjSetasFreio2;
    public Material MAtexObjLuzInterna1;
    public Material MAtexObjLuzInterna2;
    public Material MAtexObjLuzInterna3;
    public Material MAtexObjParadaSolicitada;
    public Material MAtexLanternasAcesasT1;
    public Material MAtexObjetosAcesosBusaoLigadoT1;
    public Material MAtexObjLuzFarolAltoT1;
    public Material MAtexObjLuzFarolBaixoT1;
    public Material MAtexObjSetasET1;
    public Material MAtexObjSetasDT1;
    public Material MAtexObjSetasReT1;
    public Material MAtexObjSetasFreioT1;
    public Material MAtexObjSetasFreio2T1;
    public Material MAtexObjLuzInterna1T1;
    public Material MAtexObjLuzInterna2T1;
    public Material MAtexObjLuzInterna3T1;
    public Material MAtexObjParadaSolicitadaT1;
    public Material MApntVelocidade;
    public Material MApntRPM;
    public Material MApntNaoAnimados;
    public Material MAtexPainelAceso;
    public Material MAtexPaiSetas;
    public Material MAtexPaiSetasD;
    public Material MAtexPaiSetasE;
    public Material MAtexPaiBateria;
    public Material MAtexPaiFreioMaoLuz;
    public Material MAtexPaiFarolBaixo;
    public Material MAtexPaiFarolAlto;
    public Material MAtexPaiParadaSolicitada;

    /// <summary>
    /// Private F1 counterparts, filled the same way in AtualizaVariaveisDosObjetos from the F1
    /// renderers.
    /// </summary>
    Material MAtexLanternasAcesasF1;
    Material MAtexObjetosAcesosBusaoLigadoF1;
    Material MAtexObjLuzFarolAltoF1;
    Material MAtexObjLuzFarolBaixoF1;
    Material MAtexObjSetasEF1;
    Material MAtexObjSetasDF1;
    Material MAtexObjSetasReF1;
    Material MAtexObjSetasFreioF1;
    Material MAtexObjSetasFreio2F1;
    Material MAtexObjLuzInterna1F1;
    Material MAtexObjLuzInterna2F1;
    Material MAtexObjLuzInterna3F1;
    Material MAtexObjParadaSolicitadaF1;
    Material MAtexLanternasAcesasT1F1;
    Material MAtexObjetosAcesosBusaoLigadoT1F1;
    Material MAtexObjLuzFarolAltoT1F1;
    Material MAtexObjLuzFarolBaixoT1F1;
    Material MAtexObjSetasET1F1;
    Material MAtexObjSetasDT1F1;
    Material MAtexObjSetasReT1F1;
    Material MAtexObjSetasFreioT1F1;
    Material MAtexObjSetasFreio2T1F1;
    Material MAtexObjLuzInterna1T1F1;
    Material MAtexObjLuzInterna2T1F1;
    Material MAtexObjLuzInterna3T1F1;
    Material MAtexObjParadaSolicitadaT1F1;
    Material MApntVelocidadeF1;
    Material MApntRPMF1;
    Material MApntNaoAnimadosF1;
    Material MAtexPainelAcesoF1;
    Material MAtexPaiSetasF1;
    Material MAtexPaiSetasDF1;
    Material MAtexPaiSetasEF1;
    Material MAtexPaiBateriaF1;
    Material MAtexPaiFreioMaoLuzF1;
    Material MAtexPaiFarolBaixoF1;
    Material MAtexPaiFarolAltoF1;
    Material MAtexPaiParadaSolicitadaF1;

    /// <summary>
    /// Accumulates frame time. Update runs the slow pass and resets it once it reaches 0.5 s, and
    /// runs the fast light pass on frames where it lies between 0.1 and 0.5 s.
    /// </summary>
    float contadorSegundosTicTac;
    public bool temPortaAberta;

    /// <summary>
    /// Telemetry copied in Update from whichever back end is active, so the rest of the class reads
    /// one set of fields regardless of scriptCarroTipo.
    /// </summary>
    public float busRPM;
    public float busMaxRPM;
    public float busSteer;
    public float busAcelerador;
    public float busFreio;
    public float busFreioDeMao;
    public int busMarchaAutomatica;
    public int busMarchaManual;

    /// <summary>
    /// Brake-release detection. tavaFreiando is true while braking with the throttle released, and
    /// tavaFreiandoFundo becomes true once brake exceeds 0.5. Releasing the pedal after a deep
    /// press plays the air-brake sound once.
    /// </summary>
    public bool tavaFreiando;
    public bool tavaFreiandoFundo;
    /// <summary>
    /// Brake scrape state. contadorSomFreio grows while braking and shrinks otherwise. ProcessaSom
    /// plays the scrape loop when it exceeds 0.5 at low speed, with a volume derived from it.
    /// </summary>
    float contadorSomFreio;
    bool vaiTocarFreioRaspando;
    float volumeFreioRaspando;

    /// <summary>
    /// distPercorrida counts metres moved since this component started. distPercorridaTotal is
    /// loaded in Awake and saved in OnDestroy under a key specific to the selected bus.
    /// </summary>
    public float distPercorrida;
    public float distPercorridaTotal;
    public Vector3 ultimaPosicao;

    /// <summary>
    /// Driving-behaviour flags for the passenger voices; Update computes them only when a
    /// VozesPassageiros exists.
    /// </summary>
    public bool tahDevagar;
    public bool tahMuitoRapido;
    float contadorTahDevagar;
    bool veSeTahDevagar;
    public bool tahFreiandoBruscamente;
    float contadorFreioBrusco;

    /// <summary>
    /// Forward raycast state. It excuses slow driving when another AI bus or a forced-stop marker
    /// lies within 30 units ahead.
    /// </summary>
    RaycastHit hitFrente;
    Vector3 posicaoCentroRaioBus;
    Vector3 forwardRay;
    bool temCarroOuSemaforoAFrente;

    public void ConfigurarLetreiroTemp()
    {
    }

    public void ConfigurarPortasTemp()
    {

    }

    /// <summary>
    /// Remembers the bus stop entered. Triggers with any other tag are ignored, and the previously
    /// stored stop is kept.
    /// </summary>
    private void OnTriggerEnter(Collider pontoX)
    {
        if (pontoX.CompareTag("CYVEVIABusStop"))
        {
            pontoQueOBusaoTah = pontoX.gameObject.GetComponent<CYVEVIABusStop>();
        }
    }

    /// <summary>
    /// Rebinds parts by scene path under meshCompleto, meshCompletoT1 and meshF1, then by
    /// child-name codes. GameObject.Find returns null for a missing or inactive path rather than
    /// throwing, so a missing part just leaves its field null; the try/catch blocks mainly cover
    /// the chained SetActive and transform calls. The material fields are cached from these
    /// references by AtualizaVariaveisDosObjetos, so changes made here affect lighting only after
    /// that method runs.
    /// </summary>
    public void ConfiguraBusaoTemp()
    {
        ConfigurarLetreiroTemp();
        ConfigurarPortasTemp();

        //VAGAO1 NORMAL
        try { texLanternasAcesas = GameObject.Find("meshCompleto/model/lights_ext_common"); texLanternasAcesasT1 = GameObject.Find("meshCompletoT1/model/lights_ext_commonT1"); } catch { }
        try { texObjetosAcesosBusaoLigado = GameObject.Find("meshCompleto/model/lights_int_elec_on"); texObjetosAcesosBusaoLigadoT1 = GameObject.Find("meshCompletoT1/model/lights_int_elec_onT1"); } catch { }
        try { texObjLuzFarolAlto = GameObject.Find("meshCompleto/model/lights_ext_high_beam"); texObjLuzFarolAltoT1 = GameObject.Find("meshCompletoT1/model/lights_ext_high_beamT1"); } catch { }
        try { texObjLuzFarolBaixo = GameObject.Find("meshCompleto/model/lights_ext_low_beam"); texObjLuzFarolBaixoT1 = GameObject.Find("meshCompletoT1/model/lights_ext_low_beamT1"); } catch { }
        try { texObjSetasE = GameObject.Find("meshCompleto/model/lights_ext_left_blinkers"); texObjSetasET1 = GameObject.Find("meshCompletoT1/model/lights_ext_left_blinkersT1"); } catch { }
        try { texObjSetasD = GameObject.Find("meshCompleto/model/lights_ext_right_blinkers"); texObjSetasDT1 = GameObject.Find("meshCompletoT1/model/lights_ext_right_blinkersT1"); } catch { }
        try { texObjSetasRe = GameObject.Find("meshCompleto/model/lights_ext_reverse"); texObjSetasReT1 = GameObject.Find("meshCompletoT1/model/lights_ext_reverseT1"); } catch { }
        try { texObjSetasFreio = GameObject.Find("meshCompleto/model/lights_ext_break"); texObjSetasFreioT1 = GameObject.Find("meshCompletoT1/model/lights_ext_breakT1"); } catch { }
        try { texObjSetasFreio2 = GameObject.Find("meshCompleto/model/lights_ext_break2"); texObjSetasFreio2T1 = GameObject.Find("meshCompletoT1/model/lights_ext_break2T1"); } catch { }
        try { texObjLuzInterna1 = GameObject.Find("meshCompleto/model/lights_int_internal1"); texObjLuzInterna1T1 = GameObject.Find("meshCompletoT1/model/lights_int_internal1T"); } catch { }
        try { texObjLuzInterna2 = GameObject.Find("meshCompleto/model/lights_int_internal2"); texObjLuzInterna2T1 = GameObject.Find("meshCompletoT1/model/lights_int_internal2T1"); } catch { }
        try { texObjLuzInterna3 = GameObject.Find("meshCompleto/model/lights_int_internal3"); texObjLuzInterna3T1 = GameObject.Find("meshCompletoT1/model/lights_int_internal3T1"); } catch { }
        try { texObjParadaSolicitada = GameObject.Find("meshCompleto/model/lights_int_stop_request"); texObjParadaSolicitadaT1 = GameObject.Find("meshCompletoT1/model/lights_int_stop_requestT1"); } catch { }

        //VAGAO1 F1
        try { texLanternasAcesasF1 = GameObject.Find("meshF1/model/lights_ext_common"); } catch { }
        // The F1 copy lives under meshF1 and uses the same child names as the base model, without
        // a suffix.
        try { texObjetosAcesosBusaoLigadoF1 = GameObject.Find("meshF1/model/lights_int_elec_on"); } catch { }
        try { texObjLuzFarolAltoF1 = GameObject.Find("meshF1/model/lights_ext_high_beam"); } catch { }
        try { texObjLuzFarolBaixoF1 = GameObject.Find("meshF1/model/lights_ext_low_beam"); } catch { }
        try { texObjSetasEF1 = GameObject.Find("meshF1/model/lights_ext_left_blinkers"); } catch { }
        try { texObjSetasDF1 = GameObject.Find("meshF1/model/lights_ext_right_blinkers"); } catch { }
        try { texObjSetasReF1 = GameObject.Find("meshF1/model/lights_ext_reverse"); } catch { }
        try { texObjSetasFreioF1 = GameObject.Find("meshF1/model/lights_ext_break"); } catch { }
        try { texObjSetasFreio2F1 = GameObject.Find("meshF1/model/lights_ext_break2"); } catch { }
        try { texObjLuzInterna1F1 = GameObject.Find("meshF1/model/lights_int_internal1"); } catch { }
        try { texObjLuzInterna2F1 = GameObject.Find("meshF1/model/lights_int_internal2"); } catch { }
        try { texObjLuzInterna3F1 = GameObject.Find("meshF1/model/lights_int_internal3"); } catch { }
        try { texObjParadaSolicitadaF1 = GameObject.Find("meshF1/model/lights_int_stop_request"); } catch { }

        //VAGAO 1 NORMAL PONTEIROS
        try { pntVelocidade = GameObject.Find("meshCompleto/model/cp_pnt_speed"); } catch { }
        try { pntRPM = GameObject.Find("meshCompleto/model/cp_pnt_rpm"); } catch { }
        try { pntNaoAnimados = GameObject.Find("meshCompleto/model/cp_pnt_non_animated"); } catch { }

        //VAGAO F1 PONTEIROS
        try { pntVelocidadeF1 = GameObject.Find("meshF1/model/cp_pnt_speed"); } catch { }
        try { pntRPMF1 = GameObject.Find("meshF1/model/cp_pnt_rpm"); } catch { }
        try { pntNaoAnimadosF1 = GameObject.Find("meshF1/model/cp_pnt_non_animated"); } catch { }

        // Hides the F1 middle and maximum reference needles. AnimaPonteiros drives the F1 needles
        // with the rotations sampled from the base set, so it never reads these copies.
        try { GameObject.Find("meshF1/model/cp_pnt_speed_middle").SetActive(false); } catch { }
        try { GameObject.Find("meshF1/model/cp_pnt_speed_max").SetActive(false); } catch { }

        try { GameObject.Find("meshF1/model/cp_pnt_rpm_middle").SetActive(false); } catch { }
        try { GameObject.Find("meshF1/model/cp_pnt_rpm_max").SetActive(false); } catch { }

        //VAGAO 1 NORMAL PAINEL
        try { texPainelAceso = GameObject.Find("meshCompleto/model/cp_lights_panel"); } catch { }
        try { texPaiSetas = GameObject.Find("meshCompleto/model/cp_lights_blinkers"); } catch { }
        try { texPaiSetasD = GameObject.Find("meshCompleto/model/cp_lights_blinkers_right"); } catch { }
        try { texPaiSetasE = GameObject.Find("meshCompleto/model/cp_lights_blinkers_left"); } catch { }
        try { texPaiBateria = GameObject.Find("meshCompleto/model/cp_lights_battery"); } catch { }
        try { texPaiFreioMaoLuz = GameObject.Find("meshCompleto/model/cp_lights_handbrake"); } catch { }
        try { texPaiFarolBaixo = GameObject.Find("meshCompleto/model/cp_lights_low_beam"); } catch { }
        try { texPaiFarolAlto = GameObject.Find("meshCompleto/model/cp_lights_high_beam"); } catch { }
        try { texPaiParadaSolicitada = GameObject.Find("meshCompleto/model/cp_lights_stop_request"); } catch { }

        //VAGAO 1 F1 PAINEL
        try { texPainelAcesoF1 = GameObject.Find("meshF1/model/cp_lights_panel"); } catch { }
        try { texPaiSetasF1 = GameObject.Find("meshF1/model/cp_lights_blinkers"); } catch { }
        try { texPaiSetasDF1 = GameObject.Find("meshF1/model/cp_lights_blinkers_right"); } catch { }
        try { texPaiSetasEF1 = GameObject.Find("meshF1/model/cp_lights_blinkers_left"); } catch { }
        try { texPaiBateriaF1 = GameObject.Find("meshF1/model/cp_lights_battery"); } catch { }
        try { texPaiFreioMaoLuzF1 = GameObject.Find("meshF1/model/cp_lights_handbrake"); } catch { }
        try { texPaiFarolBaixoF1 = GameObject.Find("meshF1/model/cp_lights_low_beam"); } catch { }
        try { texPaiFarolAltoF1 = GameObject.Find("meshF1/model/cp_lights_high_beam"); } catch { }
        try { texPaiParadaSolicitadaF1 = GameObject.Find("meshF1/model/cp_lights_stop_request"); } catch { }



        //VOLANTE
        try { pecaVolante = GameObject.Find("meshCompleto/model/anim_steering_wheel"); } catch { }
        try { pecaVolanteF1 = GameObject.Find("meshF1/model/anim_steering_wheel"); } catch { }

        //PEGA COMPONENTS PARA O EVP
        if (scriptCarroTipo == tipoControleCarro.EVP5)
        {

            try
            {
                scriptDirigivel = GetComponent<EVP.VehicleController>();
            }
            catch { }

            try
            {
                // Binds the visual wheels in this order: index 0 gets wheel_fr, 1 wheel_fl, 2
                // wheel_rr and 3 wheel_rl. If the wheel array is shorter, or a path is missing,
                // that single assignment throws and is skipped.
                scriptDirigivel.wheels[0].wheelTransform = GameObject.Find("meshCompleto/model/wheel_fr").transform;
            }
            catch { }

            try
            {
                scriptDirigivel.wheels[1].wheelTransform = GameObject.Find("meshCompleto/model/wheel_fl").transform;
            }
            catch { }

            try
            {
                scriptDirigivel.wheels[2].wheelTransform = GameObject.Find("meshCompleto/model/wheel_rr").transform;
            }
            catch { }
            try
            {
                scriptDirigivel.wheels[3].wheelTransform = GameObject.Find("meshCompleto/model/wheel_rl").transform;
            }
            catch { }
        }

        //SOME COM AS RODAS DO VAGAO F1
        try { GameObject.Find("meshF1/model/wheel_fl").SetActive(false); } catch { }
        // Hides the F1 model's wheels, including the extra rear pair; none of them is bound to the
        // wheel array.
        try { GameObject.Find("meshF1/model/wheel_fr").SetActive(false); } catch { }
        try { GameObject.Find("meshF1/model/wheel_rl").SetActive(false); } catch { }
        try { GameObject.Find("meshF1/model/wheel_rr").SetActive(false); } catch { }
        try { GameObject.Find("meshF1/model/wheel_rl2").SetActive(false); } catch { }
        try { GameObject.Find("meshF1/model/wheel_rr2").SetActive(false); } catch { }

        try
        {
            // Moves the object named fumacaEscapamento to the model's exhaust marker. If the
            // marker is missing, nothing moves. If the smoke object was already destroyed, Find
            // returns null and the catch absorbs the error.
            GameObject posEscapamento = GameObject.Find("meshCompleto/model/pos_exhaust");

            if (posEscapamento)
                GameObject.Find("fumacaEscapamento").transform.position = posEscapamento.transform.position;
        }
        catch { }

        // Runs last so that the name-code matches override the path-based assignments above.
        ConfiguraPecasComNomesNovos();
    }

    /// <summary>
    /// Scans every active descendant Transform, including this object. Each name is tested against
    /// every code with Contains, so a name holding several codes fills several fields. When several
    /// children match one code, the last one visited wins. Only the base set is rebound; the F1 and
    /// T1 references keep their earlier values.
    /// </summary>
    void ConfiguraPecasComNomesNovos()
    {
        Transform[] tempPecas = this.transform.GetComponentsInChildren<Transform>();

        foreach (Transform peca in tempPecas)
        {
            // The steering wheel match also sets transformVolante directly, because
            // AtualizaVariaveisDosObjetos copies it only once in Awake.
            try { if (peca.name.Contains("ASTH")) { pecaVolante = peca.gameObject; transformVolante = peca; } } catch { }
            try { if (peca.name.Contains("CLP")) texPainelAceso = peca.gameObject; } catch { }
            try { if (peca.name.Contains("CBC")) texPaiSetas = peca.gameObject; } catch { }
            try { if (peca.name.Contains("CBR")) texPaiSetasD = peca.gameObject; } catch { }
            try { if (peca.name.Contains("CBL")) texPaiSetasE = peca.gameObject; } catch { }
            try { if (peca.name.Contains("CBA")) texPaiBateria = peca.gameObject; } catch { }
            try { if (peca.name.Contains("CHK")) texPaiFreioMaoLuz = peca.gameObject; } catch { }
            try { if (peca.name.Contains("CLB")) texPaiFarolBaixo = peca.gameObject; } catch { }
            try { if (peca.name.Contains("CHB")) texPaiFarolAlto = peca.gameObject; } catch { }
            try { if (peca.name.Contains("CSR")) texPaiParadaSolicitada = peca.gameObject; } catch { }

            try { if (peca.name.Contains("LEC")) texLanternasAcesas = peca.gameObject; } catch { }
            try { if (peca.name.Contains("LIC")) texObjetosAcesosBusaoLigado = peca.gameObject; } catch { }
            try { if (peca.name.Contains("LEH")) texObjLuzFarolAlto = peca.gameObject; } catch { }
            try { if (peca.name.Contains("LEL")) texObjLuzFarolBaixo = peca.gameObject; } catch { }
            try { if (peca.name.Contains("LRB")) texObjSetasD = peca.gameObject; } catch { }
            try { if (peca.name.Contains("LLB")) texObjSetasE = peca.gameObject; } catch { }
            try { if (peca.name.Contains("LRE")) texObjSetasRe = peca.gameObject; } catch { }
            try { if (peca.name.Contains("LBR")) texObjSetasFreio = peca.gameObject; } catch { }
            try { if (peca.name.Contains("LB2")) texObjSetasFreio2 = peca.gameObject; } catch { }
            try { if (peca.name.Contains("LI1")) texObjLuzInterna1 = peca.gameObject; } catch { }
            try { if (peca.name.Contains("LI2")) texObjLuzInterna2 = peca.gameObject; } catch { }
            try { if (peca.name.Contains("LI3")) texObjLuzInterna3 = peca.gameObject; } catch { }
            try { if (peca.name.Contains("LSR")) texObjParadaSolicitada = peca.gameObject; } catch { }
        }
    }

    /// <summary>
    /// Start runs after Awake, so the gauge transforms, materials and components cached there are
    /// available to everything below.
    /// </summary>
    void Start()
    {
        // Seeds ultimaPosicao so the first Update does not count the distance from the world
        // origin as travelled.
        AcertaUltimaPosicao();

        // Restores the saved seat offsets and FOV before the rest of the setup.
        LoadBancoPosicoes();

        //SETA AS ROTACOES COM BASE NAS POSICOES INICIAIS
        try
        {
            // Reads the three reference rotations of each gauge; transformPntVelocidade was filled
            // by AtualizaVariaveisDosObjetos in Awake. If any reference is missing, the rest of
            // that group is skipped and the remaining rotations keep their default struct value.
            rotLocalPntVelocidadeStart = transformPntVelocidade.localRotation;
            rotLocalPntVelocidadeMaximo = pntVelocidadeMax.transform.localRotation;
            rotLocalPntVelocidadeMid = pntVelocidadeMeio.transform.localRotation;
        }
        catch { }

        try
        {
            rotLocalPntRPMStart = transformPntRPM.localRotation;
            rotLocalPntRPMMaximo = pntRPMMax.transform.localRotation;
            rotLocalPntRPMMid = pntRPMMeio.transform.localRotation;
        }
        catch { }

        // Builds the audio sources before the power-on below, which plays the ignition sounds
        // through them.
        CriaOsAudioSources();

        try
        {
            if (scriptCarroTipo == tipoControleCarro.EVP5)
            {
                // For EVP5 the mobile ignition buttons are disabled and the initial state comes
                // from iniciarComBusLigadoEngatado. The bus starts either powered, in drive (NDR
                // 1) with the handbrake released, or unpowered, in neutral with the handbrake on.
                // An exception here, such as a null scriptMobileControls, skips the whole block
                // and leaves the inspector values.
                scriptMobileControls.DesativaBotoesLigaDesligaMotor();

                if (CyveviaMobileControls.iniciarComBusLigadoEngatado)
                {
                    onibusLigado = true;
                    motorLigado = true;
                    NDR = 1;
                    freioDeMaoAtivado = false;
                    // Runs the normal power-on path so the ignition sounds play and the interior
                    // materials light up.
                    LigaDesligaOnibus();
                }
                else
                {
                    onibusLigado = false;
                    motorLigado = false;
                    NDR = 0;
                    freioDeMaoAtivado = true;
                }
            }
            else
            {
                // Vehicle Physics always starts unpowered with the handbrake flag set; its engine
                // state is then read from vehicle data in every Update.
                onibusLigado = false;
                motorLigado = false;
                freioDeMaoAtivado = true;
            }
        }
        catch
        {

        }

        scriptVoz = FindObjectOfType(typeof(VozesPassageiros)) as VozesPassageiros;

        if (scriptVoz == null)
        {
            temScriptVoz = false;
        }
        else
        {
            temScriptVoz = true;
        }
    }

    /// <summary>
    /// Creates one child GameObject with an AudioSource for each assigned clip, at the bus origin
    /// unless noted, with playOnAwake off so nothing sounds until it is played. Preferences gate
    /// some groups; when one is off, the clip field is nulled so code that tests the clip treats
    /// the sound as absent. Each block has its own try, so a failure in one does not stop the rest.
    /// Only the turnstile and validator set spatialBlend to 1.
    /// </summary>
    void CriaOsAudioSources()
    {
        try
        {
            if (somBuzina != null)
            {
                GameObject refObjASomBuzina = new GameObject();
                refObjASomBuzina.transform.parent = transform;
                refObjASomBuzina.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomBuzina.AddComponent<AudioSource>();
                ASsomBuzina = refObjASomBuzina.GetComponent<AudioSource>();
                ASsomBuzina.playOnAwake = false;
                // The horn loops, so it sounds for as long as the button is held and stops only
                // when TocaBuzina(false) is called.
                ASsomBuzina.loop = true;
                ASsomBuzina.clip = somBuzina;
                ASsomBuzina.maxDistance = 10;
            }
        }
        catch { }

        try
        {
            if (somLigaBotaoDeMarcha != null)
            {
                GameObject refObjASomLigaBotaoDeMarcha = new GameObject();
                refObjASomLigaBotaoDeMarcha.transform.parent = transform;
                refObjASomLigaBotaoDeMarcha.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomLigaBotaoDeMarcha.AddComponent<AudioSource>();
                ASsomLigaBotaoDeMarcha = refObjASomLigaBotaoDeMarcha.GetComponent<AudioSource>();
                ASsomLigaBotaoDeMarcha.playOnAwake = false;
                ASsomLigaBotaoDeMarcha.clip = somLigaBotaoDeMarcha;
                ASsomLigaBotaoDeMarcha.maxDistance = 10;
            }
        }
        catch { }

        try
        {
            if (somBotoesFaroisESetas != null)
            {
                GameObject refObjASomBotoesFaroisESetas = new GameObject();
                refObjASomBotoesFaroisESetas.transform.parent = transform;
                refObjASomBotoesFaroisESetas.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomBotoesFaroisESetas.AddComponent<AudioSource>();
                ASsomBotoesFaroisESetas = refObjASomBotoesFaroisESetas.GetComponent<AudioSource>();
                ASsomBotoesFaroisESetas.playOnAwake = false;
                ASsomBotoesFaroisESetas.clip = somBotoesFaroisESetas;
                ASsomBotoesFaroisESetas.maxDistance = 10;
            }
        }
        catch { }

        try
        {
            if (somDeRe != null)
            {
                GameObject refObjASomDeRe = new GameObject();
                refObjASomDeRe.transform.parent = transform;
                refObjASomDeRe.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomDeRe.AddComponent<AudioSource>();
                ASsomDeRe = refObjASomDeRe.GetComponent<AudioSource>();
                ASsomDeRe.playOnAwake = false;
                ASsomDeRe.clip = somDeRe;
                ASsomDeRe.maxDistance = 10;
            }
        }
        catch { }



        try
        {
            if (somLigandoEletrica != null)
            {
                GameObject refOBJASomLigandoEletrica = new GameObject();
                refOBJASomLigandoEletrica.transform.parent = transform;
                refOBJASomLigandoEletrica.transform.localPosition = new Vector3(0, 0, 0);
                refOBJASomLigandoEletrica.AddComponent<AudioSource>();
                ASsomLigandoEletrica = refOBJASomLigandoEletrica.GetComponent<AudioSource>();
                ASsomLigandoEletrica.playOnAwake = false;
                // The electric power-on sound plays at a tenth of full volume; sources that set no
                // volume keep the AudioSource default.
                ASsomLigandoEletrica.volume = 0.1f;
                ASsomLigandoEletrica.clip = somLigandoEletrica;
                ASsomLigandoEletrica.maxDistance = 10;
            }
        }
        catch { }

        try
        {
            if (somDesligandoEletrica != null)
            {
                GameObject refOBJASomDesligandoEletrica = new GameObject();
                refOBJASomDesligandoEletrica.transform.parent = transform;
                refOBJASomDesligandoEletrica.transform.localPosition = new Vector3(0, 0, 0);
                refOBJASomDesligandoEletrica.AddComponent<AudioSource>();
                ASsomDesligandoEletrica = refOBJASomDesligandoEletrica.GetComponent<AudioSource>();
                ASsomDesligandoEletrica.playOnAwake = false;
                ASsomDesligandoEletrica.clip = somDesligandoEletrica;
                ASsomDesligandoEletrica.maxDistance = 10;
            }

            if (somLigandoMotor != null)
            {
                GameObject refOBJASomLigandoMotor = new GameObject();
                refOBJASomLigandoMotor.transform.parent = transform;
                refOBJASomLigandoMotor.transform.localPosition = new Vector3(0, 0, 0);
                refOBJASomLigandoMotor.AddComponent<AudioSource>();
                ASsomLigandoMotor = refOBJASomLigandoMotor.GetComponent<AudioSource>();
                ASsomLigandoMotor.playOnAwake = false;
                ASsomLigandoMotor.clip = somLigandoMotor;
                ASsomLigandoMotor.maxDistance = 10;
            }
        }
        catch { }

        try
        {
            if (somDesligandoMotor != null)
            {
                GameObject refOBJASomDesligandoMotor = new GameObject();
                refOBJASomDesligandoMotor.transform.parent = transform;
                refOBJASomDesligandoMotor.transform.localPosition = new Vector3(0, 0, 0);
                refOBJASomDesligandoMotor.AddComponent<AudioSource>();
                ASsomDesligandoMotor = refOBJASomDesligandoMotor.GetComponent<AudioSource>();
                ASsomDesligandoMotor.playOnAwake = false;
                ASsomDesligandoMotor.clip = somDesligandoMotor;
                ASsomDesligandoMotor.maxDistance = 10;
            }
        }
        catch { }

        try
        {
            if (somMotorIdle != null)
            {
                GameObject refOBJASomMotorIdle = new GameObject();
                refOBJASomMotorIdle.transform.parent = transform;
                refOBJASomMotorIdle.transform.localPosition = new Vector3(0, 0, 0);
                refOBJASomMotorIdle.AddComponent<AudioSource>();
                ASsomMotorIdle = refOBJASomMotorIdle.GetComponent<AudioSource>();
                ASsomMotorIdle.playOnAwake = false;
                ASsomMotorIdle.clip = somMotorIdle;
                ASsomMotorIdle.maxDistance = 10;
            }
        }
        catch { }

        try
        {
            if (somLigaBotaoGenerico != null)
            {
                GameObject refObjASomLigaBotaoGenerico = new GameObject();
                refObjASomLigaBotaoGenerico.transform.parent = transform;
                refObjASomLigaBotaoGenerico.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomLigaBotaoGenerico.AddComponent<AudioSource>();
                ASsomLigaBotaoGenerico = refObjASomLigaBotaoGenerico.GetComponent<AudioSource>();
                ASsomLigaBotaoGenerico.playOnAwake = false;
                ASsomLigaBotaoGenerico.clip = somLigaBotaoGenerico;
                ASsomLigaBotaoGenerico.maxDistance = 10;
            }
        }
        catch { }

        try
        {
            if (somDesligaBotaoGenerico != null)
            {
                GameObject refObjASomDesligaBotaoGenerico = new GameObject();
                refObjASomDesligaBotaoGenerico.transform.parent = transform;
                refObjASomDesligaBotaoGenerico.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomDesligaBotaoGenerico.AddComponent<AudioSource>();
                ASsomDesligaBotaoGenerico = refObjASomDesligaBotaoGenerico.GetComponent<AudioSource>();
                ASsomDesligaBotaoGenerico.playOnAwake = false;
                ASsomDesligaBotaoGenerico.clip = somDesligaBotaoGenerico;
                ASsomDesligaBotaoGenerico.maxDistance = 10;
            }
        }
        catch { }

        try
        {
            if (somFreioDeMaoLigando != null)
            {
                GameObject refObjASomFreioDeMaoLigando = new GameObject();
                refObjASomFreioDeMaoLigando.transform.parent = transform;
                refObjASomFreioDeMaoLigando.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomFreioDeMaoLigando.AddComponent<AudioSource>();
                ASsomFreioDeMaoLigando = refObjASomFreioDeMaoLigando.GetComponent<AudioSource>();
                ASsomFreioDeMaoLigando.playOnAwake = false;
                ASsomFreioDeMaoLigando.clip = somFreioDeMaoLigando;
                ASsomFreioDeMaoLigando.maxDistance = 10;
            }
        }
        catch { }

        try
        {
            if (somFreioDeMaoDesLigando != null)
            {
                GameObject refObjASomFreioDeMaoDesLigando = new GameObject();
                refObjASomFreioDeMaoDesLigando.transform.parent = transform;
                refObjASomFreioDeMaoDesLigando.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomFreioDeMaoDesLigando.AddComponent<AudioSource>();
                ASsomFreioDeMaoDesLigando = refObjASomFreioDeMaoDesLigando.GetComponent<AudioSource>();
                ASsomFreioDeMaoDesLigando.playOnAwake = false;
                ASsomFreioDeMaoDesLigando.clip = somFreioDeMaoDesLigando;
                ASsomFreioDeMaoDesLigando.maxDistance = 10;
            }
        }
        catch { }

        try
        {
            if (somBeepGenerico != null)
            {
                GameObject refObjASomBeepGenerico = new GameObject();
                refObjASomBeepGenerico.transform.parent = transform;
                refObjASomBeepGenerico.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomBeepGenerico.AddComponent<AudioSource>();
                ASsomBeepGenerico = refObjASomBeepGenerico.GetComponent<AudioSource>();
                ASsomBeepGenerico.playOnAwake = false;
                ASsomBeepGenerico.clip = somBeepGenerico;
                ASsomBeepGenerico.maxDistance = 10;
            }
        }
        catch { }

        // Turnstile and validator sources are created only when somValidadorCatraca is 1 (the
        // default); otherwise both clip fields are cleared.
        if (CyveviaPrefs.GetInt("somValidadorCatraca", 1) == 1)
        {

            try
            {
                // Only the first clip in somCatraca is assigned. A null or empty array throws
                // here, and no turnstile source is created.
                if (somCatraca[0] != null)
                {
                    GameObject refObjASomCatraca = new GameObject();
                    refObjASomCatraca.transform.parent = transform;

                    // The source is placed at posCatraca's localPosition, taken as an offset in
                    // this bus's local space; without posCatraca it sits at the bus origin.
                    if (posCatraca)
                        refObjASomCatraca.transform.localPosition = posCatraca.localPosition;
                    else
                        refObjASomCatraca.transform.localPosition = new Vector3(0, 0, 0);

                    refObjASomCatraca.AddComponent<AudioSource>();
                    ASsomCatraca = refObjASomCatraca.GetComponent<AudioSource>();
                    ASsomCatraca.playOnAwake = false;
                    ASsomCatraca.clip = somCatraca[0];
                    ASsomCatraca.maxDistance = 5f;
                    ASsomCatraca.minDistance = 0.3f;
                    ASsomCatraca.volume = 0.3f;
                    ASsomCatraca.spatialBlend = 1; //Audio fica 3d e não 2d
                }
            }
            catch { }

            try
            {
                if (somValidador != null)
                {
                    GameObject refObjASomValidador = new GameObject();
                    refObjASomValidador.transform.parent = transform;

                    if (posCatraca)
                        refObjASomValidador.transform.localPosition = posCatraca.localPosition;
                    else
                        refObjASomValidador.transform.localPosition = new Vector3(0, 0, 0);

                    refObjASomValidador.AddComponent<AudioSource>();
                    ASsomValidador = refObjASomValidador.GetComponent<AudioSource>();
                    ASsomValidador.playOnAwake = false;
                    ASsomValidador.clip = somValidador;
                    ASsomValidador.maxDistance = 5f;
                    ASsomValidador.minDistance = 0.3f;
                    ASsomValidador.volume = 0.3f;
                    ASsomValidador.spatialBlend = 1; //Audio fica 3d e não 2d
                }
            }
            catch { }
        }
        else
        {
            somCatraca = null;
            somValidador = null;
        }

        try
        {
            if (somDasSetas != null)
            {
                GameObject refObjASomDasSetas = new GameObject();
                refObjASomDasSetas.transform.parent = transform;
                refObjASomDasSetas.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomDasSetas.AddComponent<AudioSource>();
                ASsomDasSetas = refObjASomDasSetas.GetComponent<AudioSource>();
                ASsomDasSetas.playOnAwake = false;
                ASsomDasSetas.clip = somDasSetas;
                ASsomDasSetas.maxDistance = 10;
            }
        }
        catch { }

        try
        {
            if (somPorta1Abre != null)
            {
                GameObject refObjASomPorta1Abre = new GameObject();
                refObjASomPorta1Abre.transform.parent = transform;
                refObjASomPorta1Abre.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomPorta1Abre.AddComponent<AudioSource>();
                ASsomPorta1Abre = refObjASomPorta1Abre.GetComponent<AudioSource>();
                ASsomPorta1Abre.playOnAwake = false;
                ASsomPorta1Abre.clip = somPorta1Abre;
                ASsomPorta1Abre.maxDistance = 5f;
                ASsomPorta1Abre.minDistance = 0.3f;
                ASsomPorta1Abre.volume = 0.5f;
            }
        }
        catch { }

        try
        {
            if (somPorta1Fecha != null)
            {
                GameObject refObjASomPorta1Fecha = new GameObject();
                refObjASomPorta1Fecha.transform.parent = transform;
                refObjASomPorta1Fecha.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomPorta1Fecha.AddComponent<AudioSource>();
                ASsomPorta1Fecha = refObjASomPorta1Fecha.GetComponent<AudioSource>();
                ASsomPorta1Fecha.playOnAwake = false;
                ASsomPorta1Fecha.clip = somPorta1Fecha;
                ASsomPorta1Fecha.maxDistance = 5f;
                ASsomPorta1Fecha.minDistance = 0.3f;
                ASsomPorta1Fecha.volume = 0.5f;
            }
        }
        catch { }

        try
        {
            if (somPorta2Abre != null)
            {
                GameObject refObjASomPorta2Abre = new GameObject();
                refObjASomPorta2Abre.transform.parent = transform;
                refObjASomPorta2Abre.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomPorta2Abre.AddComponent<AudioSource>();
                ASsomPorta2Abre = refObjASomPorta2Abre.GetComponent<AudioSource>();
                ASsomPorta2Abre.playOnAwake = false;
                ASsomPorta2Abre.clip = somPorta2Abre;
                ASsomPorta2Abre.maxDistance = 5f;
                ASsomPorta2Abre.minDistance = 0.3f;
                ASsomPorta2Abre.volume = 0.5f;
            }
        }
        catch { }

        try
        {
            if (somPorta2Fecha != null)
            {
                GameObject refObjASomPorta2Fecha = new GameObject();
                refObjASomPorta2Fecha.transform.parent = transform;
                refObjASomPorta2Fecha.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomPorta2Fecha.AddComponent<AudioSource>();
                ASsomPorta2Fecha = refObjASomPorta2Fecha.GetComponent<AudioSource>();
                ASsomPorta2Fecha.playOnAwake = false;
                ASsomPorta2Fecha.clip = somPorta2Fecha;
                ASsomPorta2Fecha.maxDistance = 5f;
                ASsomPorta2Fecha.minDistance = 0.3f;
                ASsomPorta2Fecha.volume = 0.5f;
            }
        }
        catch { }

        try
        {
            if (somPorta3Abre != null)
            {
                GameObject refObjASomPorta3Abre = new GameObject();
                refObjASomPorta3Abre.transform.parent = transform;
                refObjASomPorta3Abre.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomPorta3Abre.AddComponent<AudioSource>();
                ASsomPorta3Abre = refObjASomPorta3Abre.GetComponent<AudioSource>();
                ASsomPorta3Abre.playOnAwake = false;
                ASsomPorta3Abre.clip = somPorta3Abre;
                ASsomPorta3Abre.maxDistance = 5f;
                ASsomPorta3Abre.minDistance = 0.3f;
                ASsomPorta3Abre.volume = 0.5f;
            }
        }
        catch { }

        try
        {
            if (somPorta3Fecha != null)
            {
                GameObject refObjASomPorta3Fecha = new GameObject();
                refObjASomPorta3Fecha.transform.parent = transform;
                refObjASomPorta3Fecha.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomPorta3Fecha.AddComponent<AudioSource>();
                ASsomPorta3Fecha = refObjASomPorta3Fecha.GetComponent<AudioSource>();
                ASsomPorta3Fecha.playOnAwake = false;
                ASsomPorta3Fecha.clip = somPorta3Fecha;
                ASsomPorta3Fecha.maxDistance = 5f;
                ASsomPorta3Fecha.minDistance = 0.3f;
                ASsomPorta3Fecha.volume = 0.5f;
            }
        }
        catch { }

        // The bell source exists only when somParadaSolicitada is 1. Otherwise the clip is
        // cleared, and TocaCampainha's call to TocaSom finds no source.
        if (CyveviaPrefs.GetInt("somParadaSolicitada", 1) == 1)
        {

            try
            {
                if (somCampainha != null)
                {
                    GameObject refObjASomCampainha = new GameObject();
                    refObjASomCampainha.transform.parent = transform;
                    refObjASomCampainha.transform.localPosition = new Vector3(0, 0, 0);
                    refObjASomCampainha.AddComponent<AudioSource>();
                    ASsomCampainha = refObjASomCampainha.GetComponent<AudioSource>();
                    ASsomCampainha.playOnAwake = false;
                    ASsomCampainha.clip = somCampainha;
                    ASsomCampainha.maxDistance = 5f;
                    ASsomCampainha.minDistance = 0.3f;
                    ASsomCampainha.volume = 0.3f;
                }
            }
            catch { }
        }
        else
        {
            somCampainha = null;
        }

        // The air-brake release sound is gated by somArDoFreio. When that preference is off, only
        // the source is skipped; this clip field is not cleared.
        bool usarFreio = CyveviaPrefs.GetInt("somArDoFreio", 1) == 1;

        if (usarFreio)
        {
            try
            {
                if (somFreioPisada != null)
                {
                    GameObject refObjASomFreioPisada = new GameObject();
                    refObjASomFreioPisada.transform.parent = transform;
                    refObjASomFreioPisada.transform.localPosition = new Vector3(0, 0, 0);
                    refObjASomFreioPisada.AddComponent<AudioSource>();
                    ASsomFreioPisada = refObjASomFreioPisada.GetComponent<AudioSource>();
                    ASsomFreioPisada.playOnAwake = false;
                    ASsomFreioPisada.clip = somFreioPisada;
                    ASsomFreioPisada.maxDistance = 5f;
                    ASsomFreioPisada.minDistance = 0.3f;
                    ASsomFreioPisada.volume = 0.5f;
                }
            }
            catch { }

        }

        try
        {
            // The brake scrape source loops, because ProcessaSom keeps it playing while the scrape
            // condition lasts and changes its volume every frame.
            if (somFreioRaspando != null)
            {
                GameObject refObjASomFreioRaspando = new GameObject();
                refObjASomFreioRaspando.transform.parent = transform;
                refObjASomFreioRaspando.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomFreioRaspando.AddComponent<AudioSource>();
                ASsomFreioRaspando = refObjASomFreioRaspando.GetComponent<AudioSource>();
                ASsomFreioRaspando.playOnAwake = false;
                ASsomFreioRaspando.clip = somFreioRaspando;
                ASsomFreioRaspando.loop = true;
                ASsomFreioRaspando.maxDistance = 5f;
                ASsomFreioRaspando.minDistance = 0.3f;
                ASsomFreioRaspando.volume = 0.7f;
            }
        }
        catch { }

        // Body rattle is gated by somBatecao. When it is off, somBarulhosCarroceria1 is cleared,
        // which also switches off the whole rattle section of ProcessaSom.
        bool usarCarroceria = CyveviaPrefs.GetInt("somBatecao", 1) == 1;

        if (usarCarroceria)
        {
            try
            {
                if (somBarulhosCarroceria1 != null)
                {
                    GameObject refObjASomBarulhosCarroceria1 = new GameObject();
                    refObjASomBarulhosCarroceria1.transform.parent = transform;
                    refObjASomBarulhosCarroceria1.transform.localPosition = new Vector3(0, 0, 0);
                    refObjASomBarulhosCarroceria1.AddComponent<AudioSource>();
                    ASsomBarulhosCarroceria1 = refObjASomBarulhosCarroceria1.GetComponent<AudioSource>();
                    ASsomBarulhosCarroceria1.playOnAwake = false;
                    ASsomBarulhosCarroceria1.clip = somBarulhosCarroceria1;
                    ASsomBarulhosCarroceria1.loop = true;
                    ASsomBarulhosCarroceria1.maxDistance = 5f;
                    ASsomBarulhosCarroceria1.minDistance = 0.3f;
                    ASsomBarulhosCarroceria1.volume = 0.9f;
                }
            }
            catch { }
        }
        else
            somBarulhosCarroceria1 = null;

        if (usarCarroceria)
        {
            try
            {
                if (somBarulhosCarroceria1 != null)
                {
                    GameObject refObjASomBarulhosCarroceria2 = new GameObject();
                    refObjASomBarulhosCarroceria2.transform.parent = transform;
                    refObjASomBarulhosCarroceria2.transform.localPosition = new Vector3(0, 0, 0);
                    refObjASomBarulhosCarroceria2.AddComponent<AudioSource>();
                    ASsomBarulhosCarroceria2 = refObjASomBarulhosCarroceria2.GetComponent<AudioSource>();
                    ASsomBarulhosCarroceria2.playOnAwake = false;
                    ASsomBarulhosCarroceria2.clip = somBarulhosCarroceria1;
                    ASsomBarulhosCarroceria2.loop = true;
                    ASsomBarulhosCarroceria2.maxDistance = 5f;
                    ASsomBarulhosCarroceria2.minDistance = 0.3f;
                    ASsomBarulhosCarroceria2.volume = 0.9f;
                }
            }
            catch { }
        }

        // Passenger chatter is gated by somPassEntreSi. A priority of 250 is near the low end of
        // Unity's 0–256 scale, so the mixer drops this loop before higher-priority voices when
        // channels run out.
        if (CyveviaPrefs.GetInt("somPassEntreSi", 1) == 1)
        {
            try
            {
                if (somPassageirosConversando != null)
                {
                    GameObject refObjASomPassageirosConversando = new GameObject();
                    refObjASomPassageirosConversando.transform.parent = transform;
                    refObjASomPassageirosConversando.transform.localPosition = new Vector3(0, 0, 0);
                    refObjASomPassageirosConversando.AddComponent<AudioSource>();
                    ASsomPassageirosConversando = refObjASomPassageirosConversando.GetComponent<AudioSource>();
                    ASsomPassageirosConversando.playOnAwake = false;
                    ASsomPassageirosConversando.clip = somPassageirosConversando;
                    ASsomPassageirosConversando.loop = true;
                    ASsomPassageirosConversando.maxDistance = 5f;
                    ASsomPassageirosConversando.minDistance = 0.3f;
                    ASsomPassageirosConversando.volume = 0.9f;
                    ASsomPassageirosConversando.priority = 250;
                }
            }
            catch { }
        }
        else
        {
            somPassageirosConversando = null;
        }

        try
        {
            if (somBotoesFaroisESetas != null)
            {
                GameObject refObjASomArCondicionado = new GameObject();
                refObjASomArCondicionado.transform.parent = transform;
                refObjASomArCondicionado.transform.localPosition = new Vector3(0, 0, 0);
                refObjASomArCondicionado.AddComponent<AudioSource>();
                ASsomBotoesFaroisESetas = refObjASomArCondicionado.GetComponent<AudioSource>();
                ASsomBotoesFaroisESetas.playOnAwake = false;
                ASsomBotoesFaroisESetas.clip = somBotoesFaroisESetas;
                ASsomBotoesFaroisESetas.maxDistance = 10;
                temSomArCondicionado1 = true;
            }
        }
        catch { }

        try
        {
            // The two air-conditioning loops sit 1.5 units above the bus origin. The second one
            // has a larger minDistance and a higher volume.
            if (somArCondicionado1 != null)
            {
                GameObject refObjASomArCondicionado = new GameObject();
                refObjASomArCondicionado.transform.parent = transform;
                refObjASomArCondicionado.transform.localPosition = new Vector3(0, 1.5f, 0);
                refObjASomArCondicionado.AddComponent<AudioSource>();
                ASsomArCondicionado1 = refObjASomArCondicionado.GetComponent<AudioSource>();
                ASsomArCondicionado1.playOnAwake = false;
                ASsomArCondicionado1.clip = somArCondicionado1;
                ASsomArCondicionado1.loop = true;
                ASsomArCondicionado1.maxDistance = 5f;
                ASsomArCondicionado1.minDistance = 0.3f;
                ASsomArCondicionado1.volume = 0.5f;
                ASsomArCondicionado1.priority = 250;
                temSomArCondicionado2 = true;
            }
        }
        catch { }

        try
        {
            if (somArCondicionado2 != null)
            {
                GameObject refObjASomArCondicionado = new GameObject();
                refObjASomArCondicionado.transform.parent = transform;
                refObjASomArCondicionado.transform.localPosition = new Vector3(0, 1.5f, 0);
                refObjASomArCondicionado.AddComponent<AudioSource>();
                ASsomArCondicionado2 = refObjASomArCondicionado.GetComponent<AudioSource>();
                ASsomArCondicionado2.playOnAwake = false;
                ASsomArCondicionado2.clip = somArCondicionado2;
                ASsomArCondicionado2.loop = true;
                ASsomArCondicionado2.maxDistance = 5f;
                ASsomArCondicionado2.minDistance = 1f;
                ASsomArCondicionado2.volume = 0.8f;
                ASsomArCondicionado2.priority = 250;
            }
        }
        catch { }

        // Asks Unity to unload assets that nothing references any more, such as clips just cleared
        // by a disabled preference.
        Resources.UnloadUnusedAssets();
    }



    /// <summary>
    /// Plays the source's own clip with PlayOneShot, so repeated calls overlap instead of
    /// restarting the sound. A null or destroyed source returns early. The turnstile gets a random
    /// pitch between 0.8 and 1.2 on each call.
    /// </summary>
    void TocaSom(AudioSource somPraTocar)
    {
        if (!somPraTocar)
            return;

        try
        {
            if (somPraTocar == ASsomCatraca)
                ASsomCatraca.pitch = Random.Range(0.8f, 1.2f);

            somPraTocar.PlayOneShot(somPraTocar.clip);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Horn control: true starts the looping source at pitch and volume 1, or keeps it playing;
    /// false stops it.
    /// </summary>
    public void TocaBuzina(bool ehPraTocar)
    {
        if (ehPraTocar)
        {
            ProcessContinuousAudio(ASsomBuzina);
        }
        else
        {
            StopAudio(ASsomBuzina);
        }
    }

    /// <summary>
    /// When the hazard flag is on, starts the blinker tick loop. When it is off, sets
    /// acabouDeDesativarPiscaAlerta, and DesligaTodasAsSetas clears every blinker flag, lamp and
    /// material at once.
    /// </summary>
    void LigaDesligaPisca()
    {
        if (piscaAlertaAtivado)
        {
            ProcessContinuousAudio(ASsomDasSetas);
        }
        else
        {
            acabouDeDesativarPiscaAlerta = true;
            StopAudio(ASsomDasSetas);
            DesligaTodasAsSetas();
        }
    }

    /// <summary>
    /// Low beams also light the dashboard backlight and the gauge needles, so all of these follow
    /// farolBaixoAceso. ProcessaMaterialIluminado still keeps them unlit while the bus is off.
    /// </summary>
    void LigaDesligaFarolBaixo()
    {
        ProcessaMaterialIluminado(MAtexPainelAceso, farolBaixoAceso, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexPainelAcesoF1, farolBaixoAceso, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexObjLuzFarolBaixo, farolBaixoAceso, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjLuzFarolBaixoT1, farolBaixoAceso, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexPaiFarolBaixo, farolBaixoAceso, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MApntVelocidade, farolBaixoAceso, tiposTexturasAcesas.ponteiros);
        ProcessaMaterialIluminado(MApntRPM, farolBaixoAceso, tiposTexturasAcesas.ponteiros);
        ProcessaMaterialIluminado(MApntNaoAnimados, farolBaixoAceso, tiposTexturasAcesas.ponteiros);

        ProcessaMaterialIluminado(MAtexObjLuzFarolBaixoF1, farolBaixoAceso, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexPaiFarolBaixoF1, farolBaixoAceso, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MApntVelocidadeF1, farolBaixoAceso, tiposTexturasAcesas.ponteiros);
        ProcessaMaterialIluminado(MApntRPMF1, farolBaixoAceso, tiposTexturasAcesas.ponteiros);
        ProcessaMaterialIluminado(MApntNaoAnimadosF1, farolBaixoAceso, tiposTexturasAcesas.ponteiros);

        try
        {
            objluzFarolBaixo.SetActive(farolBaixoAceso);
        }
        catch
        {
        }

        try
        {
            objluzFarolBaixoF1.SetActive(farolBaixoAceso);
        }
        catch
        {
        }
    }

    void LigaDesligaFarolAlto()
    {
        try
        {
            objluzFarolAlto.SetActive(farolAltoAceso);
        }
        catch
        {
        }

        try
        {
            objluzFarolAltoF1.SetActive(farolAltoAceso);
        }
        catch
        {
        }


        ProcessaMaterialIluminado(MAtexObjLuzFarolAlto, farolAltoAceso, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjLuzFarolAltoT1, farolAltoAceso, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexPaiFarolAlto, farolAltoAceso, tiposTexturasAcesas.painel);

        ProcessaMaterialIluminado(MAtexObjLuzFarolAltoF1, farolAltoAceso, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexPaiFarolAltoF1, farolAltoAceso, tiposTexturasAcesas.painel);
    }

    /// <summary>
    /// Switching the left blinker on or off always cancels the right one: its flag, light objects
    /// and materials are cleared here. The left lamps themselves are animated later by
    /// ProcessaLuzesRapidas. Switching left off only marks acabouDeDesativarAsSetas, so the next
    /// fast pass darkens the lamps.
    /// </summary>
    void LigaDesligaSetaEsquerda()
    {
        setaDireitaAtivada = false;

        if (setaEsquerdaAtivada)
        {
            ProcessContinuousAudio(ASsomDasSetas);
        }
        else
        {
            acabouDeDesativarAsSetas = true;
        }

        try
        {
            objluzSetaDireita.SetActive(false);
        }
        catch
        {
        }

        try
        {
            objluzSetaDireitaF1.SetActive(false);
        }
        catch
        {
        }

        ProcessaMaterialIluminado(MAtexObjSetasD, false, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjSetasDT1, false, tiposTexturasAcesas.lanternas);

        ProcessaMaterialIluminado(MAtexObjSetasDF1, false, tiposTexturasAcesas.lanternas);
    }

    /// <summary>
    /// Mirror of LigaDesligaSetaEsquerda for the right side: it cancels the left blinker, then
    /// starts the tick loop or marks the lamps for clearing.
    /// </summary>
    void LigaDesligaSetaDireita()
    {
        setaEsquerdaAtivada = false;

        if (setaDireitaAtivada)
        {
            ProcessContinuousAudio(ASsomDasSetas);
        }
        else
        {
            acabouDeDesativarAsSetas = true;
        }

        ProcessaMaterialIluminado(MAtexObjSetasE, false, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjSetasET1, false, tiposTexturasAcesas.lanternas);

        ProcessaMaterialIluminado(MAtexObjSetasEF1, false, tiposTexturasAcesas.lanternas);

        try
        {
            objluzSetaEsquerda.SetActive(false);
        }
        catch
        {
        }

        try
        {
            objluzSetaEsquerdaF1.SetActive(false);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Full blinker reset, used by the turn-off button, by the hazard switch and before a new side
    /// is chosen. It clears the side memory, stops the tick loop, clears all three flags, and sets
    /// every blinker lamp and panel material of every copy to unlit.
    /// </summary>
    void DesligaTodasAsSetas()
    {
        setaFoiProLado = 0;
        contadorResetSetas = 0;

        StopAudio(ASsomDasSetas);


        setaEsquerdaAtivada = false;
        setaDireitaAtivada = false;
        piscaAlertaAtivado = false;

        ProcessaMaterialIluminado(MAtexObjSetasD, false, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjSetasDT1, false, tiposTexturasAcesas.lanternas);

        ProcessaMaterialIluminado(MAtexObjSetasDF1, false, tiposTexturasAcesas.lanternas);

        try
        {
            objluzSetaDireita.SetActive(false);
            objluzSetaEsquerda.SetActive(false);
        }
        catch
        {
        }

        try
        {
            objluzSetaDireitaF1.SetActive(false);
            objluzSetaEsquerdaF1.SetActive(false);
        }
        catch
        {
        }

        ProcessaMaterialIluminado(MAtexObjSetasE, false, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjSetasET1, false, tiposTexturasAcesas.lanternas);

        ProcessaMaterialIluminado(MAtexObjSetasEF1, false, tiposTexturasAcesas.lanternas);

        ProcessaMaterialIluminado(MAtexPaiSetas, false, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexPaiSetasD, false, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexPaiSetasE, false, tiposTexturasAcesas.painel);

        ProcessaMaterialIluminado(MAtexPaiSetasF1, false, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexPaiSetasDF1, false, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexPaiSetasEF1, false, tiposTexturasAcesas.painel);
    }

    void LigaDesligaLimpadores()
    {

    }

    /// <summary>
    /// Applies the flag for interior light 1, 2 or 3 to its materials in all copies, then to its
    /// light objects. In the usarLuzLeveNoBusao mode, light 1 drives one shared light per copy, and
    /// lights 2 and 3 change only their materials. Any other number does nothing.
    /// </summary>
    void LigaDesligaLuzInterna(int numeroDaLuz)
    {
        switch (numeroDaLuz)
        {
            case 1:
                {
                    ProcessaMaterialIluminado(MAtexObjLuzInterna1, luzInterna1Ativada, tiposTexturasAcesas.lampadas);
                    ProcessaMaterialIluminado(MAtexObjLuzInterna1T1, luzInterna1Ativada, tiposTexturasAcesas.lampadas);

                    ProcessaMaterialIluminado(MAtexObjLuzInterna1F1, luzInterna1Ativada, tiposTexturasAcesas.lampadas);

                    try
                    {
                        if (CyveviaMobileControls.usarLuzLeveNoBusao())
                        {
                            try
                            {
                                objLuzInternaUnicaMobile.SetActive(luzInterna1Ativada);
                            }
                            catch { }

                            try
                            {
                                objLuzInternaUnicaMobileF1.SetActive(luzInterna1Ativada);
                            }
                            catch { }

                            try
                            {
                                objLuzInternaUnicaMobileT1.SetActive(luzInterna1Ativada);
                            }
                            catch { }
                        }
                        else
                        {
                            try
                            {
                                objluzInterna1.SetActive(luzInterna1Ativada);
                            }
                            catch
                            {
                            }

                            try
                            {
                                objluzInterna1F1.SetActive(luzInterna1Ativada);
                            }
                            catch { }

                            try
                            {
                                objluzInterna1T1.SetActive(luzInterna1Ativada);
                            }
                            catch { }
                        }
                    }
                    catch { }

                    break;
                }
            case 2:
                {
                    ProcessaMaterialIluminado(MAtexObjLuzInterna2, luzInterna2Ativada, tiposTexturasAcesas.lampadas);
                    ProcessaMaterialIluminado(MAtexObjLuzInterna2T1, luzInterna2Ativada, tiposTexturasAcesas.lampadas);

                    ProcessaMaterialIluminado(MAtexObjLuzInterna2F1, luzInterna2Ativada, tiposTexturasAcesas.lampadas);

                    try
                    {
                        if (!CyveviaMobileControls.usarLuzLeveNoBusao())
                        {
                            try
                            {
                                objluzInterna2.SetActive(luzInterna2Ativada);
                            }
                            catch
                            {
                            }

                            try
                            {
                                objluzInterna2F1.SetActive(luzInterna2Ativada);
                            }
                            catch
                            {
                            }

                            try
                            {
                                objluzInterna2T1.SetActive(luzInterna2Ativada);
                            }
                            catch { }
                        }
                    }
                    catch { }

                    break;
                }
            case 3:
                {
                    ProcessaMaterialIluminado(MAtexObjLuzInterna3, luzInterna3Ativada, tiposTexturasAcesas.lampadas);
                    ProcessaMaterialIluminado(MAtexObjLuzInterna3T1, luzInterna3Ativada, tiposTexturasAcesas.lampadas);

                    ProcessaMaterialIluminado(MAtexObjLuzInterna3F1, luzInterna3Ativada, tiposTexturasAcesas.lampadas);

                    try
                    {
                        if (!CyveviaMobileControls.usarLuzLeveNoBusao())
                        {
                            try
                            {
                                objluzInterna3.SetActive(luzInterna3Ativada);
                            }
                            catch { }
                            try
                            {
                                objluzInterna3F1.SetActive(luzInterna3Ativada);
                            }
                            catch { }

                            try
                            {
                                objluzInterna3T1.SetActive(luzInterna3Ativada);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch { }

                    break;
                }
        }
    }

    /// <summary>
    /// Clears every light flag after calling DesligaTodasAsSetas. The materials follow because
    /// ProcessaMaterialIluminado treats everything as unlit while onibusLigado is false.
    /// </summary>
    void DesligaTodasAsLuzes()
    {
        DesligaTodasAsSetas();

        farolAltoAceso = false;
        farolBaixoAceso = false;

        setaDireitaAtivada = false;
        setaEsquerdaAtivada = false;
        piscaAlertaAtivado = false;

        limpadoresAtivados = false;

        luzInterna1Ativada = false;
        luzInterna2Ativada = false;
        luzInterna3Ativada = false;
    }

    /// <summary>
    /// Applies the current onibusLigado. It plays the electric on or off sound and, for EVP5, the
    /// motor sound. On power-off it clears all light flags. Finally it lights or darkens the
    /// interior material in all copies.
    /// </summary>
    void LigaDesligaOnibus()
    {
        if (onibusLigado)
        {
            TocaSom(ASsomLigandoEletrica);

            if (scriptCarroTipo == tipoControleCarro.EVP5)
            {
                LigaDesligaMotorEVP5();
            }
        }
        else
        {
            TocaSom(ASsomDesligandoEletrica);

            if (scriptCarroTipo == tipoControleCarro.EVP5)
            {
                LigaDesligaMotorEVP5();
            }

            DesligaTodasAsLuzes();
        }

        ProcessaMaterialIluminado(MAtexObjetosAcesosBusaoLigado, onibusLigado, tiposTexturasAcesas.interior);
        ProcessaMaterialIluminado(MAtexObjetosAcesosBusaoLigadoT1, onibusLigado, tiposTexturasAcesas.interior);

        ProcessaMaterialIluminado(MAtexObjetosAcesosBusaoLigadoF1, onibusLigado, tiposTexturasAcesas.interior);
    }

    /// <summary>
    /// Only EVP5 plays these here, because its motor follows the electric switch; for Vehicle
    /// Physics, Update plays them when the engine state changes.
    /// </summary>
    void LigaDesligaMotorEVP5()
    {
        if (scriptCarroTipo == tipoControleCarro.EVP5)
        {
            if (onibusLigado)
            {
                TocaSom(ASsomLigandoMotor);
            }
            else
            {
                TocaSom(ASsomDesligandoMotor);
            }
        }
    }

    /// <summary>
    /// Enables each mirror camera from its preference. The side mirrors' far clip is set to 70 % of
    /// distanciaVisivel, or to 50 % when otimizarEspelhos is 1; with the default 300 that gives 210
    /// or 150. The middle mirror keeps its own far clip.
    /// </summary>
    void AtualizaEspelhosMobile()
    {
        try
        {
            camEspEsq.SetActive(usarEspelhoEsq);
        }
        catch { }

        try
        {
            camEspDir.SetActive(usarEspelhoDir);
        }
        catch { }

        try
        {
            camEspMeio.SetActive(usarEspelhoMeio);
        }
        catch { }

        float distVisEspelho = CyveviaPrefs.GetFloat("distanciaVisivel", 300);
        float distVisEspelhoXtremo = (distVisEspelho * 0.7f);

        if (CyveviaPrefs.GetInt("otimizarEspelhos", 0) == 1)
        {
            distVisEspelhoXtremo = (distVisEspelho * 0.5f);
        }

        try
        {
            camEspEsq.GetComponent<Camera>().farClipPlane = distVisEspelhoXtremo;
        }
        catch { }

        try
        {
            camEspDir.GetComponent<Camera>().farClipPlane = distVisEspelhoXtremo;
        }
        catch { }
    }

    /// <summary>
    /// Validator and turnstile sounds do not restart while already playing, so quick repeated calls
    /// produce a single sound.
    /// </summary>
    public void TocaValidador()
    {
        if (ASsomValidador && !ASsomValidador.isPlaying)
            TocaSom(ASsomValidador);
    }

    public void TocaCatraca()
    {
        if (ASsomCatraca && !ASsomCatraca.isPlaying)
            TocaSom(ASsomCatraca);
    }

    /// <summary>
    /// Rings at most once per latch. If an exit door is open, the request is latched without any
    /// sound, so the bell stays silent until jaTocouCampainha is reset.
    /// </summary>
    public void TocaCampainha()
    {
        if (jaTocouCampainha)
            return;

        if (scritptPortas.TemPortaDeSaidaAberta())
        {
            jaTocouCampainha = true;
        }
        else
        {
            jaTocouCampainha = true;
            TocaSom(ASsomCampainha);
        }
    }

    /// <summary>
    /// Air-brake release sound; Update calls this when a deep brake press is released.
    /// </summary>
    public void TocaFreioPisada()
    {
        TocaSom(ASsomFreioPisada);
    }

    /// <summary>
    /// Runs before Start. It finds the two legacy shaders, caches back-end components, configures
    /// the Vehicle Physics gearbox, reads preferences, caches part transforms and materials, and
    /// loads the total distance. Start and the per-frame code rely on this having run first.
    /// </summary>
    void Awake()
    {
        // Shaders are found by name. A material's current shader is compared with these two to
        // tell lit from unlit.
        shaderLegacyNormal = Shader.Find("Diffuse");
        shaderLegacyAceso = Shader.Find("Self-Illumin/Diffuse");

        if (scriptCarroTipo == tipoControleCarro.EVP5)
        {
            try
            {
                scriptDirigivel = GetComponent<EVP.VehicleController>();
            }
            catch { }

            try
            {
                scriptAudio = GetComponent<EVP.VehicleAudioCyvevia>();
            }
            catch { }

            try
            {
                scriptInput = GetComponent<EVP.VehicleStandardInputCyvevia>();
            }
            catch { }
        }

        if (scriptCarroTipo == tipoControleCarro.VPPRO)
        {
            try
            {
                scriptDirigivelVP = GetComponent<VPVehicleController>();
            }
            catch { }
            try
            {
                scriptAudioVP = GetComponent<VPAudio>();
            }
            catch { }
            try
            {
                scriptInputVP = GetComponent<VPStandardInputCyvevia>();
            }
            catch { }
            try
            {
                vpBase = GetComponent<VehicleBase>();
            }
            catch { }

            // Unless ehMod is set, the Vehicle Physics gearbox follows ehCambioManual. A manual
            // box gets a friction clutch only when the usarEmbreagem preference is 1, otherwise a
            // torque converter; an automatic box always gets a torque converter. This block has no
            // try, so a null scriptDirigivelVP raises an exception that ends Awake here.
            if (ehMod == false)
            {
                bool ehCambioManual = this.ehCambioManual;
                bool usarEmbreagem = CyveviaPrefs.GetInt("usarEmbreagem", 0) == 1;

                if (ehCambioManual)
                {
                    scriptDirigivelVP.gearbox.type = Gearbox.Type.Manual;

                    if (usarEmbreagem)
                        scriptDirigivelVP.clutch.type = VehiclePhysics.Engine.ClutchType.DiskFriction;
                    else
                        scriptDirigivelVP.clutch.type = VehiclePhysics.Engine.ClutchType.TorqueConverter;
                }
                else
                {
                    scriptDirigivelVP.gearbox.type = Gearbox.Type.Automatic;
                    scriptDirigivelVP.clutch.type = VehiclePhysics.Engine.ClutchType.TorqueConverter;
                }
            }
        }

        try
        {
            scritptPortas = GetComponent<CYVEVIACtrlPortasPeds>();
        }
        catch { }

        try
        {
            // Logs a setup hint when the body rigidbody is missing and debug logging is on.
            // Reading its mass then throws, and massaPadraoDoBusao stays 0.
            if (corpoRigido == null && Zebug.Zebugar)
                Zebug.LogError("FAVOR CONFIGURAR O CORPORIGIDO NO SCRIPT CyveviaControlesBus!");

            massaPadraoDoBusao = corpoRigido.mass;
        }
        catch { }

        try
        {
            if (jointArticulado1 == null)
                jointArticulado1 = GetComponent<ConfigurableJoint>();
        }
        catch { }

        // With particles disabled, the exhaust object is destroyed; usarParticulas then keeps
        // ProcessaAnimacoesLentas from touching it.
        usarParticulas = CyveviaPrefs.GetInt("particulasJogador", 0) == 1;

        if (!usarParticulas)
            Destroy(fumacaEscapamento.gameObject);

        // Mirror preferences default to off; AtualizaEspelhosMobile applies them immediately.
        usarEspelhoEsq = CyveviaPrefs.GetInt("retrovisorEsq", 0) == 1;
        usarEspelhoDir = CyveviaPrefs.GetInt("retrovisorDir", 0) == 1;
        usarEspelhoMeio = CyveviaPrefs.GetInt("retrovisorMeio", 0) == 1;

        AtualizaEspelhosMobile();
        // Caches the part transforms and per-renderer materials that the light and gauge code
        // works on. References changed after this call are not picked up until it runs again.
        AtualizaVariaveisDosObjetos();

        temAnjoDaGuarda = CyveviaPrefs.GetInt("travaDasPortas", 1) == 1;

        try
        {
            // With cabecaMove set to 0, the driver camera's parent loses its HingeJoint and
            // Rigidbody, so that joint no longer moves the camera. Missing components throw, and
            // the catch ignores it.
            if (CyveviaPrefs.GetInt("cabecaMove", 1) == 0)
            {
                Destroy(posicaoCamF1.parent.gameObject.GetComponent<HingeJoint>());
                Destroy(posicaoCamF1.parent.gameObject.GetComponent<Rigidbody>());
            }
        }
        catch
        {

        }

        // When reflections are enabled, a reflection probe prefab is loaded from Resources and
        // parented at the bus origin with no rotation.
        if (CyveviaMobileControls.usarReflexos)
        {
            refProbe = Instantiate(Resources.Load("refProbeReflexosBus") as GameObject);
            refProbe.transform.SetParent(transform);
            refProbe.transform.localPosition = Vector3.zero;
            refProbe.transform.localRotation = Quaternion.identity;
        }

        cameraAtual = Camera.main;
        // The total distance is stored per selected bus under DPT_ followed by the bus preference
        // (default pbc), and OnDestroy writes it back.
        distPercorridaTotal = CyveviaPrefs.GetFloat("DPT_" + CyveviaPrefs.GetString("bus", "pbc"), 0);
    }

    /// <summary>
    /// Creates a camera on the second display that copies the main camera's HDR, MSAA, FOV, clip
    /// planes, rendering path and culling mask. It is untagged, so Camera.main keeps returning the
    /// original camera. Whether or not a second display exists, usarCamera2 then clears the F1
    /// cockpit references.
    /// </summary>
    void CriaCamera2()
    {
        if (usarCamera2 == true)
        {
            if (Display.displays.Length > 1)
            {
                camera2obj = new GameObject();
                camera2obj.name = "cam2";
                camera2 = camera2obj.AddComponent<Camera>();
                camera2.targetDisplay = 1;
                camera2.tag = "Untagged";

                camera2.allowHDR = cameraAtual.allowHDR;
                camera2.allowMSAA = cameraAtual.allowMSAA;
                camera2.fieldOfView = cameraAtual.fieldOfView;
                camera2.farClipPlane = cameraAtual.farClipPlane;
                camera2.nearClipPlane = cameraAtual.nearClipPlane;
                camera2.renderingPath = cameraAtual.renderingPath;
                camera2.cullingMask = cameraAtual.cullingMask;

                Display.displays[1].Activate();
                temCamera2 = true;
            }
        }

        if (usarCamera2 == true)
        {
            DestroiTudoF1();
        }
    }

    /// <summary>
    /// Persists the running total whenever this component is destroyed, including when its scene
    /// unloads.
    /// </summary>
    void OnDestroy()
    {
        CyveviaPrefs.SetFloat("DPT_" + CyveviaPrefs.GetString("bus", "pbc"), distPercorridaTotal);
    }

    /// <summary>
    /// Only drops the references to the F1 cockpit and panel objects. The objects, and any
    /// materials already cached from them, stay as they are.
    /// </summary>
    void DestroiTudoF1()
    {
        pecaVolanteF1 = null;
        btpFreioDeMaoF1 = null;
        btPiscaAlertaF1 = null;
        btpPorta1DirF1 = null;
        btpPorta2DirF1 = null;
        btpPorta3DirF1 = null;
        btpPorta4DirF1 = null;
        btpPorta1EsqF1 = null;
        btpPorta2EsqF1 = null;
        btpPorta3EsqF1 = null;
        btpPorta4EsqF1 = null;
        btpLimpadoresF1 = null;
        btpLuzInterna1F1 = null;
        btpLuzInterna2F1 = null;
        btpLuzInterna3F1 = null;
        btpLuzInterna4F1 = null;
        btNF1 = null;
        btDF1 = null;
        btRF1 = null;
        texPainelAcesoF1 = null;
        texPaiSetasF1 = null;
        texPaiSetasDF1 = null;
        texPaiSetasEF1 = null;
        texPaiBateriaF1 = null;
        texPaiFreioMaoLuzF1 = null;
        texPaiFarolBaixoF1 = null;
        texPaiFarolAltoF1 = null;
        texPaiParadaSolicitadaF1 = null;
    }

    /// <summary>
    /// Caches the transforms of the steering wheel and needles, plus a material instance for every
    /// light and panel renderer of the base, T1 and F1 sets. Each lookup has its own try, so a
    /// missing part leaves only its own field null, which ProcessaMaterialIluminado then ignores.
    /// </summary>
    void AtualizaVariaveisDosObjetos()
    {
        try
        {
            transformVolante = pecaVolante.transform;
        }
        catch { }

        try
        {
            transformPntVelocidade = pntVelocidade.transform;
        }
        catch { }

        try
        {
            transformPntRPM = pntRPM.transform;
        }
        catch { }

        //MATERIAIS DAS SETAS, FAROIS ETC
        try
        {
            MAtexLanternasAcesas = texLanternasAcesas.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjetosAcesosBusaoLigado = texObjetosAcesosBusaoLigado.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzFarolAlto = texObjLuzFarolAlto.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzFarolBaixo = texObjLuzFarolBaixo.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasE = texObjSetasE.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasD = texObjSetasD.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasRe = texObjSetasRe.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasFreio = texObjSetasFreio.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasFreio2 = texObjSetasFreio2.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzInterna1 = texObjLuzInterna1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzInterna2 = texObjLuzInterna2.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzInterna3 = texObjLuzInterna3.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjParadaSolicitada = texObjParadaSolicitada.GetComponent<Renderer>().material;
        }
        catch { }

        //T1
        try
        {
            MAtexLanternasAcesasT1 = texLanternasAcesasT1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjetosAcesosBusaoLigadoT1 = texObjetosAcesosBusaoLigadoT1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzFarolAltoT1 = texObjLuzFarolAltoT1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzFarolBaixoT1 = texObjLuzFarolBaixoT1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasET1 = texObjSetasET1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasDT1 = texObjSetasDT1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasReT1 = texObjSetasReT1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasFreioT1 = texObjSetasFreioT1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasFreio2T1 = texObjSetasFreio2T1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzInterna1T1 = texObjLuzInterna1T1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzInterna2T1 = texObjLuzInterna2T1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzInterna3T1 = texObjLuzInterna3T1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjParadaSolicitadaT1 = texObjParadaSolicitadaT1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MApntVelocidade = pntVelocidade.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MApntRPM = pntRPM.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MApntNaoAnimados = pntNaoAnimados.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPainelAceso = texPainelAceso.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiSetas = texPaiSetas.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiSetasD = texPaiSetasD.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiSetasE = texPaiSetasE.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiBateria = texPaiBateria.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiFreioMaoLuz = texPaiFreioMaoLuz.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiFarolBaixo = texPaiFarolBaixo.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiFarolAlto = texPaiFarolAlto.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiParadaSolicitada = texPaiParadaSolicitada.GetComponent<Renderer>().material;
        }
        catch { }




        //F1

        try
        {
            transformVolanteF1 = pecaVolanteF1.transform;
        }
        catch { }

        try
        {
            transformPntVelocidadeF1 = pntVelocidadeF1.transform;
        }
        catch { }

        try
        {
            transformPntRPMF1 = pntRPMF1.transform;
        }
        catch { }


        //MATERIAIS DAS SETAS, FAROIS ETC
        try
        {
            MAtexLanternasAcesasF1 = texLanternasAcesasF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjetosAcesosBusaoLigadoF1 = texObjetosAcesosBusaoLigadoF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzFarolAltoF1 = texObjLuzFarolAltoF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzFarolBaixoF1 = texObjLuzFarolBaixoF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasEF1 = texObjSetasEF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasDF1 = texObjSetasDF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasReF1 = texObjSetasReF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasFreioF1 = texObjSetasFreioF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjSetasFreio2F1 = texObjSetasFreio2F1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzInterna1F1 = texObjLuzInterna1F1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzInterna2F1 = texObjLuzInterna2F1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjLuzInterna3F1 = texObjLuzInterna3F1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexObjParadaSolicitadaF1 = texObjParadaSolicitadaF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MApntVelocidadeF1 = pntVelocidadeF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MApntRPMF1 = pntRPMF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MApntNaoAnimadosF1 = pntNaoAnimadosF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPainelAcesoF1 = texPainelAcesoF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiSetasF1 = texPaiSetasF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiSetasDF1 = texPaiSetasDF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiSetasEF1 = texPaiSetasEF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiBateriaF1 = texPaiBateriaF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiFreioMaoLuzF1 = texPaiFreioMaoLuzF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiFarolBaixoF1 = texPaiFarolBaixoF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiFarolAltoF1 = texPaiFarolAltoF1.GetComponent<Renderer>().material;
        }
        catch { }

        try
        {
            MAtexPaiParadaSolicitadaF1 = texPaiParadaSolicitadaF1.GetComponent<Renderer>().material;
        }
        catch { }
    }

    /// <summary>
    /// Called only while the interior camera is active. It turns the steering wheel by 720 degrees
    /// per unit of steer, then maps speed and RPM onto each needle in two halves: the first half of
    /// the range rotates from the start rotation to the middle one, the second half from middle to
    /// maximum. For example, 90 km/h on the 120 km/h scale gives 0.75, so the needle sits halfway
    /// between middle and maximum. Quaternion.Slerp clamps its parameter, so readings past full
    /// scale stay at maximum.
    /// </summary>
    void AnimaPonteiros()
    {
        if (ehMod)
        {
            if (rotateSteeringWheelOnY)
                transformVolante.localRotation = Quaternion.Euler(0, busSteer * 720.0f, 0);
            else if (rotateSteeringWheelOnZ)
                transformVolante.localRotation = Quaternion.Euler(0, 0, busSteer * 720.0f);
            else if (rotateSteeringWheelOnX)
                transformVolante.localRotation = Quaternion.Euler(busSteer * 720.0f, 0, 0);
        }
        else
        {
            if (scriptCarroTipo == tipoControleCarro.EVP5)
            {
                // EVP5 reads steer straight from the controller; a steer of 0.25 gives 180 degrees
                // on z.
                volanteRotacionadoEulerAngles.z = scriptDirigivel.steerInput * 720.0f;
            }
            else
            {
                volanteRotacionadoEulerAngles.z = busSteer * 720.0f;
            }

            try
            {
                transformVolante.localEulerAngles = volanteRotacionadoEulerAngles;
            }
            catch { }

            try
            {
                transformVolanteF1.localEulerAngles = volanteRotacionadoEulerAngles;
            }
            catch { }
        }

        try
        {
            if (scriptCarroTipo == tipoControleCarro.EVP5)
            {
                // EVP5 divides speed by the controller's top forward speed; the other back end
                // uses a fixed 120 km/h scale.
                speedFactor = scriptDirigivel.speed / scriptDirigivel.maxSpeedForward;
            }
            else
            {
                speedFactor = speedkmh / 120f;
            }

            if (speedFactor <= 0.5f)
            {
                relativeRotation = Quaternion.Slerp(rotLocalPntVelocidadeStart, rotLocalPntVelocidadeMid, speedFactor * 2f);
            }
            else
            {
                relativeRotation = Quaternion.Slerp(rotLocalPntVelocidadeMid, rotLocalPntVelocidadeMaximo, (speedFactor - 0.5f) * 2f);
            }

            transformPntVelocidade.localRotation = relativeRotation;
        }
        catch { }

        try
        {
            // With Vehicle Physics the maximum is fixed at 4000, so 1000 rpm gives 0.25 and a
            // Slerp from start to middle at 0.5. A zero maximum gives a float infinity or NaN
            // here, not an exception.
            rpmFactor = busRPM / busMaxRPM;

            if (speedkmh >= 0)
            {

                if (0.5f >= rpmFactor)
                {
                    relativeRotation = Quaternion.Slerp(rotLocalPntRPMStart, rotLocalPntRPMMid, rpmFactor * 2f);
                }
                else
                {
                    relativeRotation = Quaternion.Slerp(rotLocalPntRPMMid, rotLocalPntRPMMaximo, (rpmFactor - 0.5f) * 2f);
                }

                transformPntRPM.localRotation = relativeRotation;
            }
        }
        catch { }



        //F1
        try
        {
            // The same mapping is repeated for the F1 needles, using the base set's reference
            // rotations.
            if (scriptCarroTipo == tipoControleCarro.EVP5)
            {
                speedFactor = scriptDirigivel.speed / scriptDirigivel.maxSpeedForward;
            }
            else
            {
                speedFactor = speedkmh / 120f;
            }

            if (speedFactor <= 0.5f)
            {
                relativeRotation = Quaternion.Slerp(rotLocalPntVelocidadeStart, rotLocalPntVelocidadeMid, speedFactor * 2f);
            }
            else
            {
                relativeRotation = Quaternion.Slerp(rotLocalPntVelocidadeMid, rotLocalPntVelocidadeMaximo, (speedFactor - 0.5f) * 2f);
            }

            transformPntVelocidadeF1.localRotation = relativeRotation;
        }
        catch { }

        try
        {
            rpmFactor = busRPM / busMaxRPM;

            if (speedkmh >= 0)
            {

                if (0.5f >= rpmFactor)
                {
                    relativeRotation = Quaternion.Slerp(rotLocalPntRPMStart, rotLocalPntRPMMid, rpmFactor * 2f);
                }
                else
                {
                    relativeRotation = Quaternion.Slerp(rotLocalPntRPMMid, rotLocalPntRPMMaximo, (rpmFactor - 0.5f) * 2f);
                }

                transformPntRPMF1.localRotation = relativeRotation;
            }
        }
        catch { }
    }

    /// <summary>
    /// Acts on buttons the frame they are released. Only the first released button in this else-if
    /// chain is handled in a frame, so a second button released in the same frame is dropped. Gear
    /// buttons are checked separately, and only for EVP5.
    /// </summary>
    void ProcessaInput()
    {
        if (Input.GetButtonUp(CyveviaInputConstants.strTurnOnElectric))
        {
            ClicouLigaDesligaOnibus();
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strHighBeam))
        {
            ClicouFarolAlto();
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strLowBeam))
        {
            ClicouFarolBaixo();
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strLeftBlinker))
        {
            ClicouSetaEsquerda();
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strRightBlinker))
        {
            ClicouSetaDireita();
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strTurnOffBlinkers))
        {
            DesligaTodasAsSetas();
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strEmergencyLights))
        {
            ClicouPiscaAlerta();
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strInternalLights1))
        {
            ClicouLuzInterna1();
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strInternalLights2))
        {
            ClicouLuzInterna2();
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strInternalLights3))
        {
            ClicouLuzInterna3();
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strHandbrake))
        {
            ClicouFreioDeMao();
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strAirConditioning))
        {
            ClicouArCondicionado();
        }

        if (scriptCarroTipo == tipoControleCarro.EVP5)
        {
            if (Input.GetButtonUp(CyveviaInputConstants.strAutomaticNeutral))
            {
                ClicouMarchaN();
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strAutomaticDrive))
            {
                ClicouMarchaD();
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strAutomaticReverse))
            {
                ClicouMarchaR();
            }
        }
    }

    /// <summary>
    /// With the interior camera active, the needles animate and each enabled mirror camera renders
    /// only while its position projects inside the main camera's viewport, with x and y within
    /// 0..1. Outside the cab, all three mirror cameras are switched off.
    /// </summary>
    void ProcessaCameraInterna()
    {
        if (CyveviaMobileControls.ehCameraInterna)
        {
            AnimaPonteiros();

            camEspMeio.SetActive(usarEspelhoMeio);

            if (usarEspelhoEsq)
            {
                posicaoEspelhoEsqViewport = cameraAtual.WorldToViewportPoint(camEspEsq.transform.position);

                if (Mathf.Clamp01(posicaoEspelhoEsqViewport.x) == posicaoEspelhoEsqViewport.x && Mathf.Clamp01(posicaoEspelhoEsqViewport.y) == posicaoEspelhoEsqViewport.y)
                {
                    camEspEsq.SetActive(usarEspelhoEsq);
                }
                else
                {
                    camEspEsq.SetActive(false);
                }
            }

            if (usarEspelhoDir)
            {
                posicaoEspelhoDirViewport = cameraAtual.WorldToViewportPoint(camEspDir.transform.position);

                if (Mathf.Clamp01(posicaoEspelhoDirViewport.x) == posicaoEspelhoDirViewport.x && Mathf.Clamp01(posicaoEspelhoDirViewport.y) == posicaoEspelhoDirViewport.y)
                {
                    camEspDir.SetActive(usarEspelhoDir);
                }
                else
                {
                    camEspDir.SetActive(false);
                }
            }

            if (usarEspelhoMeio)
            {
                posicaoEspelhoMeioViewport = cameraAtual.WorldToViewportPoint(camEspMeio.transform.position);

                if (Mathf.Clamp01(posicaoEspelhoMeioViewport.x) == posicaoEspelhoMeioViewport.x && Mathf.Clamp01(posicaoEspelhoMeioViewport.y) == posicaoEspelhoMeioViewport.y)
                {
                    camEspMeio.SetActive(usarEspelhoMeio);
                }
                else
                {
                    camEspMeio.SetActive(false);
                }
            }
        }
        else
        {
            camEspEsq.SetActive(false);
            camEspDir.SetActive(false);
            camEspMeio.SetActive(false);
        }
    }

    /// <summary>
    /// Stationary test run in the physics step. EVP5 allows up to 0.01 m/s of drift, while Vehicle
    /// Physics requires exactly zero; podeMoverOrigin copies the result.
    /// </summary>
    void FixedUpdate()
    {
        if (scriptCarroTipo == tipoControleCarro.EVP5)
        {
            tahParado = speedAbsoluta <= 0.01f ? true : false;
        }
        else
        {
            tahParado = speedAbsoluta == 0 ? true : false;
        }

        podeMoverOrigin = tahParado;
    }

    /// <summary>
    /// Each frame: copy telemetry from the active back end, track brake release, compute the
    /// passenger-voice flags, read buttons, run the timed light passes, mirrors and sounds, then
    /// add the distance moved since the last frame.
    /// </summary>
    void Update()
    {
        if (scriptCarroTipo == tipoControleCarro.EVP5)
        {
            // The magnitude is already non-negative; multiplying by 3.6 converts m/s to km/h.
            speedAbsoluta = Mathf.Abs(corpoRigido.velocity.magnitude);
            speedkmh = Mathf.Abs((speedAbsoluta * 3.6f));

            // EVP5 takes RPM and gear from the audio component and the pedals from the controller.
            // The same gear value fills both the automatic and the manual field.
            busRPM = scriptAudio.simulatedEngineRpm;
            busMaxRPM = scriptAudio.engine.maxRpm;
            busSteer = scriptDirigivel.steerInput;
            busAcelerador = scriptDirigivel.throttleInput;
            busFreio = scriptDirigivel.brakeInput;
            busFreioDeMao = scriptDirigivel.handbrakeInput;
            busMarchaAutomatica = scriptAudio.m_gear;
            busMarchaManual = scriptAudio.m_gear;
        }
        else
        {
            // The Vehicle Physics data bus returns integers. Speed and RPM are divided by 1000 and
            // the inputs by 10000 to give the floats used here, and the RPM gauge maximum is fixed
            // at 4000.
            speedAbsoluta = Mathf.Abs(vpBase.data.Get(VehiclePhysics.Channel.Vehicle, VehiclePhysics.VehicleData.Speed) / 1000.0f);
            speedkmh = Mathf.Abs((speedAbsoluta * 3.6f));
            busRPM = (vpBase.data.Get(VehiclePhysics.Channel.Vehicle, VehiclePhysics.VehicleData.EngineRpm) / 1000.0f);
            busMaxRPM = 4000f;
            busSteer = vpBase.data.Get(VehiclePhysics.Channel.Input, VehiclePhysics.InputData.Steer) / 10000.0f;
            busAcelerador = vpBase.data.Get(VehiclePhysics.Channel.Input, VehiclePhysics.InputData.Throttle) / 10000.0f;
            busFreio = vpBase.data.Get(VehiclePhysics.Channel.Input, VehiclePhysics.InputData.Brake) / 10000.0f;
            busFreioDeMao = vpBase.data.Get(VehiclePhysics.Channel.Input, VehiclePhysics.InputData.Handbrake) / 10000.0f;
            busMarchaAutomatica = vpBase.data.Get(VehiclePhysics.Channel.Input, VehiclePhysics.InputData.AutomaticGear);
            busMarchaManual = vpBase.data.Get(VehiclePhysics.Channel.Input, 5);

            motorTavaLigado = motorLigado;
            motorLigado = vpBase.data.Get(VehiclePhysics.Channel.Vehicle, 3) == 1;

            // Edge detection on the engine flag plays the start or stop sound once per change, not
            // every frame.
            if (motorTavaLigado == true && motorLigado == false)
            {
                TocaSom(ASsomDesligandoMotor);
            }
            else if (motorTavaLigado == false && motorLigado == true)
            {
                TocaSom(ASsomLigandoMotor);
            }
        }



        // Braking counts only with the throttle released. For example, brake 0.7 sets both flags;
        // when the brake returns to 0, the air-brake sound plays once and both flags clear.
        // Pressing the throttle while braking clears them without any sound.
        if (busFreio > 0 && busAcelerador <= 0)
        {
            tavaFreiando = true;

            if (busFreio > 0.5f)
                tavaFreiandoFundo = true;
        }
        else if (busFreio == 0 && tavaFreiando == true)
        {
            if (tavaFreiandoFundo == true)
            {
                TocaFreioPisada();
                tavaFreiandoFundo = false;
            }

            tavaFreiando = false;

        }
        else
        {
            tavaFreiandoFundo = false;
            tavaFreiando = false;
        }

        if (temScriptVoz)
        {
            try
            {
                // Slow driving means staying between 7 and 30 km/h continuously for more than 15
                // s; leaving that band resets the timer.
                veSeTahDevagar = (speedkmh >= 7 && speedkmh <= 30);

                if (veSeTahDevagar)
                {
                    contadorTahDevagar += Time.deltaTime;
                }
                else
                {
                    contadorTahDevagar = 0f;
                }

                float tempoMinimoDevagar = 15f;

                if (contadorTahDevagar > tempoMinimoDevagar)
                {
                    // Casts from the bus origin along its forward axis, up to 30 units. A hit on
                    // an object tagged AIBus or CYVEVIAForceAIStop excuses the slow driving.
                    posicaoCentroRaioBus = transform.TransformPoint(0, 0, 0);
                    forwardRay = transform.TransformDirection(Vector3.forward) * 30;

                    if (Physics.Raycast(posicaoCentroRaioBus, forwardRay, out hitFrente, 30))
                    {

                        if (hitFrente.collider.gameObject.CompareTag("AIBus") || hitFrente.collider.gameObject.CompareTag("CYVEVIAForceAIStop"))
                        {
                            temCarroOuSemaforoAFrente = true;
                        }
                        else
                        {
                            temCarroOuSemaforoAFrente = false;
                        }
                    }
                    else
                    {
                        temCarroOuSemaforoAFrente = false;
                    }

                }
                else
                {
                    temCarroOuSemaforoAFrente = false;
                }

                if (temCarroOuSemaforoAFrente)
                {
                    tahDevagar = false;
                }
                else
                {
                    tahDevagar = contadorTahDevagar >= tempoMinimoDevagar;
                }

                // Too fast means 70 km/h or more, with no time requirement.
                tahMuitoRapido = speedkmh >= 70;

                // Harsh braking means brake at 0.95 or more above 20 km/h for 1.5 s. With the
                // handbrake flag also on, each frame adds a full second, so the threshold is
                // reached within two frames.
                if (busFreio >= 0.95f && speedkmh >= 20f)
                {
                    contadorFreioBrusco += Time.deltaTime;

                    if (freioDeMaoAtivado)
                        contadorFreioBrusco += 1;

                }
                else
                {
                    contadorFreioBrusco = 0;
                }

                tahFreiandoBruscamente = (contadorFreioBrusco >= 1.5f);

            }
            catch
            {

            }
        }

        ProcessaInput();

        // The slow pass (brake and reverse lamps, exhaust) runs once every 0.5 s. The fast blink
        // pass runs on every frame in the 0.1–0.5 s part of each cycle, so the blinker timer
        // advances only on those frames.
        contadorSegundosTicTac += Time.deltaTime;

        if (contadorSegundosTicTac >= 0.5f)
        {
            contadorSegundosTicTac = 0;

            ProcessaLuzesLentas();
            ProcessaAnimacoesLentas();
        }
        else if (contadorSegundosTicTac >= 0.1f)
        {
            ProcessaLuzesRapidas();
        }

        ProcessaCameraInterna();
        ProcessaSom();

        // Distance is added every frame, so a teleport also counts unless AcertaUltimaPosicao is
        // called right after the bus is moved.
        float distPerc = Vector3.Distance(this.transform.position, ultimaPosicao);

        distPercorrida += distPerc;
        distPercorridaTotal += distPerc;

        AcertaUltimaPosicao();
    }

    /// <summary>
    /// Public so that code moving the bus can reset the reference point and keep the jump out of
    /// both distance totals.
    /// </summary>
    public void AcertaUltimaPosicao()
    {
        ultimaPosicao = this.transform.position;
    }

    /// <summary>
    /// Freezes or releases all three bodies. Freezing caches each body's linear and angular
    /// velocity; releasing adds the cached values as an instant velocity change. The cache is never
    /// cleared, so each release must follow its own freeze, or the old velocity is added a second
    /// time.
    /// </summary>
    public void SetRigidBodiesAsKinematic(bool isKinematic)
    {
        if (corpoRigido != null)
        {
            corpoRigido.isKinematic = isKinematic;

            if (isKinematic)
            {
                m_velocity = corpoRigido.velocity;
                m_angularVelocity = corpoRigido.angularVelocity;
            }
            else
            {
                // Reapply cached velocities to this object and all joined ones
                corpoRigido.AddForce(m_velocity, ForceMode.VelocityChange);
                corpoRigido.AddTorque(m_angularVelocity, ForceMode.VelocityChange);
            }
        }

        if (corpoRigidoT1 != null)
        {
            corpoRigidoT1.isKinematic = isKinematic;

            if (isKinematic)
            {
                m_velocityT1 = corpoRigidoT1.velocity;
                m_angularVelocityT1 = corpoRigidoT1.angularVelocity;
            }
            else
            {
                // Reapply cached velocities to this object and all joined ones
                corpoRigidoT1.AddForce(m_velocityT1, ForceMode.VelocityChange);
                corpoRigidoT1.AddTorque(m_angularVelocityT1, ForceMode.VelocityChange);
            }
        }

        if (corpoRigidoT2 != null)
        {
            corpoRigidoT2.isKinematic = isKinematic;

            if (isKinematic)
            {
                m_velocityT2 = corpoRigidoT2.velocity;
                m_angularVelocityT2 = corpoRigidoT2.angularVelocity;
            }
            else
            {
                // Reapply cached velocities to this object and all joined ones
                corpoRigidoT2.AddForce(m_velocityT2, ForceMode.VelocityChange);
                corpoRigidoT2.AddTorque(m_angularVelocityT2, ForceMode.VelocityChange);
            }
        }
    }

    /// <summary>
    /// Swings the left outer wiper arm. While tiktakLimpador is true, the counter grows and the arm
    /// eases toward the swung angle; when the counter reaches tempoLimpador the phase flips, and
    /// the counter runs back down to 0 while the arm eases toward the rest pose. Each frame Slerp
    /// covers tempoLimpador × deltaTime of the remaining angle, about 1.3 % at 60 fps.
    /// </summary>
    void ProcessaLimpadores()
    {
        bool limpadorVaiEsqPraDir = true;

        if (tiktakLimpador)
        {
            contadorTmepoLimpador += Time.deltaTime;

            if (contadorTmepoLimpador >= tempoLimpador)
                tiktakLimpador = false;

            if (limpadorVaiEsqPraDir)
            {
                targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(rotacaoXpadrao, grausGirarBracoExtEsq, rotacaoZpadrao);
            }
            else
            {
                targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(0, 0, 0);
            }

            bracoLimpadorExternoEsq.transform.localRotation = Quaternion.Slerp(bracoLimpadorExternoEsq.transform.localRotation, targetRotBracoLimpadorEsquerdoExt, tempoLimpador * Time.deltaTime);
        }
        else
        {
            contadorTmepoLimpador -= Time.deltaTime;

            if (contadorTmepoLimpador <= 0)
                tiktakLimpador = true;


            if (limpadorVaiEsqPraDir)
            {
                targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(rotacaoXpadrao, rotacaoYpadrao, rotacaoZpadrao);
            }
            else
            {
                targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(0, 0, 0);
            }

            bracoLimpadorExternoEsq.transform.localRotation = Quaternion.Slerp(bracoLimpadorExternoEsq.transform.localRotation, targetRotBracoLimpadorEsquerdoExt, tempoLimpador * Time.deltaTime);
        }
    }

    /// <summary>
    /// Slow lamp pass, every 0.5 s: brake lamps, reverse lamps and sound, and the open-door flag
    /// that sets the air-conditioning volume. Everything sits in one try, so a failure stops the
    /// rest of the pass, including the temPortaAberta update.
    /// </summary>
    void ProcessaLuzesLentas()
    {
        try
        {
            if (scriptCarroTipo == tipoControleCarro.EVP5)
            {
                luzDeFreioMaisForteAtivada = scriptDirigivel.brakeInput > 0 || freioDeMaoAtivado || scriptDirigivel.handbrakeInput > 0;
            }
            else
            {
                luzDeFreioMaisForteAtivada = busFreio > 0 || freioDeMaoAtivado || busFreioDeMao > 0;
            }

            if (luzDeFreioMaisForteAtivada)
            {
                try
                {
                    objluzFreio.SetActive(true);
                }
                catch
                {
                }

                ProcessaMaterialIluminado(MAtexObjSetasFreio, true, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreio2, true, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreioT1, true, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreio2T1, true, tiposTexturasAcesas.lanternas);

                ProcessaMaterialIluminado(MAtexObjSetasFreioF1, true, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreio2F1, true, tiposTexturasAcesas.lanternas);
            }
            else
            {
                try
                {
                    objluzFreio.SetActive(false);
                }
                catch
                {
                }

                // With the brakes released, the first brake lamp material follows the low beams,
                // so it stays lit as a tail lamp while the headlights are on; the second brake
                // material goes dark.
                ProcessaMaterialIluminado(MAtexObjSetasFreio, farolBaixoAceso, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreio2, false, tiposTexturasAcesas.lanternas);

                ProcessaMaterialIluminado(MAtexObjSetasFreioT1, farolBaixoAceso, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreio2T1, false, tiposTexturasAcesas.lanternas);

                ProcessaMaterialIluminado(MAtexObjSetasFreioF1, farolBaixoAceso, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreio2F1, false, tiposTexturasAcesas.lanternas);
            }

            // Reverse detection per back end: EVP5 uses NDR 2, and Vehicle Physics uses manual
            // gear -1 or automatic gear 2, depending on ehCambioManual.
            if (scriptCarroTipo == tipoControleCarro.EVP5)
            {
                luzDeReAtivada = (NDR == 2);
            }
            else
            {
                if (ehCambioManual)
                {
                    luzDeReAtivada = (busMarchaManual == -1);
                }
                else
                {
                    luzDeReAtivada = (busMarchaAutomatica == 2);
                }
            }

            if (luzDeReAtivada)
                ProcessContinuousAudio(ASsomDeRe);
            else
                StopAudio(ASsomDeRe);

            try
            {
                objluzRe.SetActive(luzDeReAtivada);
            }
            catch
            {
            }

            try
            {
                objluzReF1.SetActive(luzDeReAtivada);
            }
            catch { }

            ProcessaMaterialIluminado(MAtexObjSetasRe, luzDeReAtivada, tiposTexturasAcesas.lanternas);
            ProcessaMaterialIluminado(MAtexObjSetasReT1, luzDeReAtivada, tiposTexturasAcesas.lanternas);

            ProcessaMaterialIluminado(MAtexObjSetasReF1, luzDeReAtivada, tiposTexturasAcesas.lanternas);

            temPortaAberta = scritptPortas.TemAlgumaPortaAberta();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Fast blink pass. The countdown loses only the time of frames on which this runs, restarts at
    /// 1 when it drops below zero, and lights the lamps while above 0.4. About 0.4 s of every 0.5 s
    /// cycle is counted, so one on/off cycle lasts roughly 1.25 s of real time, lit for about 60 %
    /// of it.
    /// </summary>
    void ProcessaLuzesRapidas()
    {
        contadorTimer -= Time.deltaTime;

        if (contadorTimer < 0)
            contadorTimer = 1;

        if (contadorTimer > 0.4f)
        {
            luzPiscando = true;
        }
        else
        {
            luzPiscando = false;
        }

        // Hazards take precedence; the single-side blinkers are handled only in the else branch,
        // while the hazard flag is off.
        if (piscaAlertaAtivado)
        {
            try
            {
                objluzSetaDireita.SetActive(luzPiscando);
                objluzSetaEsquerda.SetActive(luzPiscando);
            }
            catch
            {
            }

            try
            {
                objluzSetaDireitaF1.SetActive(luzPiscando);
                objluzSetaEsquerdaF1.SetActive(luzPiscando);
            }
            catch { }

            ProcessaMaterialIluminado(MAtexObjSetasD, luzPiscando, tiposTexturasAcesas.lanternas);
            ProcessaMaterialIluminado(MAtexObjSetasE, luzPiscando, tiposTexturasAcesas.lanternas);

            ProcessaMaterialIluminado(MAtexObjSetasDT1, luzPiscando, tiposTexturasAcesas.lanternas);
            ProcessaMaterialIluminado(MAtexObjSetasET1, luzPiscando, tiposTexturasAcesas.lanternas);

            ProcessaMaterialIluminado(MAtexObjSetasDF1, luzPiscando, tiposTexturasAcesas.lanternas);
            ProcessaMaterialIluminado(MAtexObjSetasEF1, luzPiscando, tiposTexturasAcesas.lanternas);

            ProcessaMaterialIluminado(MAtexPaiSetas, luzPiscando, tiposTexturasAcesas.painel);
            ProcessaMaterialIluminado(MAtexPaiSetasD, luzPiscando, tiposTexturasAcesas.painel);
            ProcessaMaterialIluminado(MAtexPaiSetasE, luzPiscando, tiposTexturasAcesas.painel);

            ProcessaMaterialIluminado(MAtexPaiSetasF1, luzPiscando, tiposTexturasAcesas.painel);
            ProcessaMaterialIluminado(MAtexPaiSetasDF1, luzPiscando, tiposTexturasAcesas.painel);
            ProcessaMaterialIluminado(MAtexPaiSetasEF1, luzPiscando, tiposTexturasAcesas.painel);
        }
        else
        {
            if (acabouDeDesativarPiscaAlerta)
            {

                try
                {
                    objluzSetaDireita.SetActive(false);
                    objluzSetaEsquerda.SetActive(false);
                }
                catch
                {
                }

                try
                {
                    objluzSetaDireitaF1.SetActive(false);
                    objluzSetaEsquerdaF1.SetActive(false);
                }
                catch { }

                ProcessaMaterialIluminado(MAtexObjSetasD, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasE, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasDT1, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasET1, false, tiposTexturasAcesas.lanternas);

                ProcessaMaterialIluminado(MAtexObjSetasDF1, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasEF1, false, tiposTexturasAcesas.lanternas);

                ProcessaMaterialIluminado(MAtexPaiSetas, false, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetasD, false, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetasE, false, tiposTexturasAcesas.painel);

                ProcessaMaterialIluminado(MAtexPaiSetasF1, false, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetasDF1, false, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetasEF1, false, tiposTexturasAcesas.painel);

                acabouDeDesativarPiscaAlerta = false;
            }

            // If both side flags were somehow set, left wins. Its trigger is enabled and the right
            // one disabled, and only the left lamps blink.
            if (setaEsquerdaAtivada)
            {
                trgSetaEsquerda.SetActive(true);
                trgSetaDireita.SetActive(false);

                ProcessaMaterialIluminado(MAtexObjSetasE, luzPiscando, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasET1, luzPiscando, tiposTexturasAcesas.lanternas);

                ProcessaMaterialIluminado(MAtexPaiSetasE, luzPiscando, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetas, luzPiscando, tiposTexturasAcesas.painel);

                ProcessaMaterialIluminado(MAtexObjSetasEF1, luzPiscando, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexPaiSetasEF1, luzPiscando, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetasF1, luzPiscando, tiposTexturasAcesas.painel);

                try
                {
                    objluzSetaEsquerda.SetActive(luzPiscando);
                }
                catch
                {
                }

                try
                {
                    objluzSetaEsquerdaF1.SetActive(luzPiscando);
                }
                catch { }
            }
            else if (setaDireitaAtivada)
            {
                trgSetaEsquerda.SetActive(false);
                trgSetaDireita.SetActive(true);

                ProcessaMaterialIluminado(MAtexObjSetasD, luzPiscando, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasDT1, luzPiscando, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexPaiSetasD, luzPiscando, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetas, luzPiscando, tiposTexturasAcesas.painel);

                ProcessaMaterialIluminado(MAtexObjSetasDF1, luzPiscando, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexPaiSetasDF1, luzPiscando, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetasF1, luzPiscando, tiposTexturasAcesas.painel);

                try
                {
                    objluzSetaDireita.SetActive(luzPiscando);
                }
                catch
                {
                }

                try
                {
                    objluzSetaDireitaF1.SetActive(luzPiscando);
                }
                catch { }
            }
            else
            {
                // After a blinker is switched off, one pass darkens every blinker lamp and panel
                // light and clears the flag; later passes only keep both triggers disabled.
                if (acabouDeDesativarAsSetas)
                {
                    ProcessaMaterialIluminado(MAtexObjSetasE, false, tiposTexturasAcesas.lanternas);
                    ProcessaMaterialIluminado(MAtexObjSetasET1, false, tiposTexturasAcesas.lanternas);
                    ProcessaMaterialIluminado(MAtexPaiSetasE, false, tiposTexturasAcesas.painel);

                    ProcessaMaterialIluminado(MAtexObjSetasD, false, tiposTexturasAcesas.lanternas);
                    ProcessaMaterialIluminado(MAtexObjSetasDT1, false, tiposTexturasAcesas.lanternas);
                    ProcessaMaterialIluminado(MAtexPaiSetasD, false, tiposTexturasAcesas.painel);

                    ProcessaMaterialIluminado(MAtexPaiSetas, false, tiposTexturasAcesas.painel);

                    ProcessaMaterialIluminado(MAtexObjSetasEF1, false, tiposTexturasAcesas.lanternas);
                    ProcessaMaterialIluminado(MAtexPaiSetasEF1, false, tiposTexturasAcesas.painel);

                    ProcessaMaterialIluminado(MAtexObjSetasDF1, false, tiposTexturasAcesas.lanternas);
                    ProcessaMaterialIluminado(MAtexPaiSetasDF1, false, tiposTexturasAcesas.painel);
                    ProcessaMaterialIluminado(MAtexPaiSetasF1, false, tiposTexturasAcesas.painel);

                    try
                    {
                        objluzSetaDireita.SetActive(false);
                        objluzSetaEsquerda.SetActive(false);
                    }
                    catch
                    {
                    }

                    try
                    {
                        objluzSetaDireitaF1.SetActive(false);
                        objluzSetaEsquerdaF1.SetActive(false);
                    }
                    catch { }

                    acabouDeDesativarAsSetas = false;
                }
                else
                {
                    trgSetaEsquerda.SetActive(false);
                    trgSetaDireita.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Exhaust emission follows the throttle: throttle times 3, floored at 0.3, then times 30. So
    /// throttle 0 gives 9 particles per second, 0.5 gives 45 and full throttle gives 90. With the
    /// engine off, the effect is hidden and its emission zeroed.
    /// </summary>
    void ProcessaAnimacoesLentas()
    {
        try
        {
            if (usarParticulas && fumacaEscapamento)
            {
                if (motorLigado)
                {
                    fumacaEscapamento.gameObject.SetActive(true);

                    float valorAceleracao = busAcelerador * 3f;

                    if (valorAceleracao < 0.3f)
                        valorAceleracao = 0.3f;

                    valorAceleracao *= 30f;

                    fumacaEscapamento.emissionRate = valorAceleracao;
                }
                else
                {
                    fumacaEscapamento.gameObject.SetActive(false);
                    fumacaEscapamento.emissionRate = 0;
                }
            }
        }
        catch { }
    }

    /// <summary>
    /// Per-frame looped sounds. Each section is switched on or off by its clip field, which
    /// CriaOsAudioSources clears when the matching preference is off. Volumes go through
    /// ProcessContinuousAudio with ratio 1 and minVolume 0, so the value passed as maximum is the
    /// volume actually used.
    /// </summary>
    void ProcessaSom()
    {
        if (somFreioRaspando)
        {
            if (busAcelerador > 0)
            {
                contadorSomFreio = 0;
            }
            else
            {
                // The scrape builds while braking above 0.25 with the throttle released, stopping
                // just above 5. Otherwise it decays at the same rate, and any throttle resets it
                // to zero at once.
                if (tavaFreiando && busFreio > 0.25f)
                {
                    if (contadorSomFreio <= 5)
                    {
                        contadorSomFreio += Time.deltaTime;
                    }
                }
                else
                {
                    if (contadorSomFreio > 0)
                    {
                        contadorSomFreio -= Time.deltaTime;

                        if (contadorSomFreio < 0)
                            contadorSomFreio = 0;
                    }
                    else
                    {
                        contadorSomFreio = 0;
                    }
                }
            }

            // Plays between 0.25 and 50 km/h once the counter passes 0.5. The volume is the
            // counter divided by 8, so 2 s of braking gives 0.25 and the cap gives about 0.63.
            vaiTocarFreioRaspando = (contadorSomFreio > 0.5f && speedkmh < 50 && speedkmh >= 0.25f);

            if (vaiTocarFreioRaspando)
            {
                volumeFreioRaspando = Mathf.Clamp01(contadorSomFreio / 8f);
                ProcessContinuousAudio(ASsomFreioRaspando, 1f, 1f, 1f, 0f, volumeFreioRaspando);
            }
            else
            {
                StopAudio(ASsomFreioRaspando);
            }
        }

        // After TocaBarulheiraBump, the second rattle follows speed/30 times the remaining
        // countdown, clamped and halved: at 15 km/h with 2 s left, clamp01(1) × 0.5 = 0.5. Without
        // a bump it plays continuously at speed/800, which is 0.1 at 80 km/h, and stops at 8 km/h
        // or below, where the value is 0.01 or less.
        if (somBarulhosCarroceria1)
        {
            somBarulhosCarroceria1Volume = Mathf.Clamp01(speedkmh / speedkmhMax) * 0.5f;

            if (contadorBarulheiraBump > 0)
            {
                contadorBarulheiraBump -= Time.deltaTime;

                if (contadorBarulheiraBump < 0)
                    contadorBarulheiraBump = 0;
                else
                {
                    somBarulhosCarroceria2Volume = Mathf.Clamp01(speedkmh / 30f * contadorBarulheiraBump) * 0.5f;

                    if (somBarulhosCarroceria2Volume > 0.01f)
                        ProcessContinuousAudio(ASsomBarulhosCarroceria2, 1f, 1f, 1f, 0f, somBarulhosCarroceria2Volume);
                }
            }
            else
            {
                somBarulhosCarroceria2Continuo = Mathf.Clamp01(speedkmh / 800f);

                if (somBarulhosCarroceria2Continuo > 0.01f)
                {
                    ProcessContinuousAudio(ASsomBarulhosCarroceria2, 1f, 1f, 1f, 0f, somBarulhosCarroceria2Continuo);
                }
                else
                {
                    StopAudio(ASsomBarulhosCarroceria2);
                }

            }
        }

        if (somPassageirosConversando)
        {
            // Chatter starts at seven passengers, with volume n/150 capped at 0.2: 15 passengers
            // give 0.1, and 30 or more give 0.2.
            if (qtdePassageirosNoBusao >= 7)
            {
                somPassageirosConversandoVolume = Mathf.Clamp(qtdePassageirosNoBusao / 150f, 0, 0.2f);

                ProcessContinuousAudio(ASsomPassageirosConversando, 1f, 1f, 1f, 0f, somPassageirosConversandoVolume);
            }
            else
            {
                StopAudio(ASsomPassageirosConversando);
            }
        }

        // Air-conditioning loop volume: step 1 plays at 0.3, or 0.5 with a door open; step 2 plays
        // at 0.6, or 0.8. At step 0 nothing here runs, so both sources stay as
        // ClicouArCondicionado left them, stopped.
        float volumeSomArCondicionado = 1;

        if (ehPraTocarArCondicionado1)
        {
            if (temPortaAberta)
            {
                volumeSomArCondicionado = 0.5f;
            }
            else
            {
                volumeSomArCondicionado = 0.3f;
            }

            ProcessContinuousAudio(ASsomArCondicionado1, 1f, 1f, 1f, 0f, volumeSomArCondicionado);
        }
        else if (ehPraTocarArCondicionado2)
        {
            if (temPortaAberta)
            {
                volumeSomArCondicionado = 0.8f;
            }
            else
            {
                volumeSomArCondicionado = 0.6f;
            }

            ProcessContinuousAudio(ASsomArCondicionado2, 1f, 1f, 1f, 0f, volumeSomArCondicionado);
        }
    }

    /// <summary>
    /// Adds passenger mass, or removes it with negative kg. Once the passenger count is zero or
    /// less, the mass snaps back to the value from Awake: from a default of 12000, adding 75 gives
    /// 12075, but with a count of 0 the result is 12000. The count has to be updated before this
    /// call for the reset to apply.
    /// </summary>
    public void AlteraMassaBusao(float kg)
    {
        try
        {
            corpoRigido.mass += kg;

            if(qtdePassageirosNoBusao <= 0)
            {
                corpoRigido.mass = massaPadraoDoBusao;
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Starts a rattle burst of 1.3 to 3.5 s; ProcessaSom counts it down and scales the second
    /// rattle by it.
    /// </summary>
    public void TocaBarulheiraBump()
    {
        contadorBarulheiraBump = Random.Range(1.3f, 3.5f);
    }

    /// <summary>
    /// Ignition toggle. It flips power, and for EVP5 the motor flag follows; LigaDesligaOnibus then
    /// plays the sounds and refreshes the materials.
    /// </summary>
    public void ClicouLigaDesligaOnibus()
    {
        onibusLigado = !onibusLigado;

        if (scriptCarroTipo == tipoControleCarro.EVP5)
        {
            motorLigado = onibusLigado;
        }

        LigaDesligaOnibus();
    }

    /// <summary>
    /// Gear buttons act only for EVP5 with power on: they set NDR and play the gear click.
    /// </summary>
    public void ClicouMarchaN()
    {
        if (scriptCarroTipo == tipoControleCarro.EVP5 && onibusLigado == true)
        {
            NDR = 0;
            TocaSom(ASsomLigaBotaoDeMarcha);
        }
    }

    public void TocaSomGenericoPortas()
    {

    }

    /// <summary>
    /// Stops both of this door's sources before playing, so an opening sound cuts off a closing one
    /// that is still playing, and vice versa.
    /// </summary>
    public void TocaSomPorta1Abrindo()
    {
        ASsomPorta1Abre.Stop();
        ASsomPorta1Fecha.Stop();
        TocaSom(ASsomPorta1Abre);
    }

    public void TocaSomPorta2Abrindo()
    {
        ASsomPorta2Abre.Stop();
        ASsomPorta2Fecha.Stop();
        TocaSom(ASsomPorta2Abre);
    }

    public void TocaSomPorta3Abrindo()
    {
        ASsomPorta3Abre.Stop();
        ASsomPorta3Fecha.Stop();
        TocaSom(ASsomPorta3Abre);
    }

    public void TocaSomPorta1Fechando()
    {
        ASsomPorta1Abre.Stop();
        ASsomPorta1Fecha.Stop();
        TocaSom(ASsomPorta1Fecha);
    }

    public void TocaSomPorta2Fechando()
    {
        ASsomPorta2Abre.Stop();
        ASsomPorta2Fecha.Stop();
        TocaSom(ASsomPorta2Fecha);
    }

    public void TocaSomPorta3Fechando()
    {
        ASsomPorta3Abre.Stop();
        ASsomPorta3Fecha.Stop();
        TocaSom(ASsomPorta3Fecha);
    }

    public void ClicouMarchaD()
    {
        if (scriptCarroTipo == tipoControleCarro.EVP5 && onibusLigado == true)
        {
            NDR = 1;
            TocaSom(ASsomLigaBotaoDeMarcha);
        }
    }

    public void ClicouMarchaR()
    {
        if (scriptCarroTipo == tipoControleCarro.EVP5 && onibusLigado == true)
        {
            NDR = 2;
            TocaSom(ASsomLigaBotaoDeMarcha);
        }
    }

    /// <summary>
    /// Hazard toggle, ignored without power. It plays an on or off click plus the switch sound,
    /// then LigaDesligaPisca starts or clears the blinkers.
    /// </summary>
    public void ClicouPiscaAlerta()
    {
        if (onibusLigado == false)
            return;

        piscaAlertaAtivado = !piscaAlertaAtivado;

        if (piscaAlertaAtivado)
        {
            TocaSom(ASsomLigaBotaoGenerico);
        }
        else
        {
            TocaSom(ASsomDesligaBotaoGenerico);
        }

        TocaSom(ASsomBotoesFaroisESetas);

        LigaDesligaPisca();
    }

    /// <summary>
    /// Pressing the active side turns it off. Pressing a new side first clears all blinkers,
    /// hazards included, then selects this side. The switch sound plays in both cases.
    /// </summary>
    public void ClicouSetaDireita()
    {
        if (onibusLigado == false)
            return;

        if (setaDireitaAtivada)
        {
            StopAudio(ASsomDasSetas);
            setaDireitaAtivada = false;
        }
        else
        {
            DesligaTodasAsSetas();

            setaDireitaAtivada = true;
            setaFoiProLado = 1;
            contadorResetSetas = 0;
        }

        TocaSom(ASsomBotoesFaroisESetas);

        LigaDesligaSetaDireita();
    }

    public void ClicouSetaEsquerda()
    {
        if (onibusLigado == false)
            return;

        if (setaEsquerdaAtivada)
        {
            StopAudio(ASsomDasSetas);
            setaEsquerdaAtivada = false;
        }
        else
        {
            DesligaTodasAsSetas();

            setaEsquerdaAtivada = true;
            setaFoiProLado = -1;
            contadorResetSetas = 0;
        }

        TocaSom(ASsomBotoesFaroisESetas);

        LigaDesligaSetaEsquerda();
    }

    /// <summary>
    /// The handbrake works without power, but its panel light is lit only while powered, because
    /// ProcessaMaterialIluminado forces unlit otherwise. The brake lamps pick up the flag on the
    /// next slow pass.
    /// </summary>
    public void ClicouFreioDeMao()
    {
        freioDeMaoAtivado = !freioDeMaoAtivado;

        if (freioDeMaoAtivado)
        {
            TocaSom(ASsomFreioDeMaoLigando);
        }
        else
        {
            TocaSom(ASsomFreioDeMaoDesLigando);
        }

        ProcessaMaterialIluminado(MAtexPaiFreioMaoLuz, freioDeMaoAtivado, tiposTexturasAcesas.painel);

        ProcessaMaterialIluminado(MAtexPaiFreioMaoLuzF1, freioDeMaoAtivado, tiposTexturasAcesas.painel);
    }

    /// <summary>
    /// Without power the high beam is forced off, yet the switch click still plays.
    /// </summary>
    public void ClicouFarolAlto()
    {
        if (onibusLigado == false)
        {
            farolAltoAceso = false;
        }
        else
        {
            farolAltoAceso = !farolAltoAceso;
        }

        TocaSom(ASsomBotoesFaroisESetas);

        LigaDesligaFarolAlto();
    }

    /// <summary>
    /// Cycles 0, 1, 2 and back to 0, only with power on and both setup flags true. Both loops are
    /// stopped after the change, so ProcessaSom restarts only the selected one on the next frame,
    /// at its own volume.
    /// </summary>
    public void ClicouArCondicionado()
    {
        if (temSomArCondicionado1 == false || temSomArCondicionado2 == false)
            return;

        if (onibusLigado == false)
            return;

        TocaSom(ASsomLigaBotaoGenerico);

        estadoArCondicionado++;

        if (estadoArCondicionado > 2)
            estadoArCondicionado = 0;

        switch (estadoArCondicionado)
        {
            case 0:
                {
                    ehPraTocarArCondicionado1 = false;
                    ehPraTocarArCondicionado2 = false;
                    break;
                }

            case 1:
                {
                    ehPraTocarArCondicionado1 = true;
                    ehPraTocarArCondicionado2 = false;
                    break;
                }

            case 2:
                {
                    ehPraTocarArCondicionado1 = false;
                    ehPraTocarArCondicionado2 = true;
                    break;
                }
        }

        try
        {
            StopAudio(ASsomArCondicionado1);
            StopAudio(ASsomArCondicionado2);
        }
        catch
        {

        }
    }

    public void ClicouFarolBaixo()
    {
        if (onibusLigado == false)
        {
            farolBaixoAceso = false;
        }
        else
        {
            farolBaixoAceso = !farolBaixoAceso;
        }

        TocaSom(ASsomBotoesFaroisESetas);

        LigaDesligaFarolBaixo();
    }

    /// <summary>
    /// Without power the flag is forced off silently; with power it toggles and plays an on or off
    /// click. LigaDesligaLuzInterna runs in both cases.
    /// </summary>
    public void ClicouLuzInterna1()
    {
        if (onibusLigado == false)
        {
            luzInterna1Ativada = false;
        }
        else
        {
            luzInterna1Ativada = !luzInterna1Ativada;

            if (luzInterna1Ativada)
            {
                TocaSom(ASsomLigaBotaoGenerico);
            }
            else
            {
                TocaSom(ASsomDesligaBotaoGenerico);
            }
        }

        LigaDesligaLuzInterna(1);
    }

    public void ClicouLuzInterna2()
    {
        if (onibusLigado == false)
        {
            luzInterna2Ativada = false;
        }
        else
        {
            luzInterna2Ativada = !luzInterna2Ativada;

            if (luzInterna2Ativada)
            {
                TocaSom(ASsomLigaBotaoGenerico);
            }
            else
            {
                TocaSom(ASsomDesligaBotaoGenerico);
            }
        }

        LigaDesligaLuzInterna(2);
    }

    public void ClicouLuzInterna3()
    {
        if (onibusLigado == false)
        {
            luzInterna3Ativada = false;
        }
        else
        {
            luzInterna3Ativada = !luzInterna3Ativada;

            if (luzInterna3Ativada)
            {
                TocaSom(ASsomLigaBotaoGenerico);
            }
            else
            {
                TocaSom(ASsomDesligaBotaoGenerico);
            }
        }

        LigaDesligaLuzInterna(3);
    }

    /// <summary>
    /// Switching on rings the bell, subject to TocaCampainha's latch. Panel indicators use the
    /// panel textures and the in-car signs use the stop-request textures, across all copies.
    /// </summary>
    public void LigaParadaSolicitada(bool ehPraLigar)
    {
        if (ehPraLigar)
        {
            TocaCampainha();
        }

        ProcessaMaterialIluminado(MAtexPaiParadaSolicitada, ehPraLigar, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexObjParadaSolicitada, ehPraLigar, tiposTexturasAcesas.paradaSolicitada);
        ProcessaMaterialIluminado(MAtexObjParadaSolicitadaT1, ehPraLigar, tiposTexturasAcesas.paradaSolicitada);

        ProcessaMaterialIluminado(MAtexPaiParadaSolicitadaF1, ehPraLigar, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexObjParadaSolicitadaF1, ehPraLigar, tiposTexturasAcesas.paradaSolicitada);

        try
        {
            objluzParadaSolicitada.SetActive(ehPraLigar);
            objluzParadaSolicitadaT1.SetActive(ehPraLigar);
        }
        catch
        {
        }

        try
        {
            objluzParadaSolicitadaF1.SetActive(ehPraLigar);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Texture families for ProcessaMaterialIluminado; each one selects one lit and one unlit
    /// texture field.
    /// </summary>
    enum tiposTexturasAcesas { paradaSolicitada, painel, ponteiros, interior, lampadas, lanternas };

    /// <summary>
    /// Shows a material lit or unlit. Power off forces unlit, and a null material is ignored. The
    /// shader and texture are written only when the shader differs from the target one, so repeated
    /// per-frame calls cost little, and a material already in the target state keeps its current
    /// texture. For example, lanternas with acende true switches to the self-illuminated shader
    /// with texLanternasExtAcesas.
    /// </summary>
    void ProcessaMaterialIluminado(Material materialPraAcender, bool acende, tiposTexturasAcesas tipo)
    {
        if (!onibusLigado)
            acende = false;

        if (materialPraAcender == null)
            return;

        Texture tempTexturaX = null;

        switch (tipo)
        {
            case tiposTexturasAcesas.paradaSolicitada:
                {
                    if (acende)
                        tempTexturaX = imgParadaSolicitadaAcesa;
                    else
                        tempTexturaX = imgParadaSolicitadaApagada;

                    break;
                }

            case tiposTexturasAcesas.painel:
                {
                    if (acende)
                        tempTexturaX = imgPainelAceso;
                    else
                        tempTexturaX = imgPainelApagado;

                    break;
                }

            case tiposTexturasAcesas.ponteiros:
                {
                    if (acende)
                        tempTexturaX = imgPonteirosAcesos;
                    else
                        tempTexturaX = imgPonteirosApagados;

                    break;
                }

            case tiposTexturasAcesas.interior:
                {
                    if (acende)
                        tempTexturaX = imgInteriorAceso;
                    else
                        tempTexturaX = imgInteriorApagado;

                    break;
                }

            case tiposTexturasAcesas.lampadas:
                {
                    if (acende)
                        tempTexturaX = texLampadasAcesa;
                    else
                        tempTexturaX = texLampadasApagadas;

                    break;
                }

            case tiposTexturasAcesas.lanternas:
                {
                    if (acende)
                        tempTexturaX = texLanternasExtAcesas;
                    else
                        tempTexturaX = texLanternasExtApagadas;

                    break;
                }
        }

        if (acende)
        {
            if (materialPraAcender.shader != shaderLegacyAceso)
            {
                materialPraAcender.shader = shaderLegacyAceso;

                materialPraAcender.SetTexture("_MainTex", tempTexturaX);
            }
        }
        else
        {
            if (materialPraAcender.shader != shaderLegacyNormal)
            {
                materialPraAcender.shader = shaderLegacyNormal;

                materialPraAcender.SetTexture("_MainTex", tempTexturaX);
            }
        }
    }

    void StopAudio(AudioSource audio)
    {
        if (audio != null)
        {
            audio.Stop();
        }
    }

    /// <summary>
    /// Keeps a looping source playing, with pitch and volume interpolated by ratio. The calls in
    /// this class pass ratio 1, minVolume 0 and the target as maxVolume, so the volume equals the
    /// target exactly. Play is called only when the source is not already playing, so the clip is
    /// not restarted each frame.
    /// </summary>
    void ProcessContinuousAudio(
        AudioSource audio,
        float ratio = 1.0f,
        float minPitch = 1.0f, float maxPitch = 1.0f,
        float minVolume = 1.0f, float maxVolume = 1.0f
    )
    {
        if (audio == null)
        {
            return;
        }

        audio.pitch = Mathf.Lerp(minPitch, maxPitch, ratio);
        audio.volume = Mathf.Lerp(minVolume, maxVolume, ratio);

        if (!audio.isPlaying)
        {
            audio.Play();
        }

        audio.loop = true;
    }

    /// <summary>
    /// Same as ProcessContinuousAudio but sets only the pitch, leaving the volume untouched.
    /// </summary>
    void ProcessContinuousAudioPitch(
        AudioSource audio,
        float ratio = 1.0f,
        float minPitch = 1.0f, float maxPitch = 1.0f
    )
    {
        if (audio == null)
        {
            return;
        }

        audio.pitch = Mathf.Lerp(minPitch, maxPitch, ratio);

        if (!audio.isPlaying)
        {
            audio.Play();
        }

        audio.loop = true;
    }

    /// <summary>
    /// Eases the volume toward a target, rising with changeRateUp and falling with changeRateDown.
    /// Each frame it covers deltaTime × rate of the gap: a gap of 0.5 at rate 4 and 60 fps moves
    /// about 0.033. The source must not be null.
    /// </summary>
    void ProcessVolume(AudioSource audio, float volume, float changeRateUp, float changeRateDown)
    {
        float changeR = (volume > audio.volume) ? changeRateUp : changeRateDown;

        audio.volume = Mathf.Lerp(audio.volume, volume, Time.deltaTime * changeR);
    }

    /// <summary>
    /// Speed-driven loop. Below cutoutSpeed it stops. Between cutoutSpeed and minSpeed, pitch moves
    /// from cutoutPitch to minPitch and volume from 0 to minVolume. Above minSpeed, both move from
    /// their minimum to their maximum, clamped at maxSpeed. For example, cutout 1, min 5 and speed
    /// 3 give ratio 0.5 and half of minVolume.
    /// </summary>
    void ProcessSpeedBasedAudio(
        AudioSource audio, float speed,
        float cutoutSpeed, float minSpeed, float maxSpeed,
        float cutoutPitch, float minPitch, float maxPitch,
        float minVolume, float maxVolume
    )
    {
        if (audio == null)
        {
            return;
        }

        // Cut off when stopped
        if (speed < cutoutSpeed)
        {
            if (audio.isPlaying)
            {
                audio.Stop();
            }
        }
        else
        {
            if (speed < minSpeed)
            {
                float ratio = Mathf.InverseLerp(cutoutSpeed, minSpeed, speed);

                audio.pitch = Mathf.Lerp(cutoutPitch, minPitch, ratio);
                audio.volume = Mathf.Lerp(0.0f, minVolume, ratio);
            }
            else
            {
                float ratio = Mathf.InverseLerp(minSpeed, maxSpeed, speed);

                audio.pitch = Mathf.Lerp(minPitch, maxPitch, ratio);
                audio.volume = Mathf.Lerp(minVolume, maxVolume, ratio);
            }

            if (!audio.isPlaying)
            {
                audio.Play();
            }

            audio.loop = true;
        }
    }


    /// <summary>
    /// Turns the driver camera half a degree about its local y axis per call, by a negative angle
    /// for positive sentido. The value stored is the quaternion's y component, which
    /// LoadBancoPosicoes and CentralizaPosicaoRotacaoCameraMotorista pass to RotacaoMotorista.
    /// </summary>
    public void SetBancoGiroHoriozntal(int sentido)
    {
        float sentidoRot = 0;

        if (sentido > 0)
        {
            sentidoRot = -0.5f;
        }
        else
        {
            sentidoRot = +0.5f;
        }

        posicaoCamF1.Rotate(new Vector3(0, sentidoRot, 0), Space.Self);
        posicaoMotoristaRotY = posicaoCamF1.localRotation.y;
    }

    /// <summary>
    /// Same as the horizontal turn, but about the local x axis, storing the quaternion's x
    /// component.
    /// </summary>
    public void SetBancoGiroVertical(int sentido)
    {
        float sentidoRot = 0;

        if (sentido > 0)
        {
            sentidoRot = -0.5f;
        }
        else
        {
            sentidoRot = +0.5f;
        }

        posicaoCamF1.Rotate(new Vector3(sentidoRot, 0, 0), Space.Self);
        posicaoMotoristaRotX = posicaoCamF1.localRotation.x;
    }

    /// <summary>
    /// Reapplies the stored offsets and rotation values rather than zero, snapping the camera back
    /// to the last seat set or loaded.
    /// </summary>
    public void CentralizaPosicaoRotacaoCameraMotorista()
    {
        Vector3 tempPosVec3 = Vector3.zero;
        tempPosVec3.x = posicaoMotoristaPosX;
        tempPosVec3.y = posicaoMotoristaPosY;
        tempPosVec3.z = posicaoMotoristaPosZ;
        posicaoCamF1.localPosition = tempPosVec3;

        posicaoCamF1.localRotation = Cyvevia.CYVEVIAControlesBus.RotacaoMotorista(posicaoMotoristaRotX, posicaoMotoristaRotY);
    }

    /// <summary>
    /// Moves the camera sideways by 0.05 units per step, updating the stored value in the same
    /// expression: posX 0.10 with sentido -1 becomes 0.05. The change persists only after
    /// SalvaBancoPosicoes.
    /// </summary>
    public void SetBancoLados(int sentido)
    {
        Vector3 posicaoTemp = posicaoCamF1.localPosition;
        posicaoTemp.x = posicaoMotoristaPosX += (sentido * 0.05f);
        posicaoCamF1.localPosition = posicaoTemp;

        posicaoMotoristaPosX = posicaoCamF1.localPosition.x;
    }

    /// <summary>
    /// Adds sentido to the shared interior FOV and applies it. If applying throws, the FOV falls
    /// back to the default and is applied again.
    /// </summary>
    public void SetBancoAjusteFOV(int sentido)
    {
        try
        {
            CyveviaMobileControls.tempFOVinterior = CyveviaMobileControls.tempFOVinterior + sentido;
            scriptMobileControls.SetFovInterno();

        }
        catch
        {
            CyveviaMobileControls.tempFOVinterior = CyveviaMobileControls.defaultFOVinterior;
            scriptMobileControls.SetFovInterno();
        }
    }

    /// <summary>
    /// Moves the camera forward or back by 0.05 units per step, in the same way as SetBancoLados.
    /// </summary>
    public void SetBancoFrenteTras(int sentido)
    {
        Vector3 posicaoTemp = posicaoCamF1.localPosition;

        posicaoTemp.z = posicaoMotoristaPosZ += (sentido * 0.05f);
        posicaoCamF1.localPosition = posicaoTemp;

        posicaoMotoristaPosZ = posicaoCamF1.localPosition.z;
    }

    /// <summary>
    /// Moves the camera up or down by 0.05 units per step, in the same way as SetBancoLados.
    /// </summary>
    public void SetBancoCimaBaixo(int sentido)
    {
        Vector3 posicaoTemp = posicaoCamF1.localPosition;

        posicaoTemp.y = posicaoMotoristaPosY += (sentido * 0.05f);
        posicaoCamF1.localPosition = posicaoTemp;

        posicaoMotoristaPosY = posicaoCamF1.localPosition.y;
    }

    /// <summary>
    /// Keys are prefixed with this GameObject's name, so each differently named bus keeps its own
    /// seat and FOV; Save writes them out.
    /// </summary>
    public void SalvaBancoPosicoes()
    {
        CyveviaPrefs.SetFloat(this.gameObject.name + "_fovInt", CyveviaMobileControls.tempFOVinterior);
        CyveviaPrefs.SetFloat(this.gameObject.name + "_fovExt", CyveviaMobileControls.tempFOVexterior);
        CyveviaPrefs.SetFloat(this.gameObject.name + "_posX", posicaoMotoristaPosX);
        CyveviaPrefs.SetFloat(this.gameObject.name + "_posY", posicaoMotoristaPosY);
        CyveviaPrefs.SetFloat(this.gameObject.name + "_posZ", posicaoMotoristaPosZ);
        CyveviaPrefs.SetFloat(this.gameObject.name + "_rotX", posicaoMotoristaRotX);
        CyveviaPrefs.SetFloat(this.gameObject.name + "_rotY", posicaoMotoristaRotY);
        CyveviaPrefs.Save();
    }

    /// <summary>
    /// Zeroes the seat and restores the default FOVs, saves, then reloads, so the camera and FOV
    /// are applied through the normal load path.
    /// </summary>
    public void ResetBancoPosicoes()
    {
        posicaoCamF1.localPosition = Vector3.zero;
        posicaoCamF1.localRotation = Quaternion.identity;

        CyveviaMobileControls.tempFOVinterior = CyveviaMobileControls.defaultFOVinterior;
        CyveviaMobileControls.tempFOVexterior = CyveviaMobileControls.defaultFOVexterior;

        posicaoMotoristaPosX = 0;
        posicaoMotoristaPosY = 0;
        posicaoMotoristaPosZ = 0;
        posicaoMotoristaRotX = 0;
        posicaoMotoristaRotY = 0;

        SalvaBancoPosicoes();
        LoadBancoPosicoes();
    }

    /// <summary>
    /// Reads the FOVs and seat values, defaulting to the standard FOV and zero, applies the FOV,
    /// then positions and rotates the driver camera. Any failure, such as a missing
    /// scriptMobileControls, silently stops the rest of the load.
    /// </summary>
    public void LoadBancoPosicoes()
    {
        try
        {
            CyveviaMobileControls.tempFOVinterior = CyveviaPrefs.GetFloat(this.gameObject.name + "_fovInt", CyveviaMobileControls.defaultFOVinterior);
            CyveviaMobileControls.tempFOVexterior = CyveviaPrefs.GetFloat(this.gameObject.name + "_fovExt", CyveviaMobileControls.defaultFOVexterior);
            scriptMobileControls.SetFovInterno();

            posicaoMotoristaPosX = CyveviaPrefs.GetFloat(this.gameObject.name + "_posX", 0);
            posicaoMotoristaPosY = CyveviaPrefs.GetFloat(this.gameObject.name + "_posY", 0);
            posicaoMotoristaPosZ = CyveviaPrefs.GetFloat(this.gameObject.name + "_posZ", 0);
            posicaoMotoristaRotX = CyveviaPrefs.GetFloat(this.gameObject.name + "_rotX", 0);
            posicaoMotoristaRotY = CyveviaPrefs.GetFloat(this.gameObject.name + "_rotY", 0);

            Vector3 tempPosVec3 = Vector3.zero;
            tempPosVec3.x = posicaoMotoristaPosX;
            tempPosVec3.y = posicaoMotoristaPosY;
            tempPosVec3.z = posicaoMotoristaPosZ;
            posicaoCamF1.localPosition = tempPosVec3;

            posicaoCamF1.localRotation = Cyvevia.CYVEVIAControlesBus.RotacaoMotorista(posicaoMotoristaRotX, posicaoMotoristaRotY);
        }
        catch
        {
        }
    }

}
