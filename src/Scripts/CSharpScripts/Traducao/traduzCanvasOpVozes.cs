/*
 * Translates the passenger voice settings panel into English at Awake for the "en-US" language,
 * and leaves it as authored otherwise. The try block stops at the first unlinked field.
 */
using UnityEngine;
using UnityEngine.UI;

public class traduzCanvasOpVozes : MonoBehaviour {

	public Text
		textoFrequencia, txSaudacoes, txDespedidas, txPassouDoPonto, txVelocidadeAlta,
		txVelocidadeBaixa, txReclamacoes, txFreadas, txFreq2;
	// Use this for initialization
	void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		if (lang.Equals ("en-US")) {
			try{
			textoFrequencia.text="Talking frequency";
			txSaudacoes.text="Welcome";
			txDespedidas.text="Exiting";
			txPassouDoPonto.text="Did not stop";
			txVelocidadeAlta.text="High speed";
			txVelocidadeBaixa.text="Low speed";
			txReclamacoes.text="Complaints";
			txFreadas.text="Braking";
			// The text tells the player that moving the slider right lengthens the wait before
			// each person talks, so the right end means less frequent talk.
			txFreq2.text="Slide to the right to increase the waiting time before each person talks";
			}catch{}
		}
	}
}
