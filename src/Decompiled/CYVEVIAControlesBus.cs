/*
 * Declares the state of a Unity MonoBehaviour that sits on a vehicle: references to its
 * Rigidbodies, a ConfigurableJoint, WheelColliders, vehicle controller and input components,
 * Lights, Shaders, Materials, MeshRenderers, Transforms, AudioSources and AudioClips, alongside
 * many bool flags, counters and readings. This declaration holds fields only, and its public
 * fields can be read and written by any script that holds a reference to the component. Unity
 * serializes public fields, so values set on a prefab or in a scene become their starting values.
 * Private fields are not serialized and start from their initializer or the type default on every
 * load. Header and HideInInspector only shape the Inspector and change nothing at runtime.
 */
using System;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using EVP;
using UnityEngine;
using VehiclePhysics;

namespace Cyvevia;

public partial class CYVEVIAControlesBus : MonoBehaviour
{
	/// <summary>
	/// Header draws a label above only the field it is attached to. The fields after it appear
	/// under that label in the Inspector until the next Header, so moving a field across a Header
	/// changes only how it is grouped.
	/// </summary>
	[Header("CONFIGS ANTIGAS NORMAIS")]
	public bool terceirizarAnimacoes;

	/// <summary>
	/// The six private Shader fields have no SerializeField, so Unity never saves them. They are
	/// null on every load until something assigns them at runtime.
	/// </summary>
	private Shader shaderStandard;

	private Shader shaderEmissive;

	private Shader shaderAdditive;

	private Shader shaderVertexLit;

	private Shader shaderDiffuse;

	private Shader shaderTransparentDiffuse;

	/// <summary>
	/// A public reference to another component. It is serialized, so a link made in the Inspector
	/// survives reloads, and it stays null if it is never assigned.
	/// </summary>
	public CyveviaSomMotorManager scriptRES;

	public bool ehMod;

	public bool useRealisticSoundScript;

	public bool ehCambioManual;

	public bool temLimitadorDeVelocidade;

	public tipoControleCarro scriptCarroTipo;

	public CYVEVIABusStop pontoQueOBusaoTah;

	public GameObject refProbe;

	public Rigidbody corpoRigido;

	public Rigidbody corpoRigidoT1;

	public Rigidbody corpoRigidoT2;

	public ConfigurableJoint jointArticulado1;

	public CyveviaMobileControls scriptMobileControls;

	/// <summary>
	/// Private and unserialized, so it starts at 0 and holds no value from the Inspector. Any
	/// baseline kept here exists only for the current run.
	/// </summary>
	private float massaPadraoDoBusao;

	/// <summary>
	/// Public floats like this one are serialized. A value left in the Inspector becomes the
	/// starting value, so a nonzero leftover would start the counter part-way.
	/// </summary>
	public float contadorTahParado;

	public bool tahPerdendoVelocidade;

	public bool tahGanhandoVelocidade;

	public bool proximoPontoEhEsquerda;

	public bool temNovaSuspensao;

	public bool temAnjoDaGuarda;

	/// <summary>
	/// Public bools default to false for a new component. Any value saved in the scene or prefab
	/// then overrides that default at load.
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

	public bool luzDeFreioMaisForteAtivada;

	public bool piscaAlertaAtivado;

	public bool acabouDeDesativarPiscaAlerta;

	public bool acabouDeDesativarAsSetas;

	public bool limpadoresAtivados;

	public bool limpadoresRapidosLigados;

	public bool limpadoresAtivados2;

	public bool limpadoresRapidosLigados2;

	public bool janelasAbertas;

	public bool janelaMotoristaAberta;

	public bool luzInterna1Ativada;

	public bool luzInterna2Ativada;

	public bool luzInterna3Ativada;

	public bool freioDeMaoAtivado;

	/// <summary>
	/// This field and the next are both public floats. Keeping one value next to a copy of it lets
	/// code compare two samples, but the shown code does not decide which sample goes in which
	/// field.
	/// </summary>
	public float speedAbsoluta;

	public float speedAbsolutaAnterior;

	public float speedkmh;

	/// <summary>
	/// A private Quaternion starts as default(Quaternion), which is all zeros and not
	/// Quaternion.identity. It has to be assigned before anything uses it as a rotation.
	/// </summary>
	private Quaternion relativeRotation;

	private Quaternion rotLocal;

	/// <summary>
	/// A serialized Transform array whose length is whatever was set in the Inspector. Code that
	/// indexes it must stay within that length.
	/// </summary>
	public Transform[] posicaoCamBotoesPainel;

	public Transform posicaoCamF1;

	/// <summary>
	/// HideInInspector hides the field but still serializes it because it is public. A value saved
	/// earlier keeps loading even though it can no longer be seen or edited in the Inspector.
	/// </summary>
	[HideInInspector]
	public Transform containerCamF1;

	[HideInInspector]
	public GameObject goContainerCamF1;

	/// <summary>
	/// These five private floats are unserialized and start at 0 on every load.
	/// </summary>
	private float posicaoMotoristaPosX;

	private float posicaoMotoristaPosY;

	private float posicaoMotoristaPosZ;

	private float posicaoMotoristaRotX;

	private float posicaoMotoristaRotY;

	/// <summary>
	/// Each attribute applies to a single field. This HideInInspector hides only the bool below it
	/// and leaves the Transform after it visible.
	/// </summary>
	[HideInInspector]
	public bool temTransformVolante;

	public Transform transformVolante;

	public Transform transformPntVelocidade;

	public Transform transformPntRPM;

	public bool rotateSteeringWheelOnX;

	public bool rotateSteeringWheelOnY;

