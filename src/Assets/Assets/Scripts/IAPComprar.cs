/*
 * Runs a purchase screen: it stores the first price button's starting text as a placeholder,
 * replaces the button texts with store-localized prices once the static IAP controller is ready,
 * and allows purchases only after that replacement. The price refresh runs once in Start, then
 * every five seconds after a three-second delay, but it only does anything while txtBotao1 still
 * shows the placeholder. IAP calls the two message methods after purchase callbacks, and they
 * write the result into the obrigado object's Text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IAPComprar : MonoBehaviour {

	public Text txtBotao1;
	public Text txtBotao2;
	public Text txtBotao3;
	public Text txtBotao4;
	public Text txtBotao5;
	public Text txtBotaoOpcao2;
	public Text txtBotaoAnual;
	public GameObject obrigado;
	/// <summary>
	/// Starting text of txtBotao1, captured in Start, and the marker for "prices not loaded yet" in
	/// the refresh and in every click handler.
	/// </summary>
	string txtBotaoInicial;

	void Start () {
		try {
			txtBotaoInicial = txtBotao1.text;
		} catch {
		}
		AtualizaPrecosUI ();
		InvokeRepeating ("AtualizaPrecosUI", 3f, 5f);
	}

	void AtualizaPrecosUI() {
		try {
			// If the capture in Start failed, txtBotaoInicial is null, Equals throws, and the
			// outer catch skips the refresh on every call.
			if (txtBotaoInicial.Equals (txtBotao1.text) && IAP.IsInitialized ()) {
				// Assignments run in order, so a throw partway through leaves the earlier buttons
				// priced and the later ones unchanged. Because txtBotao1 is set first, the check
				// above then blocks any retry.
				try {
					txtBotao1.text = IAP.m_StoreController.products.WithID (IAP.kDoar1).metadata.localizedPriceString;
					txtBotao2.text = IAP.m_StoreController.products.WithID (IAP.kDoar2).metadata.localizedPriceString;
					txtBotao3.text = IAP.m_StoreController.products.WithID (IAP.kDoar3).metadata.localizedPriceString;
					txtBotao4.text = IAP.m_StoreController.products.WithID (IAP.kDoar4).metadata.localizedPriceString;
					txtBotao5.text = IAP.m_StoreController.products.WithID (IAP.kDoar5).metadata.localizedPriceString;
					txtBotaoOpcao2.text = IAP.m_StoreController.products.WithID (IAP.kDoarEarlyAccessAndroid).metadata.localizedPriceString;
					txtBotaoAnual.text = IAP.m_StoreController.products.WithID (IAP.kDoarAnual2020).metadata.localizedPriceString;
				} catch {
				}
			}
		} catch {
		}
	}

	public void MsgObrigadoIAPComprou(string texto) {
		try {
			obrigado.GetComponent<Text> ().text = TraduzCenaComprar.txtObrigadoSkins + " ("+texto+")";
		} catch {
		}
	}

	public void MsgObrigadoIAPErro(string texto) {
		try {
			obrigado.GetComponent<Text> ().text = TraduzCenaComprar.txtErroNaCompra + " ("+texto+")";
		} catch {
		}
	}

	public void ClicouDoar1() {
		// Clicks are ignored until this button shows a price, that is, until its text differs from
		// the captured placeholder.
		if (txtBotao1.text == txtBotaoInicial) {
			return;
		}
		IAP.BuyProductID(IAP.kDoar1);
	}

	public void ClicouDoar2() {
		if (txtBotao2.text == txtBotaoInicial) {
			return;
		}
		IAP.BuyProductID(IAP.kDoar2);
	}

	public void ClicouDoar3() {
		if (txtBotao3.text == txtBotaoInicial) {
			return;
		}
		IAP.BuyProductID(IAP.kDoar3);
	}

	public void ClicouDoar4() {
		if (txtBotao4.text == txtBotaoInicial) {
			return;
		}
		IAP.BuyProductID(IAP.kDoar4);
	}

	public void ClicouDoar5() {
		if (txtBotao5.text == txtBotaoInicial) {
			return;
		}
		IAP.BuyProductID(IAP.kDoar5);
	}

	public void ClicouComprarTeste() {
		// The test, early-access and yearly handlers check txtBotao1 rather than a button of their
		// own.
		if (txtBotao1.text == txtBotaoInicial) {
			return;
		}
		IAP.BuyProductID(IAP.kDoarTeste);
	}

	public void ClicouComprarOpcao2() {
		if (txtBotao1.text == txtBotaoInicial) {
			return;
		}
		IAP.BuyProductID(IAP.kDoarEarlyAccessAndroid);
	}

	public void ClicouComprarAnual2020() {
		if (txtBotao1.text == txtBotaoInicial) {
			return;
		}
		IAP.BuyProductID(IAP.kDoarAnual2020);
	}

	public void ClicouVoltar() {
		SceneManager.LoadScene(0);
	}

	public void ClicouBotaoSenha() {
		SceneManager.LoadScene("cenaSenha");
	}

	void Update() {
		// Escape acts like the back button and loads scene index 0.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			ClicouVoltar ();
		}
	}
}
