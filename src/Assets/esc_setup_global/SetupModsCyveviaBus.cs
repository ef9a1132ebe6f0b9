/*
 * Holds inspector-assigned references for a bus model and has no methods, so other components must
 * read its public fields. The references cover wheel roots, visual wheel parents and VPP wheel
 * colliders, exhaust smoke, centre-of-mass and Ackerman points, mirror and reverse cameras,
 * positions, headlight projectors, light objects and Light components, and the roots and joints of
 * articulated sections. As the header labels number them, unsuffixed fields belong to the first
 * section, T1 fields to the second and T2 fields to the third.
 */
using System.Xml.Serialization;
using UnityEngine;
using VehiclePhysics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using NAudio.Wave;
using NVorbis;
using System.Media;
using System.Timers;
using UnityStandardAssets.ImageEffects;

public class SetupModsCyveviaBus : MonoBehaviour
{
    public Transform rootWheelColliders;
    public Transform rootWheelMeshes;
    public AudioSource AudSourceOffRoad;

    /// <summary>
    /// Six wheel parents per side, numbered 1 to 6 like the collider fields below; this component
    /// does no pairing between the two sets.
    /// </summary>
    [Header("RODAS VISUAIS")]
    public Transform parentLeftWheel1;
    public Transform parentLeftWheel2;
    public Transform parentLeftWheel3;
    public Transform parentLeftWheel4;
    public Transform parentLeftWheel5;
    public Transform parentLeftWheel6;
    public Transform parentRightWheel1;
    public Transform parentRightWheel2;
    public Transform parentRightWheel3;
    public Transform parentRightWheel4;
    public Transform parentRightWheel5;
    public Transform parentRightWheel6;

    /// <summary>
    /// VPWheelCollider comes from the VehiclePhysics namespace; each side declares six, following
    /// the visual wheel numbering.
    /// </summary>
    [Header("WHEEL COLLIDERS DO VPP")]
    public VPWheelCollider clLeftWheel1;
    public VPWheelCollider clLeftWheel2;
    public VPWheelCollider clLeftWheel3;
    public VPWheelCollider clLeftWheel4;
    public VPWheelCollider clLeftWheel5;
    public VPWheelCollider clLeftWheel6;
    public VPWheelCollider clRightWheel1;
    public VPWheelCollider clRightWheel2;
    public VPWheelCollider clRightWheel3;
    public VPWheelCollider clRightWheel4;
    public VPWheelCollider clRightWheel5;
    public VPWheelCollider clRightWheel6;

    [Header("ESCAPAMENTO")]
    public Transform smokeParticles;

    /// <summary>
    /// Each point has a T1 and a T2 twin for the second and third sections.
    /// </summary>
    [Header("CENTRO DA MASSA E ACKERMAN")]
    public Transform CoM;
    public Transform CoMT1;
    public Transform CoMT2;

    public Transform Ackerman;
    public Transform AckermanT1;
    public Transform AckermanT2;

    [Header("ESPELHOS")]
    public Transform camLeftMirror;
    public Transform camRightMirror;
    public Transform camMiddleMirror;
    public Transform camReverse;

    [Header("POSICOES")]
    public Transform posDriverHead;
    public Transform posPassengerCam;
    public Transform posDriverHumanoid;
    public Transform posTicketTakerHumanoid;

    [Header("PROJETOR DO FAROL")]
    public Transform posProjectorFarolBaixo;
    public Transform posProjectorFarolAlto;

    [Header("OBJETOS DE LUZES ATIVAR GERAIS PRO BUS TODO")]
    public Transform parentLuzUnicaMobile;
    public Transform parentLuzInterna1;
    public Transform parentLuzInterna2;
    public Transform parentLuzInterna3;
    public Transform parentLuzParadaSolicitadaPainel;
    public Transform parentPiscaAlerta;

    [Header("OBJETOS DE LUZES ATIVAR VAGAO 1")]
    public Transform parentFarolAlto;
    public Transform parentFarolBaixo;
    public Transform parentSetaDireita;
    public Transform parentSetaEsquerda;
    public Transform parentRe;
    public Transform parentFreio;

    [Header("OBJETOS DE LUZES ATIVAR VAGAO 2")]
    public Transform parentFarolAltoT1;
    public Transform parentFarolBaixoT1;
    public Transform parentSetaDireitaT1;
    public Transform parentSetaEsquerdaT1;
    public Transform parentReT1;
    public Transform parentFreioT1;

    [Header("OBJETOS DE LUZES ATIVAR VAGAO 3")]
    public Transform parentFarolAltoT2;
    public Transform parentFarolBaixoT2;
    public Transform parentSetaDireitaT2;
    public Transform parentSetaEsquerdaT2;
    public Transform parentReT2;
    public Transform parentFreioT2;

    /// <summary>
    /// These are Light components, separate from the parentLuz Transforms of similar names above.
    /// </summary>
    [Header("LUZES INTERNAS TIPO LIGHT MESMO")]
    public Light luzInterna1;
    public Light luzInterna2;
    public Light luzInterna3;
    public Light luzInternaUnicaMobile;

    [Header("ROOT PARA PARENTAIAR")]
    public Transform rootT1Tech;
    public Transform rootT1Meshes;
    public Transform rootT2Tech;
    public Transform rootT2Meshes;

    /// <summary>
    /// One ConfigurableJoint for each articulated section after the first.
    /// </summary>
    [Header("JOINTS DOS ARTICULADOS")]
    public ConfigurableJoint jointT1;
    public ConfigurableJoint jointT2;
}