	/// <summary>
	/// Initialized to 1 rather than the float default of 0. Because the field is private and
	/// unserialized, this initializer is its value at every load until code changes it.
	/// </summary>
	private float rpmFactor = 1f;

	/// <summary>
	/// Also starts at 1 on every load for the same reason. Its value before any change is the
	/// neutral value for multiplication.
	/// </summary>
	private float speedFactor = 1f;

	public bool temQueResetarSetasPqDoVolante;

	public float valorInputVolanteAnterior;

	public float valorInputVolanteAtual;

	public float setaFoiProLado;

	public float contadorResetSetas;

	/// <summary>
	/// The three private Vector3 fields start at Vector3.zero and are not saved between sessions.
	/// </summary>
	private Vector3 posicaoEspelhoEsqViewport;

	private Vector3 posicaoEspelhoDirViewport;

	private Vector3 posicaoEspelhoMeioViewport;

	public bool jaTocouCampainha;

	public bool cobradorJaAvisouQueDesceuTodoMundo;

	/// <summary>
	/// Private and unserialized, so this reference is null until assigned at runtime. The field
	/// name is used as it stands.
	/// </summary>
	private CYVEVIACtrlPortasPeds scritptPortas;

	private Camera cameraAtual;

	/// <summary>
	/// A public int that is serialized and editable. Nothing in this declaration limits its range,
	/// so it can be negative or any value an editor enters.
	/// </summary>
	public int qtdePassageirosNoBusao;

	/// <summary>
	/// The L1open to R6open flags are twelve independent public bools. Nothing in these
	/// declarations ties them to one another or to the door sound sources.
	/// </summary>
	public bool L1open;

	public bool L2open;

	public bool L3open;

	public bool L4open;

	public bool L5open;

	public bool L6open;

	public bool R1open;

	public bool R2open;

	public bool R3open;

	public bool R4open;

	public bool R5open;

	public bool R6open;

	/// <summary>
	/// Hidden from the Inspector but still serialized because the field is public.
	/// </summary>
	[HideInInspector]
	public bool diferencialTravado;

	/// <summary>
	/// Stores an enum value of type Differential.Type and defaults to that enum's zero value.
	/// Because the field is hidden yet serialized, a value saved earlier keeps loading without
	/// showing in the Inspector.
	/// </summary>
	[HideInInspector]
	public Differential.Type tipoDiferencialStart;

	[Header("PONTEIRO VELOCIDADE NOVO")]
	public Transform PNSPDtransformPonteiroVelocidade;

	/// <summary>
	/// Private Vector3, zero at load. It is not saved, so any starting angles it should hold must
	/// be captured at runtime.
	/// </summary>
	private Vector3 PNSPDstartEulerAngles;

	public bool usarPNSPD;

	[Header("PONTEIRO RPM NOVO")]
	public Transform PNRPMtransformPonteiroRPM;

	/// <summary>
	/// Like the field above, this is private, zero at load and must be filled at runtime.
	/// </summary>
	private Vector3 PNRPMstartEulerAngles;

	public bool usarPNRPM;

	[Header("ESCAPAMENTO")]
	public ParticleSystem fumacaEscapamento;

	public bool animarFumacaEscapamento;

	[Header("CAMERAS/ESPELHOS")]
	public GameObject camEspEsq;

	public GameObject camEspDir;

	public GameObject camEspMeio;

	public GameObject camEspRe;

	[Header("TRIGGERS EXTRAS")]
	public GameObject trgSetaEsquerda;

	public GameObject trgSetaDireita;

	/// <summary>
	/// The Light array length is set in the Inspector. An empty array is a valid state, and any
	/// loop over it then does nothing.
	/// </summary>
	[Header("LUZES PARA AUMENTAR INTENSIDADE")]
	public Light[] luzesDoBusao;

	/// <summary>
	/// Each group of GameObject references under these Header labels is filled separately in the
	/// Inspector. A slot left empty holds null.
	/// </summary>
	[Header("VAGAO 1: OBJ PRA ATIVAR")]
	public GameObject objluzFarolAlto;

	public GameObject objluzFarolBaixo;

	public GameObject objluzSetaDireita;

	public GameObject objluzSetaEsquerda;

	public GameObject objluzRe;

	public GameObject objluzFreio;

	public GameObject objluzParadaSolicitada;

	public GameObject objLuzPiscaAlerta;

	public GameObject objLuzEletricaLigada;

	public GameObject objLuzArCondicionadoLigado;

	public GameObject objLuzArCondicionadoVentilador;

	/// <summary>
	/// This group repeats most of the reference pattern of the previous group with a T1 suffix. The
	/// two groups are independent fields that must each be filled.
	/// </summary>
	[Header("VAGAO 2: OBJ PRA ATIVAR")]
	public GameObject objluzFarolAltoT1;

	public GameObject objluzFarolBaixoT1;

	public GameObject objluzSetaDireitaT1;

	public GameObject objluzSetaEsquerdaT1;

	public GameObject objluzReT1;

	public GameObject objluzFreioT1;

	public GameObject objluzParadaSolicitadaT1;

	public GameObject objLuzEletricaLigadaT1;

	/// <summary>
	/// A third set with a T2 suffix. Like the T1 set, it is not linked to the first by these
	/// declarations.
	/// </summary>
	[Header("VAGAO 3: OBJ PRA ATIVAR")]
	public GameObject objluzFarolAltoT2;

	public GameObject objluzFarolBaixoT2;

	public GameObject objluzSetaDireitaT2;

	public GameObject objluzSetaEsquerdaT2;

	public GameObject objluzReT2;

	public GameObject objluzFreioT2;

