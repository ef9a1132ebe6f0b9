/*
 * Fills the mods screen with English button captions and a long notice when the stored language is
 * "en-US". txtAviso is built from two concatenated literals; the second starts with a blank line,
 * so the text shows as two paragraphs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class traduzCenaMods : MonoBehaviour {

	public Text botaoModsLetreiros, botaoTutoriais, txtAviso, txtPersonalizarPastaMods;
	// Use this for initialization
	void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		if (lang.Equals ("en-US")) {
			try{
				botaoModsLetreiros.text = "Destination display";
				botaoTutoriais.text = "Tutorials website";
				txtAviso.text = "PBS supports many kinds of mods: destination displays, repaints and even entire new buses! To use modding features you must use a file manager by placing files in specific folders. There are many online tutorials teaching this. Please, read our tutorials to understand how to use mods. This game is much better with the modding community! There are hundreds of community mods!"
				+"\n\nOnly change the default mods directory if you know what you are doing! PBS needs permission to read files in that directory. If you have denied it at first launch, go to system settings to check that.";
			// This is set last, so it is skipped whenever any of the three fields above is
			// unlinked.
			txtPersonalizarPastaMods.text = "Customize buses and maps directory location";
			}catch{}
		}
	}
}
