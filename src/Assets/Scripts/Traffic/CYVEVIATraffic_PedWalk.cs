/*
 * Moves a walker forward each physics step toward a waypoint and slows when something is ahead.
 * Three rays of length 30 are cast along the local forward of posicaoDosRaycast. The centre ray
 * reacts to AIBus, Player or CYVEVIAForceAIStop tags within 3 units. The two side rays, offset 1.3
 * units left and right, react only to Player within 7. A hit triggers Slow; otherwise Accell turns
 * toward the waypoint and speeds up. The Animator's Speed parameter follows currentSpeed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xefier.Threading.Asynchronous;

public class CYVEVIATraffic_PedWalk : MonoBehaviour {
	public float accel = 0.8f;
	public float inertia = 0.9f;
	public float speedLimit = 10.0f;
	public float minSpeed = 1.0f;
	float stopTime = 1.0f;
	public float rotationDamping = 6.0f;
	Animator anim;
	float currentSpeed;
	float functionState;
	public Transform waypoint;
	bool temAlguemNaFrente;
	public Transform[] Wheels;
	public Transform posicaoDosRaycast;

	void Start () {
		anim = GetComponent<Animator> ();
	}

	void Awake () {
		functionState = 0;	
	}

	void OnDestroy () {
	}

	void FixedUpdate () {
		anim.SetFloat ("Speed", currentSpeed);

		RaycastHit hit;
		RaycastHit hit2;
		RaycastHit hit3;
		// Stays 999 unless the centre ray hits one of the tagged objects, so only those hits count
		// toward the 3-unit stop.
		float dstToPlayer = 999;
		Vector3 someWeirdStartRayPos = posicaoDosRaycast.transform.TransformPoint (0f, 0f, 0f);
		Vector3 rayLeftSide = posicaoDosRaycast.transform.TransformPoint (-1.3f, 0f, 0f);
		Vector3 rayRightSide = posicaoDosRaycast.transform.TransformPoint (1.3f, 0f, 0f);
		Vector3 forwardWeird2 = posicaoDosRaycast.transform.TransformDirection (Vector3.forward) * 30;
		if (Physics.Raycast (someWeirdStartRayPos, forwardWeird2, out hit, 30)) {
			if (hit.collider.gameObject.CompareTag ("AIBus") ||
			    hit.collider.gameObject.CompareTag ("Player") ||
			    hit.collider.gameObject.CompareTag ("CYVEVIAForceAIStop")) {
				dstToPlayer = hit.distance;
			}
		}

		bool achouPlayerPerto = false;
		if (Physics.Raycast (rayLeftSide, forwardWeird2, out hit2, 30)) {
			if (hit2.collider.gameObject.CompareTag ("Player") && hit2.distance < 7) {
				achouPlayerPerto = true;
				functionState = 1;
				StartCoroutine (Slow ());
			}
		}
		if (Physics.Raycast (rayRightSide, forwardWeird2, out hit3, 30)) {
			if (hit3.collider.gameObject.CompareTag ("Player") && hit3.distance < 7) {
				achouPlayerPerto = true;
				functionState = 1;
				StartCoroutine (Slow ());
			}
		}

		if (dstToPlayer < 3 || achouPlayerPerto) {
			functionState = 1;
			StartCoroutine (Slow ());
		} else {
			functionState = 0;
			Accell ();
		}

	}

	void Accell () {
		if (waypoint) {
			Quaternion rotadoDaLin = Quaternion.LookRotation (waypoint.position - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, rotadoDaLin, Time.fixedDeltaTime * rotationDamping);
		}
		// Adds accel squared each step: 0.8 gives +0.64, so from rest the speed reaches the limit
		// of 10 after 16 steps.
		currentSpeed += accel * accel;
		transform.Translate (0, 0, Time.fixedDeltaTime * currentSpeed);
		if (currentSpeed >= speedLimit)
			currentSpeed = speedLimit;
	}

	IEnumerator Slow () {
		// Runs at once, up to its first yield, when started. Speed is scaled by inertia and
		// applied straight away. From 10 with 0.9, it falls below minSpeed 1 after 22 steps and
		// snaps to 0.
		currentSpeed *= inertia;
		transform.Translate (0, 0, Time.fixedDeltaTime * currentSpeed);
		if (currentSpeed <= minSpeed) {
			currentSpeed = 0.0f;
			functionState = 0;
			yield return new WaitForSeconds (stopTime);
		}
		functionState = 0;
		yield return new WaitForSeconds (0.0f);
	}

	IEnumerator AnimaRodas () {
		if (Wheels.Length > 0) {
			foreach (Transform roda in Wheels) {
				// Spins each wheel about its local x axis by ten times the speed per second of
				// fixed time.
				roda.Rotate (currentSpeed * 10 * Time.fixedDeltaTime, 0, 0);
			}
		}
		yield return new WaitForSeconds (0.0f);
	}
}
