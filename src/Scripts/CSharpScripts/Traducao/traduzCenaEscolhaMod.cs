/*
 * Gives the mod bus selection scene English labels at Awake when the stored language is "en-US".
 * AplicaTraducao writes the eight linked Text fields in one try block; any other language changes
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class traduzCenaEscolhaMod : MonoBehaviour {

	public Text btAtualizarLista, btSelecionarSkin, aviso, camManual, embreagem, 
	btAjuda, baixarMods, escolherBusNativo;
	// Use this for initialization
	void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		if (lang.Equals ("en-US")) {
			try{
			// The line breaks stack the captions; for example, "get some mods!" shows on three
			// lines.
			btAtualizarLista.text = "update\nlist";
			btSelecionarSkin.text = "select skin...";
			aviso.text="EXPERIMENTAL";
			btAjuda.text="help and\ntutorials\nhere!";
			camManual.text="Man. Gearbox";
			embreagem.text="Use Clutch";
			baixarMods.text="get\nsome\nmods!";
			escolherBusNativo.text="or select a native one...";
			}catch{}
		}
	}
}
