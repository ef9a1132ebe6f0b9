/*
 * Replaces the two description lines of the savegame loading screen with English text when
 * "idioma" is "en-US". With any other language, or when a field inside the try block is unlinked,
 * they keep their scene text.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class traduzCarregaSavegames : MonoBehaviour {

	public Text detalhes, detalhes1;

	void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		if (lang.Equals ("en-US")) {
			try{
			detalhes.text="Select the desired savegame to load...";
			detalhes1.text="this feature is under development, it may not work all the time";
			}catch{}
		}
	}
}