	public GameObject objluzParadaSolicitadaT2;

	public GameObject objLuzEletricaLigadaT2;

	/// <summary>
	/// The texture-group GameObjects under this and the next two labels follow one naming pattern
	/// per suffix. Keeping a field of each name in every suffix set keeps the three sets parallel.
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

	public GameObject objLuzInternaUnicaMobile;

	public GameObject objluzInterna1;

	public GameObject objluzInterna2;

	public GameObject objluzInterna3;

	public GameObject texObjLuzInterna1;

	public GameObject texObjLuzInterna2;

	public GameObject texObjLuzInterna3;

	public GameObject texObjParadaSolicitada;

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

	[Header("VAGAO 3: TEXTURAS PRA MUDAR")]
	public GameObject texLanternasAcesasT2;

	public GameObject texObjetosAcesosBusaoLigadoT2;

	public GameObject texObjLuzFarolAltoT2;

	public GameObject texObjLuzFarolBaixoT2;

	public GameObject texObjSetasET2;

	public GameObject texObjSetasDT2;

	public GameObject texObjSetasReT2;

	public GameObject texObjSetasFreioT2;

	public GameObject texObjSetasFreio2T2;

	public GameObject objLuzInternaUnicaMobileT2;

	public GameObject objluzInterna1T2;

	public GameObject objluzInterna2T2;

	public GameObject objluzInterna3T2;

	public GameObject texObjLuzInterna1T2;

	public GameObject texObjLuzInterna2T2;

	public GameObject texObjLuzInterna3T2;

	public GameObject texObjParadaSolicitadaT2;

	/// <summary>
	/// Plain GameObject references. Each one is null if left unassigned.
	/// </summary>
	[Header("PONTEIROS DO PAINEL")]
	public GameObject pntVelocidade;

	public GameObject pntVelocidadeMeio;

	public GameObject pntVelocidadeMax;

	public GameObject pntRPM;

	public GameObject pntRPMMeio;

	public GameObject pntRPMMax;

	public GameObject pntNaoAnimados;

	[Header("TEXTURAS ACESAS DO ONIBUS EM GERAL")]
	public Texture imgParadaSolicitadaAcesa;

	public Texture imgFundoPainelAceso;

	public Texture imgPainelAceso;

	public Texture imgPonteirosAcesos;

	public Texture imgInteriorAceso;

	public Texture texLampadasAcesa;

	public Texture texLanternasExtAcesas;

	public Texture texBotoesCambio;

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

	public GameObject texPaiFreio;

	[Header("LIMPADOR ESQUERDO")]
	public GameObject limpadorEsquerdo;

	public GameObject bracoLimpadorExternoEsq;

	public GameObject bracoLimpadorInternoEsq;

	[Header("LIMPADOR DIREITO")]
	public GameObject limpadorDireito;

	public GameObject bracoLimpadorExternoDir;

	public GameObject bracoLimpadorInternoDir;

	/// <summary>
	/// Private bool, false on every load. It is not exposed, so it cannot be preset in the
	/// Inspector.
	/// </summary>
	private bool tiktakLimpador;

	/// <summary>
	/// These private floats start at 0 and are not serialized. Any baseline rotation they should
	/// store must be read at runtime.
	/// </summary>
	private float rotacaoYpadrao;

	private float rotacaoZpadrao;

	private float contadorTmepoLimpador;

	/// <summary>
	/// The six private target Quaternions are all-zero until assigned. They are not valid rotations
	/// in that state.
	/// </summary>
	private Quaternion targetRotLimpadorEsquerdo;

	private Quaternion targetRotBracoLimpadorEsquerdoExt;

	private Quaternion targetRotBracoLimpadorEsquerdoInt;

	private Quaternion targetRotLimpadorDireito;

	private Quaternion targetRotBracoLimpadorDireitoExt;

	private Quaternion targetRotBracoLimpadorDireitoInt;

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

	/// <summary>
	/// Public Transforms. A position taken from one that was never assigned would fail because the
	/// reference is null.
	/// </summary>
	public Transform posCatraca;

	public bool temCobrador;

	public Transform posCobrador;

	/// <summary>
	/// Private component reference, null until assigned in code. The type name is used as it
	/// stands.
	/// </summary>
	private cobradorFala scriptCobrador;

	/// <summary>
	/// The AudioSource fields in this block are separate from the AudioClip fields further down.
	/// Nothing in these declarations pairs a source with a clip.
	/// </summary>
	[Header("SONS DO ONIBUS")]
	public AudioSource ASsomPortaAberta;

	/// <summary>
	/// Most AudioSource fields from here on are hidden yet serialized. This means they can be set
	/// only through code, or kept from an earlier save, rather than by Inspector editing.
	/// </summary>
	[HideInInspector]
	public AudioSource ASsomLigandoEletrica;

	[HideInInspector]
	public AudioSource ASsomDesligandoEletrica;

	[HideInInspector]
	public AudioSource ASsomLigandoMotor;

	[HideInInspector]
	public AudioSource ASsomDesligandoMotor;

	[HideInInspector]
	public AudioSource ASsomMotorIdle;

	[HideInInspector]
	public AudioSource ASsomDeRe;

	[HideInInspector]
	public AudioSource ASsomLigaBotaoGenerico;

	[HideInInspector]
	public AudioSource ASsomDesligaBotaoGenerico;

	[HideInInspector]
	public AudioSource ASsomLigaBotaoDeMarcha;

	[HideInInspector]
	public AudioSource ASsomFreioDeMaoLigando;

	[HideInInspector]
	public AudioSource ASsomFreioDeMaoDesLigando;

	[HideInInspector]
	public AudioSource ASsomBeepGenerico;

