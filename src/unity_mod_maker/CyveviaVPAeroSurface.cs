/*
 * Each physics step, applies a drag force and a downforce to the assigned Rigidbody, both growing
 * with the square of its speed.
 */
using UnityEngine;

public class CyveviaVPAeroSurface : MonoBehaviour
{
	#region variables

	public Rigidbody rb;

	public float dragCoefficient = 1f;
	public float downforceCoefficient = 1f;

	public bool showDebugLabel;

	#endregion

	#region MonoBehaviour methods

	void FixedUpdate()
	{
		// apply drag
		Vector3 dragForce = -dragCoefficient * rb.velocity * rb.velocity.magnitude;
		// This acts along this object's local down; at speed 10 with coefficient 1 it gives 100.
		Vector3 downForce = -downforceCoefficient * rb.velocity.sqrMagnitude * transform.up;

		// Both forces act at this object's position, so an off-centre surface also adds torque.
		rb.AddForceAtPosition(dragForce , transform.position);
		rb.AddForceAtPosition(downForce , transform.position);
	}

	#endregion
}
