/*
 * Copies one inversion flag onto every listed wheel collider.
 */
using UnityEngine;
using VehiclePhysics;

public class CyveviaVPPInvertWheelRotation : MonoBehaviour
{
	#region variables

	public VPWheelCollider[] wheelColliders;
	public bool invertRotation = true;

	#endregion

	void Awake()
	{
		foreach (VPWheelCollider wheel in wheelColliders)
		{
			// This runs only in Awake, so later edits to invertRotation have no effect.
			wheel.invertedRotation = invertRotation;	
		}
	}
}
