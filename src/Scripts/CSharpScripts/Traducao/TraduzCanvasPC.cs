/*
 * Puts English labels on the PC menu canvas when the stored "idioma" value is exactly "en-US", and
 * does nothing for any other value. Awake passes the setting to AplicaTraducao, whose single try
 * block stops at the first unlinked Text; that label and all later ones keep their scene text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCanvasPC : MonoBehaviour {

	public Text Entrada,Letreiros,Controles,HoraEClima,Sair,Teclado,Mouse,TecladoNumerico,
	MouseETeclado,VolanteLogitech,VolanteThrustmaster,VolanteGenerico,SensibilidadeTeclado,SeuOnibus,
	AjusteDoBanco,SalvarJogo, CarregarJogo,Relatorio;
	// Use this for initialization
	void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		if (lang.Equals ("en-US")) {
			// Assignments run in field order from Entrada down to Relatorio. A null SeuOnibus, for
			// example, also leaves AjusteDoBanco, SalvarJogo, CarregarJogo and Relatorio
			// unchanged.
			try{
			Entrada.text="Start Screen";
			Letreiros.text="Destination";
			Controles.text="Controls";
			HoraEClima.text="Time and Date";
			Sair.text="Exit Game";
			Teclado.text="Keyboard";
			Mouse.text="Mouse";
			TecladoNumerico.text="Numeric Keypad";
			MouseETeclado.text="Mouse + Keyboard";
			VolanteLogitech.text="L Old St Wheel";
			VolanteThrustmaster.text="T Old St Wheel";
			VolanteGenerico.text="900-deg St. Wheel";
			SensibilidadeTeclado.text="Sensitivity...";
			SeuOnibus.text="Your Bus";
			AjusteDoBanco.text="Seat Adjustment";
				SalvarJogo.text="Save game...";
				CarregarJogo.text="Load game..";
			Relatorio.text="Record";
			}catch{}
		}
	}

}