	[HideInInspector]
	public AudioSource ASsomBuzina;

	[HideInInspector]
	public AudioSource ASsomCatraca;

	[HideInInspector]
	public AudioSource ASsomValidador;

	[HideInInspector]
	public AudioSource ASsomBotoesFaroisESetas;

	[HideInInspector]
	public AudioSource ASsomDasSetas;

	[HideInInspector]
	public AudioSource ASsomPorta1Abre;

	[HideInInspector]
	public AudioSource ASsomPorta2Abre;

	[HideInInspector]
	public AudioSource ASsomPorta3Abre;

	[HideInInspector]
	public AudioSource ASsomPorta4Abre;

	[HideInInspector]
	public AudioSource ASsomPorta5Abre;

	[HideInInspector]
	public AudioSource ASsomPorta6Abre;

	[HideInInspector]
	public AudioSource ASsomPorta1Fecha;

	[HideInInspector]
	public AudioSource ASsomPorta2Fecha;

	[HideInInspector]
	public AudioSource ASsomPorta3Fecha;

	[HideInInspector]
	public AudioSource ASsomPorta4Fecha;

	[HideInInspector]
	public AudioSource ASsomPorta5Fecha;

	[HideInInspector]
	public AudioSource ASsomPorta6Fecha;

	[HideInInspector]
	public AudioSource ASsomPortaEsquerda1Abre;

	[HideInInspector]
	public AudioSource ASsomPortaEsquerda2Abre;

	[HideInInspector]
	public AudioSource ASsomPortaEsquerda3Abre;

	[HideInInspector]
	public AudioSource ASsomPortaEsquerda4Abre;

	[HideInInspector]
	public AudioSource ASsomPortaEsquerda5Abre;

	[HideInInspector]
	public AudioSource ASsomPortaEsquerda6Abre;

	[HideInInspector]
	public AudioSource ASsomPortaEsquerda1Fecha;

	[HideInInspector]
	public AudioSource ASsomPortaEsquerda2Fecha;

	[HideInInspector]
	public AudioSource ASsomPortaEsquerda3Fecha;

	[HideInInspector]
	public AudioSource ASsomPortaEsquerda4Fecha;

	[HideInInspector]
	public AudioSource ASsomPortaEsquerda5Fecha;

	[HideInInspector]
	public AudioSource ASsomPortaEsquerda6Fecha;

	[HideInInspector]
	public AudioSource ASsomCampainha;

	[HideInInspector]
	public AudioSource ASsomFreioPisada;

	[HideInInspector]
	public AudioSource ASsomFreioRaspando;

	[HideInInspector]
	public AudioSource ASsomBarulhosCarroceria1;

	[HideInInspector]
	public AudioSource ASsomBarulhosCarroceria2;

	[HideInInspector]
	public AudioSource ASsomPassageirosConversando;

	[HideInInspector]
	public AudioSource ASsomArCondicionado1;

	[HideInInspector]
	public AudioSource ASsomArCondicionado2;

	/// <summary>
	/// Unlike the sources above, these four AudioSources carry no HideInInspector, so they stay
	/// visible and assignable in the Inspector.
	/// </summary>
	public AudioSource ASsomWiper1Start;

	public AudioSource ASsomWiper1End;

	public AudioSource ASsomWiper2Start;

	public AudioSource ASsomWiper2End;

	/// <summary>
	/// Public float, serialized, starting at 0 for a new component.
	/// </summary>
	public float contadorSomFreio;

	public bool vaiTocarFreioRaspando;

	public float volumeFreioRaspando;

	/// <summary>
	/// This Header repeats the text of the earlier one. Unity draws each Header as its own label,
	/// so the Inspector shows that text twice, once over the sources and once over the clips.
	/// </summary>
	[Header("SONS DO ONIBUS")]
	public AudioClip somLigandoEletrica;

	public AudioClip somDesligandoEletrica;

	public AudioClip somLigandoMotor;

	public AudioClip somDesligandoMotor;

	public AudioClip somMotorIdle;

	public AudioClip somDeRe;

	public AudioClip somLigaBotaoGenerico;

	public AudioClip somDesligaBotaoGenerico;

	public AudioClip somLigaBotaoDeMarcha;

	public AudioClip somFreioDeMaoLigando;

	public AudioClip somFreioDeMaoDesLigando;

	public AudioClip somBeepGenerico;

	public AudioClip somBuzina;

	/// <summary>
	/// An array of clips, not a single clip. An empty array is valid, and any code that picks from
	/// it must check the length first.
	/// </summary>
	public AudioClip[] somCatraca;

	public AudioClip somValidador;

	public AudioClip somBotoesFaroisESetas;

	public AudioClip somDasSetas;

	public AudioClip somPorta1Abre;

	public AudioClip somPorta2Abre;

	public AudioClip somPorta3Abre;

	public AudioClip somPorta4Abre;

	public AudioClip somPorta5Abre;

	public AudioClip somPorta6Abre;

	public AudioClip somPorta1Fecha;

	public AudioClip somPorta2Fecha;

	public AudioClip somPorta3Fecha;

	public AudioClip somPorta4Fecha;

	public AudioClip somPorta5Fecha;

	public AudioClip somPorta6Fecha;

	public AudioClip somCampainha;

	public AudioClip somFreioPisada;

	/// <summary>
	/// A flag declared next to an alternative clip array. Both the single clip and the array exist
	/// side by side, and the flag does not clear either.
	/// </summary>
	public bool usarMultiSomFreoPisada;

	public AudioClip[] multiSomFreioPisada;

	public AudioClip somFreioRaspando;

