/*
 * Shows the compatibility notice screen. On load it fills the notice and button texts in English
 * when the saved language is en-US. Its buttons lead on to the avisoRecursos scene, optionally
 * turning the notice off for later runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class avisoCompatibilidade : MonoBehaviour {

	public Text textoAviso;
	public Text textoBotaoContinuar;
	public Text textoBotaoDesativarEContinuar;

	void Awake(){
		// en-US is used as the default when no language is saved.
		AplicaTraducao(CyveviaPrefs.GetString("idioma","en-US"));
	}

	void AplicaTraducao(string lang){
		try{
			// Only en-US replaces the texts; any other language keeps the texts already on the
			// Text components.
			if(lang.Equals("en-US")){
				// A missing Text reference throws and stops the remaining assignments, and the
				// catch hides the error.
				try{
					// The English notice covers the beta state, suitable devices, optional
					// payments and where players can get help.
					textoAviso.text = "Please, note that this simulator will be in development for the next years. It is not complete. There are many things missing and some problems. Many things will change. There are bugs with some devices without any solution for now.\nIt is a BETA!\n\nIdeal devices for this project are mid and high-end devices from the last two years. On PC it requires a good graphics card and a good amount of RAM. We cannot promise that it will continue working on your current device, since it is not complete and many details will be added in the future. Even making more optimizations, it is normal that future versions will be more resource intensive.\n\nPBS is free with some extras for those who helped us. Only become premium (by paying) if you understand this development step, thinking in long term. Please do not pay if your device is too simple or old, to avoid frustrations. Test and play with the free version for a long time before taking any decision. Payments are completely optional and unlock some features, but the free version is really free. Just close ads and ignore messages asking for support.\n\nThis is an independent project from a small team. So it is impossible providing individual support. There are thousands of players, it is impossible replying to each one. If you have problems with the game, please, post at our Facebook groups. Creators and other users may help you. Use our contact e-mail only for very important support like the password or payments.";
					textoBotaoContinuar.text = "Continue...";
					textoBotaoDesativarEContinuar.text = "Ok, I got it. Don't show it again...";
				}catch{

				}
			}
		}catch{}
	}

	public void Continuar(bool desativarMsg){
		if(desativarMsg){
			// Saving 0 under mostrarAvisoDeCompatibilidade records the choice not to show this
			// notice again.
			CyveviaPrefs.SetInt("mostrarAvisoDeCompatibilidade",0);
		}
		SceneManager.LoadScene("avisoRecursos");
	}

}
