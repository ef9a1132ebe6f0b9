/*
 * Holds per-map limits for AI buses, cars and pedestrians plus optional density overrides, as
 * inspector data with no behaviour of its own.
 */
using UnityEngine;

public class LimitarTrafegoNesseMapa : MonoBehaviour {
	public int limitAIBuses = 1;
	public int limitAICars = 10;
	public int limitAIPeds = 0;
	/// <summary>
	/// As the headers say, a larger density value means fewer agents of that type.
	/// </summary>
	[Header("Qt maior, menos carros")]
	public bool personalizarDensidadeCarros = false;
	[Header("Qt maior, menos peds")]
	public bool personalizarDensidadePedestres = false;
	[Header("Qt maior, menos buses")]
	public bool personalizarDensidadeOnibus = false;
	public float densidadeCarros = 1f;
	public float densidadePedestres = 1f;
	public float densidadeOnibus = 1f;
}
