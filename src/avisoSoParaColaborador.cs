/*
 * Tells the player that a feature is for supporters only. Awake sets the English texts when the
 * saved language is "en-US" and leaves them as they are for any other language. One button returns
 * to the first scene, and the other passes the player on to the shared support action.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class avisoSoParaColaborador : MonoBehaviour {
	
	public Text textoAviso;
	public Text textoColaborar;
	public Text textoVoltarHome;
	
	void Awake(){
		// "en-US" is used when no language has been saved, so a first run shows the English texts.
		AplicaTraducao(CyveviaPrefs.GetString("idioma", "en-US"));
	}
	
	
	void AplicaTraducao(string lang){
		try{
			if(lang.Equals("en-US")){
				try{
					textoAviso.text = "Hey! This feature is exclusive for our supporters.\n\nWe are trying to make a good and very cheap or free simulator, but it is impossible making everything 100% free since we have costs to develop it. We are a small team, all payments help us working on this without a traditional company.\n\nTo access this and other features, please, support us if you really like our project! Please note that it is not complete, it's a BETA, so it may have bugs and sometimes be unstable. It is not a traditional sale, it's a support for an independent project made with a very low budget.\n\nIf you cannot or don't want becoming premium, no problem! You're welcome to continue using its free features.\nMany features are and will still be free!";
					textoColaborar.text = "I agree, wanna be premium!";
					textoVoltarHome.text = "Back...";
				}catch{
					
				}
			}
		}catch{
			
		}
	}
	
	public void clicouVoltar(){
		// Scene index 0 is the first scene in the build settings list.
		SceneManager.LoadScene(0);
	}
	
	public void clicouColaborar(){
		// The support flow is handled by ProtonConstantes, which receives false here.
		ProtonConstantes.clicouBotaoColaborar(false);
	}
		
}
