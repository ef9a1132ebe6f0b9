/*
 * Holds four public boolean flags set in the inspector or by other code; it has no logic of its
 * own.
 */
using System;
using UnityEngine;
using Random=UnityEngine.Random;

public class lugarNoBusao : MonoBehaviour {
 
	public bool ehSentado;
	public bool tahOcupado;
	public bool ehAntesDaCatraca;
	public bool temGenteMesmo;
}
