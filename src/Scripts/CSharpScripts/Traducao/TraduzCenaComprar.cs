/*
 * In Awake, sets the two static purchase messages from the idioma preference: en-US, which is also
 * the default, gives English, and any other value gives Portuguese.
 */
using UnityEngine;

public class TraduzCenaComprar : MonoBehaviour {

	public static string txtObrigadoSkins = "Thank you for supporting Proton Bus!";
	public static string txtErroNaCompra = "Sorry, the purchase could not be completed.";

	void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		// The comparison is exact, so a value such as "en-GB" gets Portuguese.
		if (lang.Equals ("en-US")) {
			txtObrigadoSkins = "Thank you for supporting Proton Bus!";
			txtErroNaCompra = "Sorry, the purchase could not be completed.";
		}else{
			txtObrigadoSkins = "Obrigado por colaborar com o Proton Bus!";
			txtErroNaCompra = "Desculpe, não foi possível concluir a compra.";
		}
	}
}
