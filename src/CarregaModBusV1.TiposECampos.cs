/*
 * Declares the shared data of the CarregaModBusV1 component: enums that number light and sound
 * kinds, version numbers, per-door transform lists for each side, lists of cabin mesh renderers, a
 * glass reflection settings struct, and material values and shader keyword strings. This part
 * holds fields and nested types only, with no behavior. Other members of the partial class read
 * and fill these fields on the same instance, while the static fields are shared by every
 * instance.
 */
using System;
using UnityEngine;
using System.IO.Ports;

public partial class CarregaModBusV1 : MonoBehaviour {

    /// <summary>
    /// Light kinds with explicit integer codes. The numbering jumps from farolBaixo = 1 to re = 3,
    /// so no member has the value 2, and casting 2 to this enum yields an unnamed value rather than
    /// an error.
    /// </summary>
    public enum TiposDeLuz { farolAlto = 0, farolBaixo = 1,re = 3,setaDireita = 4,setaEsquerda = 5,freio = 6,piscaAlerta = 7,portas = 8,paradaSolicitada = 9, arCondicionadoLigado = 10 ,arCondicionadoVentilador = 11    };

    /// <summary>
    /// Sound kinds with explicit codes from 0 to 54. Door sounds come in open/close pairs: right
    /// door n opens at 15 + 2n and left door n opens at 27 + 2n, with close one higher in both
    /// cases. For example, rightDoor3Open is 15 + 6 = 21, and leftDoor4Close is 27 + 8 + 1 = 36.
    /// </summary>
    public enum TiposDeSons { horn = 0,hasOpenDoor = 1,turnElectricOn = 2, turnElectricOff = 3, turnEngineOn = 4, turnEngineOff = 5,reverse = 6,
        genericButtonOn = 7,genericButtonOff = 8,gearButton = 9,parkingBrakeOn = 10,parkingBrakeOff = 11,genericBeep = 12,turnstile = 13,
        ticketMachine = 14,beamsButton = 15,blinkersButton = 16,
        rightDoor1Open = 17,rightDoor1Close = 18,
        rightDoor2Open = 19,rightDoor2Close = 20,
        rightDoor3Open = 21,rightDoor3Close = 22,
        rightDoor4Open = 23,rightDoor4Close = 24,
        rightDoor5Open = 25,rightDoor5Close = 26,
        rightDoor6Open = 27,rightDoor6Close = 28,
        leftDoor1Open = 29,leftDoor1Close = 30,
        leftDoor2Open = 31,leftDoor2Close = 32,
        leftDoor3Open = 33,leftDoor3Close = 34,
        leftDoor4Open = 35,leftDoor4Close = 36,
        leftDoor5Open = 37,leftDoor5Close = 38,
        leftDoor6Open = 39,leftDoor6Close = 40,
        /// <summary>
        /// Every member carries an explicit value, so adding or reordering members never renumbers
        /// existing ones. A new member needs its own unused code, and the next free one is 55.
        /// </summary>
        stopRequest = 41, brakePedal = 42, brakingWheels = 43, noiseBumps = 44, noiseExtra = 45, peopleTalking = 46, airConditioningSlow = 47, airConditioningFast = 48, 
        blinkers = 49, articulationOnFloor1 = 50, wiper1Start = 51, wiper1End = 52, wiper2Start = 53, wiper2End = 54 };

    /// <summary>
    /// Static, so this one flag covers every CarregaModBusV1 instance and keeps its value across
    /// scene loads for the life of the process; it starts false.
    /// </summary>
    public static bool mostrarAvisoModIncompativel = false;


    /// <summary>
    /// busModVersion is per instance and starts at 1. currentBusBaseVersion is static and starts at
    /// 2, so changing it affects every instance at once.
    /// </summary>
    int busModVersion = 1;
    public static int currentBusBaseVersion = 2;
    //lado direito
    private System.Collections.Generic.List<Transform> listaPortas1R1 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas1R2 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas2R1 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas2R2 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas3R1 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas3R2 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas4R1 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas4R2 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas5R1 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas5R2 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas6R1 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas6R2 = new System.Collections.Generic.List<Transform>();
    //lado esquerdo
    private System.Collections.Generic.List<Transform> listaPortas1L1 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas1L2 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas2L1 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas2L2 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas3L1 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas3L2 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas4L1 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas4L2 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas5L1 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas5L2 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas6L1 = new System.Collections.Generic.List<Transform>();
    private System.Collections.Generic.List<Transform> listaPortas6L2 = new System.Collections.Generic.List<Transform>();

    //renderers de objetos da cabine
    private System.Collections.Generic.List<MeshRenderer> listaRenderersLimpadoresAWIP = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersLimpadoresAWIP2 = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersChuvaZTWN = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersChuvaZTWC = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersChuvaZTWC2 = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersParasolASUON = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersParasolASUOFF = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersJanelasAWDON = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersJanelasAWDOFF = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersJanelasAWBKON = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersJanelasAWBKOFF = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersJanelasAWFRON = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersJanelasAWFROFF = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersChaveSetaABLKOFF = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersChaveSetaABLKONR = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersChaveSetaABLKONL = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersChaveAKEYOFF = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersChaveAKEYON1 = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersChaveAKEYON2 = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersCambioAGB1 = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersCambioAGB2 = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersCambioAGB3 = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersCambioAGB4 = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersCambioAGB5 = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersCambioAGB6 = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersCambioAGBR = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersCambioAGBN = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersTampoesAEM1ON = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersTampoesAEM1OFF = new System.Collections.Generic.List<MeshRenderer>();
    private System.Collections.Generic.List<MeshRenderer> listaRenderersMUIC = new System.Collections.Generic.List<MeshRenderer>();

    /// <summary>
    /// Bundles one glass reflection setting: an on/off flag, a shininess value and two colors. The
    /// constructor sets all four fields. A default(ReflectGlass1) instead has enabled false,
    /// shininess 0 and both colors at Color's default of all zero components.
    /// </summary>
    public struct ReflectGlass1
    {
        public ReflectGlass1(Boolean _enabled, float _shininess, Color _specColor, Color _reflectColor)
        {
            enabled = _enabled;
            shininess = _shininess;
            specColor = _specColor;
            reflectColor = _reflectColor;
        }

        public bool enabled;
        public float shininess;
        public Color specColor;
        public Color reflectColor;
    }

    /// <summary>
    /// Private per-instance values, both starting at 0.1; nothing in this part changes them.
    /// </summary>
    private float floatMetallic = 0.1f;
    private float floatGlossiness = 0.1f;

    private string zzz = "zzz";
    /// <summary>
    /// _EMISSION and _METALLICGLOSSMAP are Unity Standard shader keyword names, the form that
    /// Material.EnableKeyword and DisableKeyword take to switch the emission and metallic-gloss-map
    /// variants. Holding them in fields lets each use share one string.
    /// </summary>
    private string sEmissionShader = "_EMISSION";
    private string sMetallicGloss = "_METALLICGLOSSMAP";
}
