/*
 * Sets English captions for the update, map selection and help buttons of the mod skin scene when
 * "idioma" is "en-US". Any other value leaves the scene untouched, and the empty catch hides a
 * missing field.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class traduzCenaEscolhaModSkin : MonoBehaviour {

	public Text btAtualizarLista, btSelecionarMapa, btAjuda;
	// Use this for initialization
	void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		if (lang.Equals ("en-US")) {
			try{
			btAtualizarLista.text = "update\nlist";
			btSelecionarMapa.text = "select map...";
			btAjuda.text="need help here?";
			}catch{}
		}
	}
}