	/// <summary>
	/// Private and false on load. It cannot be preset, unlike the public presence flags nearby.
	/// </summary>
	private bool temSomFreioRaspando;

	public AudioClip somBarulhosCarroceria1;

	/// <summary>
	/// Hidden but serialized, so a value saved earlier persists.
	/// </summary>
	[HideInInspector]
	public bool temSomBarulhosCarroceria1;

	[HideInInspector]
	public bool temSomBarulhosCarroceria2;

	public float somBarulhosCarroceria1Volume;

	public AudioClip somBarulhosCarroceria2;

	public float somBarulhosCarroceria2Volume;

	public float somBarulhosCarroceria2Continuo;

	public float contadorBarulheiraBump;

	public AudioClip somPassageirosConversando;

	public float somPassageirosConversandoVolume;

	/// <summary>
	/// These public bools are independent, and any combination of true and false can be saved.
	/// </summary>
	public bool temArCondicionado;

	public bool temSomArCondicionado1;

	public bool temSomArCondicionado2;

	public bool ehPraTocarArCondicionado1;

	public bool ehPraTocarArCondicionado2;

	public AudioClip somArCondicionado1;

	public AudioClip somArCondicionado2;

	/// <summary>
	/// A Camera component and a GameObject are declared separately. Assigning one does not fill the
	/// other.
	/// </summary>
	public bool temCamera2;

	public Camera camera2;

	public GameObject camera2obj;

	public bool temPortaAberta;

	/// <summary>
	/// Private timing state that starts at 0 and false on every load.
	/// </summary>
	private float contadorTimer;

	private bool luzPiscando;

	/// <summary>
	/// These private vehicle component references are unserialized and null until assigned at
	/// runtime.
	/// </summary>
	private VehicleController scriptDirigivel;

	private VehicleAudioCyvevia scriptAudio;

	private VehicleStandardInputCyvevia scriptInput;

	public bool ehSoAutomatico;

	[HideInInspector]
	public bool cruiseControltahAtivado;

	[HideInInspector]
	public bool speedLimitertahAtivado;

	/// <summary>
	/// Hidden but serialized, so it can hold a reference saved earlier without showing it.
	/// </summary>
	[HideInInspector]
	public VPVehicleController scriptMotorVPP;

	public VPVehicleController scriptDirigivelVP;

	public bool usarScriptDirigivelTracao;

	public VPVehicleController scriptDirigivelVPTracao;

	/// <summary>
	/// An array of controllers whose length is set in the Inspector. It can also hold null entries
	/// if slots are left empty.
	/// </summary>
	public VPVehicleController[] listaVPVehicleControllers;

	/// <summary>
	/// Private and null on load, like the other private component references in this class.
	/// </summary>
	private VPAudio scriptAudioVP;

	private VPStandardInputCyvevia scriptInputVP;

	/// <summary>
	/// The flag and the input reference below it are separate fields. Setting the flag without
	/// assigning the reference leaves that reference null.
	/// </summary>
	public bool usarInputT1;

	public VPStandardInputCyvevia scriptInputVPT1;

	[HideInInspector]
	public VehicleBase vpBase;

	/// <summary>
	/// The six private rotation fields start all-zero. They are not saved and must be captured or
	/// computed at runtime.
	/// </summary>
	private Quaternion rotLocalPntVelocidadeStart;

	private Quaternion rotLocalPntVelocidadeMaximo;

	private Quaternion rotLocalPntVelocidadeMid;

	private Quaternion rotLocalPntRPMStart;

	private Quaternion rotLocalPntRPMMaximo;

	private Quaternion rotLocalPntRPMMid;

	public int NDR;

	public bool temScriptVoz;

	public VozesPassageiros scriptVoz;

	/// <summary>
	/// The public Materials from here on are serialized asset references. Each one is null if left
	/// unassigned.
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

	public Material MAtexLanternasAcesasT2;

	public Material MAtexObjetosAcesosBusaoLigadoT2;

	public Material MAtexObjLuzFarolAltoT2;

	public Material MAtexObjLuzFarolBaixoT2;

	public Material MAtexObjSetasET2;

	public Material MAtexObjSetasDT2;

	public Material MAtexObjSetasReT2;

	public Material MAtexObjSetasFreioT2;

	public Material MAtexObjSetasFreio2T2;

	public Material MAtexObjLuzInterna1T2;

	public Material MAtexObjLuzInterna2T2;

	public Material MAtexObjLuzInterna3T2;

	public Material MAtexObjParadaSolicitadaT2;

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

	public Material MAtexPaiFreio;

	public Material MAtexcambioAAUDXOFF;

	public Material MAtexcambioAAUDXON;

	public Material MAtexcambioAAUNXOFF;

	public Material MAtexcambioAAUNXON;

	public Material MAtexcambioAAURXOFF;

	public Material MAtexcambioAAURXON;

	/// <summary>
	/// Private counter that restarts at 0 on every load.
	/// </summary>
	private float contadorSegundosTicTac;

	/// <summary>
	/// These public readings are serialized. A value saved in the scene becomes the first value
	/// seen until code overwrites it.
	/// </summary>
	public float busRPM;

	public float busMaxRPM;

	public float busSteer;

	public float busAcelerador;

	public float busFreio;

	public float busFreioDeMao;

	public int busMarchaAutomatica;

	public int busMarchaManual;

	public int currentRetarderLevel;

	public float currentRetarderTorque;

	/// <summary>
	/// Hidden but serialized int. Its default for a new component is 0.
	/// </summary>
	[HideInInspector]
	public int retarderMaxLevels;

	[HideInInspector]
	public bool retarderAuto;

