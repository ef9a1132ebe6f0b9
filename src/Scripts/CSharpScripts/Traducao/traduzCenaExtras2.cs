/*
 * Translates the extra settings screen into English at Awake when the stored language is "en-US".
 * The back button, the option labels and their warnings are all written inside one try block. An
 * unlinked Text ends the block, so every label written after it keeps its scene text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class traduzCenaExtras2 : MonoBehaviour {

	public Text btVoltar, textoInverterPedaisAceleradorEmbreagemT, textoUsarTurboAudioSource, multiplicadorFreio,
	usarCamera2, usarNovoControleAutomaticos, avisoNovoControleAuto, usarFreioSimplesBT5, usarSteeringHelp,
	carregarTilesContinuamente, mostrarConfigsAvancadas, mostrarConfigsAvancadas2;
	// Use this for initialization
	void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		if (lang.Equals ("en-US")) {
			try{
			// The writes are out of declaration order: the automatic-gearbox pair comes right
			// after btVoltar. A null in either of them therefore skips all the pedal, sound,
			// camera and tile options below.
			btVoltar.text = "Back";
			usarNovoControleAutomaticos.text = "Use new control on automatic buses (experimental)";
			avisoNovoControleAuto.text = "If you check this, use 1st gear button to engage D";
			textoInverterPedaisAceleradorEmbreagemT.text="Invert throttle/clutch on Thrustmaster";
			textoUsarTurboAudioSource.text="Use extra sound while in high RPM on some buses";
			multiplicadorFreio.text="Brake multiplier on hard pedal (G29/920):";
			usarCamera2.text="Use extra camera on second monitor (PC)";
			usarFreioSimplesBT5.text="Use simpler brake sound on T14 and VIP4";
			usarSteeringHelp.text="Steering help (applies corrections on control)";
			carregarTilesContinuamente.text="Continuously load tiles (avoid lacking scenery bug)";
			// Both lines of the hidden-options warning are written last, so any earlier null field
			// leaves them untranslated.
			mostrarConfigsAvancadas.text="Show hidden options (NOT RECOMMENDED)";
			mostrarConfigsAvancadas2.text="These options may reduce performance";
			}catch{}
		}
	}
}
