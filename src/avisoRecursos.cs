/*
 * Shows a notice before the game starts. Awake fills in the notice and button texts for the saved
 * language, which defaults to "en-US". Only "en-US" text is set here, so any other language keeps
 * the texts the scene already holds. Continuar saves ad consent with its timestamp, can turn the
 * notice off, and then loads the bus selection scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class avisoRecursos : MonoBehaviour {
	
	public Text textoAviso;
	public Text textoBotaoContinuar;
	public Text textoBotaoDesativarEContinuar;
	
	void Awake(){
		AplicaTraducao(CyveviaPrefs.GetString("idioma", "en-US"));
	}
	
	void AplicaTraducao(string lang){
		// A null language string, or a Text field left unassigned, throws here and the error is
		// swallowed, leaving the scene's own texts in place.
		try{
			if(lang.Equals("en-US")){
				try{
					textoAviso.text = "Over the next years this game will receive many new things! It is a prototype, a concept. Complex things won't be available now. Vehicle traffic is not that good, for example. Animations will come step by step until it has plenty of them. It will get better gradually. It has bugs, it will have many... If you enjoy it as is, great! If you cannot play it right now, please play other games and try Proton again in a few years... So you avoid frustrations. Beta is not for everybody!\n\nIt will have many buses and routes, as well modding support. It will not have online mode: this was a decision to make it real, otherwise it would take many more years and would never get complete. The beta cannot have many things since we spend all of our time working on the base foundation. Note that it is developed on a low budget, we cannot make a 'GTA 6' with buses.\n\nThis is just the beginning. There will be both free and paid versions, with more things. Our supporters (premium) help us with some development costs, but you are not required to pay if you do not like the actual beta.\n\nUpdates will come from one to six months depending on features. Sometimes it lasts longer. Please do not desperate about it if it stays for a while without updates. We are making something very hard to create. Almost no other game runs on Android and PC with a modding system. Follow updates at our social media pages. We hope that you enjoy it :)";
					textoBotaoContinuar.text = "Continue...";
					
					textoBotaoDesativarEContinuar.text = "Ok, I got it. Don't show it for a while...";
				}catch{
					
				}
			}
		}catch{
			
		}
	}
	
	
	public void Continuar(bool desativarMsg) {
		// Consent is always passed as true, so continuing by either button records ad consent.
		SalvaEVai(desativarMsg, true);
		
		
	}
	
	void SalvaEVai(bool ehPraNaoMostrarMais, bool concordouComOsAds){
		if(concordouComOsAds){
			CyveviaPrefs.SetBool("consentAds", true);
			// Each time part is stored as its own zero-padded string. For example, 09:05:03 on 7
			// March stores "07", "03", the four-digit year, "09", "05" and "03".
			CyveviaPrefs.SetString("consentAdsDay",	System.DateTime.Now.ToString("dd"));
			CyveviaPrefs.SetString("consentAdsMonth",	System.DateTime.Now.ToString("MM"));
			CyveviaPrefs.SetString("consentAdsYear",	System.DateTime.Now.ToString("yyyy"));
			// "HH" gives the 24-hour clock, so 3 PM is stored as "15".
			CyveviaPrefs.SetString("consentAdsHour",	System.DateTime.Now.ToString("HH"));
			CyveviaPrefs.SetString("consentAdsMinutes",	System.DateTime.Now.ToString("mm"));
			CyveviaPrefs.SetString("consentAdsSeconds",	System.DateTime.Now.ToString("ss"));
			
		}
		
		if(ehPraNaoMostrarMais){
			// Only a 0 is ever written to this key here. The notice is turned off by saving that
			// value, and nothing in this class turns it back on.
			CyveviaPrefs.SetInt("mostrarAvisoDeCompatibilidade", 0);
		}
		//Salva o consetimento referente aos ads e abre o jogo de verdade.
		SceneManager.LoadScene("LOAD1_cenaEscolhaOnibus");
	}
}