	public bool tavaFreiando;

	public bool tavaFreiandoFundo;

	/// <summary>
	/// The public int counters here are serialized per component. A value saved in a prefab carries
	/// into every instance made from it.
	/// </summary>
	public int qtdeCatracadosSessao;

	public int qtdeCatracadosEsteBusTotal;

	public int qtdeCatracadosGeral;

	public float distPercorrida;

	public float distPercorridaTotal;

	/// <summary>
	/// A public Vector3, serialized, starting at zero for a new component.
	/// </summary>
	public Vector3 ultimaPosicao;

	/// <summary>
	/// Serialized public ints that start at 0 on a new component. Nothing in these declarations
	/// caps them.
	/// </summary>
	public int reclamacaoNaoParouDesembarque;

	public int reclamacaoFreada;

	public int reclamacaoVelocidadeAlta;

	public int reclamacaoVelocidadeBaixa;

	public int reclamacaoBatidaCarros;

	public int reclamacaoBatidaGenerica;

	public int reclamacaoAtropelamentos;

	public int reclamacaoMultasVelocidade;

	public bool tahDevagar;

	public bool tahMuitoRapido;

	/// <summary>
	/// The private counters and flags here reset to 0 or false on every load.
	/// </summary>
	private float contadorTahDevagar;

	private bool veSeTahDevagar;

	public bool tahFreiandoBruscamente;

	private float contadorFreioBrusco;

	/// <summary>
	/// A private RaycastHit struct in its default state. Its collider is null until a raycast fills
	/// it.
	/// </summary>
	private RaycastHit hitFrente;

	private Vector3 posicaoCentroRaioBus;

	private Vector3 forwardRay;

	private bool temCarroOuSemaforoAFrente;

	/// <summary>
	/// Private limiter counters that start at 0 on every load.
	/// </summary>
	private int contadorLimpadorInt;

	private float contadorLimpador;

	private int contadorLimpadorInt2;

	private float contadorLimpador2;

	/// <summary>
	/// HideInInspector applies only to this array, so the two arrays after it remain visible.
	/// </summary>
	[HideInInspector]
	public MeshRenderer[] pecasIcam;

	public MeshRenderer[] pecasPcam;

	public MeshRenderer[] pecasEcam;

	/// <summary>
	/// Each group below pairs a public bool with one or more MeshRenderer references, On and Off or
	/// XON and XOFF. The bool and the renderers are separate fields, and each must be set.
	/// </summary>
	[Header("PECAS ANIMADAS, SEMPRE USAR BOOL")]
	public bool animarVelocidadeNovoPPSD;

	public MeshRenderer[] ponteirosVelocidadePPSD;

	public bool animarRPMNovoPPRPM;

	public MeshRenderer[] ponteirosRPMPPRPM;

	public bool animarLimpadoresNovoAWIP;

	public MeshRenderer[] limpadoresAWIP;

	/// <summary>
	/// A public int declared next to the renderer array above it. Nothing in these declarations
	/// keeps it equal to that array's length.
	/// </summary>
	public int qtdeLimpadoresAnimados;

	public bool animarLimpadoresNovoAWIP2;

	public MeshRenderer[] limpadoresAWIP2;

	public int qtdeLimpadoresAnimados2;

	/// <summary>
	/// The three renderer arrays that follow are independent. Their lengths do not have to match.
	/// </summary>
	public bool temVidrosChuva;

	public MeshRenderer[] vidroChuvaSmpMolhadaZTWN;

	public MeshRenderer[] vidroChuvaLimpoZTWC;

	public MeshRenderer[] vidroChuvaLimpoZTWC2;

	public bool animarFreioDeMaoAHBK;

	public MeshRenderer freioAHBKOn;

	public MeshRenderer freioAHBKOff;

	public bool animarBtLuzABL1;

	public MeshRenderer btABL1On;

	public MeshRenderer btABL1Off;

	public bool animarBtLuzABL2;

	public MeshRenderer btABL2On;

	public MeshRenderer btABL2Off;

	public bool animarBtLuzABL3;

	public MeshRenderer btABL3On;

	public MeshRenderer btABL3Off;

	public bool animarBtFarolBaixoABLB;

	public MeshRenderer btABLBOn;

	public MeshRenderer btABLBOff;

	public bool animarBtFarolAltoABHB;

	public MeshRenderer btABHBOn;

	public MeshRenderer btABHBOff;

	public bool animarBtPiscaAlerta;

	public MeshRenderer btPiscaAlertaOn;

	public MeshRenderer btPiscaAlertaOff;

	public bool animarbtR1;

	public MeshRenderer btPortaAR1On;

	public MeshRenderer btPortaAR1Off;

	public bool animarbtR2;

	public MeshRenderer btPortaAR2On;

	public MeshRenderer btPortaAR2Off;

	public bool animarbtR3;

	public MeshRenderer btPortaAR3On;

	public MeshRenderer btPortaAR3Off;

	public bool animarbtR4;

	public MeshRenderer btPortaAR4On;

	public MeshRenderer btPortaAR4Off;

	public bool animarbtR5;

	public MeshRenderer btPortaAR5On;

	public MeshRenderer btPortaAR5Off;

	public bool animarbtR6;

	public MeshRenderer btPortaAR6On;

	public MeshRenderer btPortaAR6Off;

	public bool animarbtL1;

	public MeshRenderer btPortaAL1On;

	public MeshRenderer btPortaAL1Off;

	public bool animarbtL2;

	public MeshRenderer btPortaAL2On;

	public MeshRenderer btPortaAL2Off;

	public bool animarbtL3;

	public MeshRenderer btPortaAL3On;

