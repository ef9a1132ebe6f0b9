/*
 * Gives an EVP VehicleController its own drive force, top speed and force-curve shape in each
 * gear. Start records the controller's values and, with autoGenerateRatios, fills missing ratio
 * and curve tables with six-gear defaults and derives per-gear force and speed from the ratios.
 * Update then writes the entry for the gear that VehicleAudioCyvevia reports in m_gear, and falls
 * back to the recorded values when that gear has no entry.
 */
using EVP;
using UnityEngine;

public class CyveviaEVP5AlteraForcaBusao : MonoBehaviour
{
    public VehicleController scriptController;
    public VehicleAudioCyvevia scriptAudio;

    float defMaxDriveForce, defMaxSpeedForward, defForceCurveShape;

    /// <summary>
    /// When true, Start overwrites maxDriveForces and maxSpeedForwards from gearRatios.
    /// </summary>
    public bool autoGenerateRatios = true;
    public float[] gearRatios;

    public float[] maxDriveForces;
    public float[] maxSpeedForwards;
    [Range(0.0001f, 0.9999f)] public float[] forceCurveShapes;

    void Awake()
    {
        // References left empty in the Inspector are taken from the same GameObject.
        if (scriptController == null) scriptController = GetComponent<VehicleController>();

        if (scriptAudio == null) scriptAudio = GetComponent<VehicleAudioCyvevia>();
    }



    void Start()
    {
        defMaxDriveForce = scriptController.maxDriveForce;
        defMaxSpeedForward = scriptController.maxSpeedForward;
        defForceCurveShape = scriptController.forceCurveShape;


        if (autoGenerateRatios)
        {
            if (gearRatios.Length == 0)
            {
                gearRatios = new float[6];
                gearRatios[0] = 3; gearRatios[1] = 2; gearRatios[2] = 1.5f; gearRatios[3] = 1.1f; gearRatios[4] = 0.84f; gearRatios[5] = 0.7f;
            }

            if (forceCurveShapes.Length == 0)
            {
                forceCurveShapes = new float[6];
                forceCurveShapes[0] = 0.02f; forceCurveShapes[1] = 0.08f; forceCurveShapes[2] = 0.1f; forceCurveShapes[3] = 0.2f; forceCurveShapes[4] = 0.2f; forceCurveShapes[5] = 0.2f;
            }

            maxDriveForces = new float[gearRatios.Length];
            maxSpeedForwards = new float[gearRatios.Length];


            // Force is multiplied by the ratio and speed divided by it; with a recorded force of
            // 1000 and speed of 30, ratio 1.5 gives 1500 and 20.
            for (int f = 0; f < gearRatios.Length; ++f)
            {
                maxDriveForces[f] = (defMaxDriveForce * (gearRatios[f]));
                maxSpeedForwards[f] = (defMaxSpeedForward / gearRatios[f]);
            }

        }



        // Starts on the first gear's entry; with autoGenerateRatios off, each of the three
        // Inspector arrays must hold at least one element.
        scriptController.maxDriveForce = maxDriveForces[0];
        scriptController.maxSpeedForward = maxSpeedForwards[0];
        scriptController.forceCurveShape = forceCurveShapes[0];
    }









    void Update()
    {
        try
        {
            // m_gear counts from 1, so a value of 0 gives index -1; any index outside one of the
            // three arrays throws into the catch below.
            int numGear = scriptAudio.m_gear - 1;


            scriptController.maxDriveForce = maxDriveForces[numGear];
            scriptController.maxSpeedForward = maxSpeedForwards[numGear];
            scriptController.forceCurveShape = forceCurveShapes[numGear];


        }
        catch
        {
            // Restores the values recorded in Start for any gear that has no table entry.
            scriptController.maxDriveForce = defMaxDriveForce;
            scriptController.maxSpeedForward = defMaxSpeedForward;
            scriptController.forceCurveShape = defForceCurveShape;
        }
    }




}
