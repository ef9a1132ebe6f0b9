/*
 * When CYVEVIACanvasStart.ehEng is true, the mod manager's waiting message, two notices and four
 * buttons get English text. Otherwise the scene's own text is left as is.
 */
using UnityEngine;
using UnityEngine.UI;

public class traduzModManager : MonoBehaviour {
    public Text aguarde, aviso1, aviso2, botaoAutomatico, botaoManual, botaoPeloNome, botaoCancelar;

    private void Awake() {
        if (CYVEVIACanvasStart.ehEng) {
            // The \n breaks split the waiting message into three lines.
            aguarde.text = "downloading previews...\nplease wait for some seconds...\nyou must be online...";
            aviso1.text = "Automatic download is available only for premium users due to hosting costs. Free users may download on the browser.";
            aviso2.text = "This service is a cortesy from our partner offered as is. If it does not work, please try downloading manually at www.partner-mods.example.";
            botaoAutomatico.text = "Automatic download";
            botaoManual.text = "Manual download";
            botaoPeloNome.text = "...or by its name?";
            botaoCancelar.text = "Cancel";
        }
    }
}
