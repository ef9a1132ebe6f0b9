/*
 * Each time the object is enabled, it may activate one random entry of lixos.
 */
using System;
using UnityEngine;
using Random=UnityEngine.Random;

public class LixosDaRua : MonoBehaviour {
	public int chanceMostrarLixoEm100 = 50;
	public GameObject[] lixos;
	public bool podeMostrarLixos = true;

	void OnEnable() {
		// Random.Range(0, 100) gives 0 to 99, so the default 50 passes for 51 of 100 values, and
		// 100 or more always passes.
		if (Random.Range (0, 100) <= chanceMostrarLixoEm100) {
			AtivaLixoAleatorio ();
		}
	}

	void AtivaLixoAleatorio() {
		try {
			// A null or empty array makes the access throw, and the catch ignores it. Items are
			// never deactivated here.
			int rnd = Random.Range (0, lixos.Length);
			lixos [rnd].SetActive (true);
		} catch {
		}
	}
}
