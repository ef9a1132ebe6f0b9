/*
 * Loads one demo clip, chosen by language, into a shared AudioSource, and plays it at most once
 * per loaded instance through TocaDemoAgora.
 */
using UnityEngine;

public class audioDemo : MonoBehaviour {

	public AudioClip[] demoPT;
	public AudioClip[] demoENG;

	public static audioDemo instance;

	public static AudioSource ass;
	public static void TocaDemoAgora(){
		try{
			if(instance != null){
				ass.PlayOneShot(ass.clip);
				// Clearing instance makes later calls do nothing until another Awake runs.
				instance = null;
			}
		}catch{}
	}

	public void AplicaTraducao(string lang){
		if(lang.Equals("pt-BR")){
			ass.clip = (demoPT[Random.Range(0,demoPT.Length)]);
		}else{
			ass.clip = (demoENG[Random.Range(0,demoENG.Length)]);
		}
	}
	void OnDestroy(){instance = null;}

	void Awake(){
		instance = this;
		ass = GetComponent<AudioSource>();
		string todiomaTipo = Application.systemLanguage.ToString();
		string todioma = CyveviaPrefs.GetString("idioma","vazia");
		// "vazia" marks that no language is saved; the system language then selects pt-BR or
		// en-US, and that choice is saved.
		if(todioma.Equals("vazia")){
			if(todiomaTipo.Equals("Portuguese")){
				todioma = "pt-BR";
			}else{
				todioma = "en-US";
			}
			CyveviaPrefs.SetString("idioma",todioma);
		}
		AplicaTraducao(todioma);
	}
}