	public MeshRenderer btPortaAL3Off;

	public bool animarbtL4;

	public MeshRenderer btPortaAL4On;

	public MeshRenderer btPortaAL4Off;

	public bool animarbtL5;

	public MeshRenderer btPortaAL5On;

	public MeshRenderer btPortaAL5Off;

	public bool animarbtL6;

	public MeshRenderer btPortaAL6On;

	public MeshRenderer btPortaAL6Off;

	public bool animarbtSwitchPortaEsquerda;

	public MeshRenderer btSwitchLeftDoorOn;

	public MeshRenderer btSwitchLeftDoorOff;

	/// <summary>
	/// Hidden but serialized public bool that defaults to false.
	/// </summary>
	[HideInInspector]
	public bool acabouDeClicarBtTodasAsPortas;

	public bool animarbtAllDoors;

	public MeshRenderer btAllDoorsOn;

	public MeshRenderer btAllDoorsOff;

	public bool animarBtRetarderAuto;

	public MeshRenderer btRetarderAutoOn;

	public MeshRenderer btRetarderAutoOff;

	public bool animarBtTravaDiferencial;

	public MeshRenderer btTravaDiferencialOn;

	public MeshRenderer btTravaDiferencialOff;

	public bool animarbtAWB1;

	public MeshRenderer btLimpadorAWB1On;

	public MeshRenderer btLimpadorAWB1Off;

	public bool animarbtAWBF1;

	public MeshRenderer btLimpadorAWBF1On;

	public MeshRenderer btLimpadorAWBF1Off;

	public bool animarbtAWB2;

	public MeshRenderer btLimpadorAWB2On;

	public MeshRenderer btLimpadorAWB2Off;

	public bool animarbtAWBF2;

	public MeshRenderer btLimpadorAWBF2On;

	public MeshRenderer btLimpadorAWBF2Off;

	/// <summary>
	/// Both the bool that enables this group and the bool holding its state are public and
	/// serialized. Either one can be preset independently.
	/// </summary>
	public bool animarJanelasAWBK;

	public bool janelasAWBKabertas;

	public MeshRenderer[] janelasAWBKXOFF;

	public MeshRenderer[] janelasAWBKXON;

	public bool animarJanelasAWFR;

	public bool janelasAWFRabertas;

	public MeshRenderer[] janelasAWFRXOFF;

	public MeshRenderer[] janelasAWFRXON;

	public bool animarJanelasAWD;

	public bool janelasAWDabertas;

	public MeshRenderer[] janelasAWDXOFF;

	public MeshRenderer[] janelasAWDXON;

	public bool animarTampaoAEM1;

	public bool tampaoAEM1aberto;

	public MeshRenderer[] tampoesAEM1XON;

	public MeshRenderer[] tampoesAEM1XOFF;

	public bool animarParasolASU;

	public bool parasolAtivadoASU;

	public MeshRenderer[] parasolASUXON;

	public MeshRenderer[] parasolASUXOFF;

	/// <summary>
	/// Three renderer arrays declared for one group. Their lengths are set independently in the
	/// Inspector.
	/// </summary>
	public bool animarChaveDeSetaABLK;

	public MeshRenderer[] chaveSetaABLKXOFF;

	public MeshRenderer[] chaveSetaABLKXONR;

	public MeshRenderer[] chaveSetaABLKXONL;

	public bool animarChaveIgnicaoAKEY;

	public MeshRenderer[] chaveAKEYOFF;

	public MeshRenderer[] chaveAKEYON1;

	public MeshRenderer[] chaveAKEYON2;

	/// <summary>
	/// Eight renderer arrays with different suffixes under one flag. Any of them can be empty.
	/// </summary>
	public bool animarCambioManual;

	public MeshRenderer[] cambioAGB1;

	public MeshRenderer[] cambioAGB2;

	public MeshRenderer[] cambioAGB3;

	public MeshRenderer[] cambioAGB4;

	public MeshRenderer[] cambioAGB5;

	public MeshRenderer[] cambioAGB6;

	public MeshRenderer[] cambioAGBR;

	public MeshRenderer[] cambioAGBN;

	public bool animarCambioAutomatico;

	/// <summary>
	/// Single renderers rather than arrays, so each slot holds one reference or null.
	/// </summary>
	public MeshRenderer cambioAAUBASE;

	public MeshRenderer cambioAAUDXON;

	public MeshRenderer cambioAAUDXOFF;

	public MeshRenderer cambioAAUNXON;

	public MeshRenderer cambioAAUNXOFF;

	public MeshRenderer cambioAAURXON;

	public MeshRenderer cambioAAURXOFF;

	public bool animarCatracaATU1;

	/// <summary>
	/// Private bools that start false on every load and cannot be preset.
	/// </summary>
	private bool podeAnimarCatracaATU1;

	private bool jaResetouCatracaATU1;

	/// <summary>
	/// A Transform array whose length comes from the Inspector. An empty array is valid.
	/// </summary>
	public Transform[] catracaATU1;

	/// <summary>
	/// Mirror and camera Materials plus presence flags. Each flag is an independent public bool
	/// with no link to whether the matching Material is assigned.
	/// </summary>
	[Header("CONFIGURADOR AUTOMATICO")]
	public GameObject meshRootPrasCamadas;

	public Material matEspelhoEsq;

	public Material matEspelhoDir;

	public Material matEspelhoMeio;

	public Material matEspelhoCamRe;

	public Material matEspelhoCamL1;

	public Material matEspelhoCamL2;

	public Material matEspelhoCamL3;

	public Material matEspelhoCamL4;

	public Material matEspelhoCamR1;

	public Material matEspelhoCamR2;

