/*
 * Sets English labels on the folder skin picker during Awake when the stored language is "en-US";
 * for other values nothing changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaSkinPasta : MonoBehaviour {

    public Text escolherMapa, botaoRefreshSkins, botaoSkinsEmbutidas, btAjuda;
    // Use this for initialization
    void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		if (lang.Equals ("en-US")) {
			try{
				// btAjuda is written first, so if it is unlinked, the catch also skips the other
				// three labels.
				btAjuda.text = "need help here?";
				escolherMapa.text = "select map...";
				botaoRefreshSkins.text = "refresh\nlist";
				botaoSkinsEmbutidas.text = "bundled\nskins...";
			}catch{}
		}
	}
}
