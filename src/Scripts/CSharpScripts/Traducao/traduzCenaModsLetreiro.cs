/*
 * Relabels the destination display mod scene in English at Awake when "idioma" is "en-US". The
 * tutorial and save buttons get stacked captions, and textoAjuda lists three numbered steps over
 * two lines.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class traduzCenaModsLetreiro : MonoBehaviour {

	public Text botaoTutorial, textoAjuda, botaoSalvar;
	// Use this for initialization
	void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		if (lang.Equals ("en-US")) {
			try{
			botaoTutorial.text = "read\nthe\ntutorial";
			textoAjuda.text="1: Select destination ID; 2: Select three pictures;\n3: Click on the button to save current destination";
			botaoSalvar.text="save\ncurrent\ndest.";
			}catch{}
		}
	}
}
