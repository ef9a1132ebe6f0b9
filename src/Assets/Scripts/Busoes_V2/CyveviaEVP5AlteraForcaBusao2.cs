/*
 * Lowers an EVP VehicleController's drive force and top speed in gears 1 and 2, and restores the
 * values the controller had at Start in every other gear. Start records those values and, with
 * useAutomatedLimits, derives the gear limits from them. Update reads VehicleAudioCyvevia's m_gear
 * each frame and writes the matching pair.
 */
using EVP;
using UnityEngine;

public class CyveviaEVP5AlteraForcaBusao2 : MonoBehaviour
{
    public VehicleController scriptController;
    public VehicleAudioCyvevia scriptAudio;

    float defMaxDriveForce, defMaxSpeedForward, defForceCurveShape;

    /// <summary>
    /// When false, the gear fields keep their Inspector values unchanged.
    /// </summary>
    public bool useAutomatedLimits = true;
    public float maxDriveForceGear1, maxSpeedForwardGear1, forceCurveShape1;
    public float maxDriveForceGear2, maxSpeedForwardGear2, forceCurveShape2;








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



        if (useAutomatedLimits)
        {
            // Example: a recorded force of 1000 and speed of 25 give 700 and 20 in gear 1, and 800
            // and 22.5 in gear 2.
            maxDriveForceGear1 = (defMaxDriveForce * 0.7f);
            maxSpeedForwardGear1 = (defMaxSpeedForward * 0.8f);
            forceCurveShape1 = (defForceCurveShape * 0.5f);

            maxDriveForceGear2 = (defMaxDriveForce * 0.8f);
            maxSpeedForwardGear2 = (defMaxSpeedForward * 0.9f);
            forceCurveShape2 = (defForceCurveShape * 0.75f);
        }
    }







    void Update()
    {
        switch (scriptAudio.m_gear)
        {
            case 1:
                scriptController.maxDriveForce = maxDriveForceGear1;
                scriptController.maxSpeedForward = maxSpeedForwardGear1;
                break;
            case 2:
                scriptController.maxDriveForce = maxDriveForceGear2;
                scriptController.maxSpeedForward = maxSpeedForwardGear2;
                break;
            // Any other gear value, including 0 or 3 and above, gets the values recorded in Start.
            default:
                scriptController.maxDriveForce = defMaxDriveForce;
                scriptController.maxSpeedForward = defMaxSpeedForward;
                break;
        }
    }







}
