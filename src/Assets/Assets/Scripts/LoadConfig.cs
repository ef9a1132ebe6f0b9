/*
 * Declares static strings for bus, map and entry point; Start is empty, so the class only stores
 * these values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadConfigsAndMap : MonoBehaviour {
	public static string onibus;
	public static string mapa;
	public static string entrypoint;
	void Start() {
	}
}
