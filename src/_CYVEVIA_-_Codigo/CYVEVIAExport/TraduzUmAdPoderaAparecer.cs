/*
 * When ProtonConstantes.podeUsarOnibusBloqueados() returns true, the ad notice label is cleared
 * and its object hidden. Otherwise ehEng switches it to English, or the scene text stays.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzUmAdPoderaAparecer : MonoBehaviour {
    private void Awake() {
        Text teste = GetComponent<Text>();
        if (teste != null) {
            if (ProtonConstantes.podeUsarOnibusBloqueados()) {
                teste.text = "";
                teste.gameObject.SetActive(false);
                return;
            }
            if (CYVEVIACanvasStart.ehEng) {
                teste.text = "An ad may appear...\nPremium users do not have these ads!";
            }
        }
    }
}