	public Material matEspelhoCamR3;

	public Material matEspelhoCamR4;

	public bool temCameraRe;

	public Renderer rendererTelaCameraRe;

	public bool temCameraL1;

	public bool temCameraL2;

	public bool temCameraL3;

	public bool temCameraL4;

	public bool temCameraL5;

	public bool temCameraL6;

	public bool temCameraR1;

	public bool temCameraR2;

	public bool temCameraR3;

	public bool temCameraR4;

	public bool temCameraR5;

	public bool temCameraR6;

	/// <summary>
	/// Plain Transform references for the wheel parents. Each is null until assigned in the
	/// Inspector.
	/// </summary>
	[Header("PARENTS DAS RODAS")]
	public Transform parentRodaE1;

	public Transform parentRodaE2;

	public Transform parentRodaE3;

	public Transform parentRodaD1;

	public Transform parentRodaD2;

	public Transform parentRodaD3;

	/// <summary>
	/// Header is repeated on each of the four WheelCollider fields. The Inspector therefore draws
	/// the same label four times, and wcR1 to wcR4 fall under the last one.
	/// </summary>
	[Header("WHEEL COLLIDERS PRA DESCER")]
	public WheelCollider wcL1;

	[Header("WHEEL COLLIDERS PRA DESCER")]
	public WheelCollider wcL2;

	[Header("WHEEL COLLIDERS PRA DESCER")]
	public WheelCollider wcL3;

	[Header("WHEEL COLLIDERS PRA DESCER")]
	public WheelCollider wcL4;

	/// <summary>
	/// The private floats below start at 0 and are not serialized. Any stored height for a collider
	/// must be captured at runtime.
	/// </summary>
	private float wcl1y;

	private float wcl2y;

	private float wcl3y;

	private float wcl4y;

	public WheelCollider wcR1;

	public WheelCollider wcR2;

	public WheelCollider wcR3;

	public WheelCollider wcR4;

	/// <summary>
	/// Same rule for the right-side colliders: private, unsaved and 0 on every load.
	/// </summary>
	private float wcr1y;

	private float wcr2y;

	private float wcr3y;

	private float wcr4y;

	/// <summary>
	/// Three Textures declared beside single MeshRenderer references and an array. The textures are
	/// not attached to those renderers by these declarations.
	/// </summary>
	[Header("MULTIPLEX")]
	public Texture texMultiplexApagado;

	public Texture texMultiplexAceso;

	public Texture texMultiplexAtivo;

	public bool temMultiplex;

	public MeshRenderer[] multiplexAcesos;

	public MeshRenderer multiBtLuz1;

	public MeshRenderer multiBtLuz2;

	public MeshRenderer multiBtLuz3;

	public MeshRenderer multiBtVentilador1;

	public MeshRenderer multiBtVentilador2;

	public MeshRenderer multiBtVentilador3;

	public MeshRenderer multiBtLigarItinerario;

	public MeshRenderer multiBtLigarLimpador1;

	public MeshRenderer multiBtLigarLimpador2;

	public MeshRenderer multiBtLigarLimpador222;

	public MeshRenderer multiBtLigarLimpador222f;

	public MeshRenderer multiBtLimparParadaSolicitada;

	public MeshRenderer multiTelaParadaSolicitada;

	public MeshRenderer multiTelaLetreiroLigado;

	/// <summary>
	/// Private and null until assigned in code. The type name is used as it stands.
	/// </summary>
	private TrocaItinerario scriptLetreiro;

	/// <summary>
	/// Hidden but serialized. A new component starts with false here.
	/// </summary>
	[HideInInspector]
	public bool allowMouseClicks;

	/// <summary>
	/// Ten independent public bools. Each one can be set on its own in the Inspector.
	/// </summary>
	public bool customAnimStartOn001;

	public bool customAnimStartOn002;

	public bool customAnimStartOn003;

	public bool customAnimStartOn004;

	public bool customAnimStartOn005;

	public bool customAnimStartOn006;

	public bool customAnimStartOn007;

	public bool customAnimStartOn008;

	public bool customAnimStartOn009;

	public bool customAnimStartOn010;

	/// <summary>
	/// Ten separate serialized references of type CustomAnim. Nothing in these declarations
	/// requires every slot to be filled.
	/// </summary>
	public CustomAnim anim001;

	public CustomAnim anim002;

	public CustomAnim anim003;

	public CustomAnim anim004;

	public CustomAnim anim005;

	public CustomAnim anim006;

	public CustomAnim anim007;

	public CustomAnim anim008;

	public CustomAnim anim009;

	public CustomAnim anim010;

	/// <summary>
	/// Public and serialized. It starts at 0 for a new component and has no range enforced here.
	/// </summary>
	public int arCondicionadoNivelVentilador;

	/// <summary>
	/// The public float is serialized. The private one beside it starts at 0 on every load and is
	/// never saved.
	/// </summary>
	public float temperaturaInterna;

	private float temperaturaInternaNatural;

	public bool arCondicionadoLigado;

	public bool arCondicionadoTelaMostraAlvo;

	public bool arCondicionadoTelaMostraVelocidade;

	/// <summary>
	/// Ten presence flags declared apart from the matching CustomAnim references above. A true flag
	/// does not guarantee that its reference is set.
	/// </summary>
	public bool temCustomAnim001;

	public bool temCustomAnim002;

	public bool temCustomAnim003;

	public bool temCustomAnim004;

	public bool temCustomAnim005;

	public bool temCustomAnim006;

	public bool temCustomAnim007;

	public bool temCustomAnim008;

	public bool temCustomAnim009;

	public bool temCustomAnim010;
}
