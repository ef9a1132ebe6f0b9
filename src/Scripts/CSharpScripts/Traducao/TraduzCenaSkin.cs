/*
 * Relabels the skin scene's map button and folder button in English at Awake when "idioma" equals
 * "en-US". Other languages keep the scene text, and the empty catch silently skips a missing
 * field.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TraduzCenaSkin : MonoBehaviour {

    public Text escolherMapa, btDaPasta;
    // Use this for initialization
    void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		if (lang.Equals ("en-US")) {
			try{
				escolherMapa.text = "select map...";
				btDaPasta.text = "skin from\nfolder...";
			}catch{}
		}
	}
}
