/*
 * Holds inspector-editable transmission settings (clutch, gear ratios, shift timing, RPM
 * thresholds, start gear) as plain fields with no behaviour of its own.
 */
using UnityEngine;

public class CyveviaAlteraVPPManualPraAutomatico : MonoBehaviour
{
  public float clutchLockRPM = 2000f;
  public float clutchRatioBias = 0.1f;
  /// <summary>
  /// Four forward ratios by default, and a single reverse ratio, which is negative.
  /// </summary>
  public float[] fwdGearRatios = new float[4] {
    6.7f,
    3.81f,
    2.29f,
    1.48f
  };
  public float[] revGearRatios = new float[1]{ -6.27f };
  public float gearTransitionTime = 0.5f;
  public float shiftInterval = 1f;
  public float gearDownRPM = 1500f;
  public float gearUpRPM = 2600f;
  public int startGear = 1;
  public float nextGearMinSpeed = 3f;
  public bool strictParkMode = true;
}
