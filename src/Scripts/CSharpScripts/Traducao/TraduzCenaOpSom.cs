/*
 * Gives the sound options screen English labels during Awake when "idioma" is "en-US", and leaves
 * them as authored for any other language. A single try block ends at the first unlinked Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaOpSom : MonoBehaviour {

	public Text
		btVoltar, somAmbiente, somCarros, somTrepidacoes, somParadaSolicitada, somPassEntreSi, somArDoFreio,
		somPassMotorista, somValidadorCatraca, opFrequenciasVozes
		;
	// Use this for initialization
	void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		if (lang.Equals ("en-US")) {
			// The assignment order differs from the field list: somValidadorCatraca is written
			// before somArDoFreio. This order is what decides which labels a null field skips.
			try{
			btVoltar.text = "Back";
			somAmbiente.text="Environment sounds";
			somCarros.text="Traffic car sounds";
			somTrepidacoes.text="Trepidations of bus body/chassi";
			somParadaSolicitada.text="Stop requested sound";
			somValidadorCatraca.text="Card validator and turnstile";
			somArDoFreio.text="Braking air sound";
			somPassEntreSi.text="People talking to each other";
			somPassMotorista.text="People talking to driver";
			opFrequenciasVozes.text="Talking frequency";
			}catch{}
		}
	}

}
