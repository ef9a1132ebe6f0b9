/*
 * Fills the password screen's labels and the instructions for getting a code. AplicaTraducao first
 * picks the support address, where ehRodoviario switches it from emailUrbano to emailRodoviario.
 * It then writes English text into all five fields for "en-US". For any other language it still
 * writes labelSuperior, in Portuguese, because that message embeds the chosen address, which is
 * only known at run time.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaSenha : MonoBehaviour {

	public Text
		msgEmbaixo, labelUser, labelSenha, btAjuda, labelSuperior;

	void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		// The address must be chosen before either branch, since both messages concatenate it.
		string email = ProtonConstantes.emailUrbano;
		if (CyveviaMobileControls.ehRodoviario) {
			email = ProtonConstantes.emailRodoviario;
		}

		if (lang.Equals ("en-US")) {
			try{
				// Each branch has its own try, so an unlinked field only skips the remaining
				// assignments of that branch.
				msgEmbaixo.text = "This is for the PC version, or to restore it on another device.";
				labelUser.text = "Username";
				labelSenha.text = "Password";
				btAjuda.text = "Need help here?";

				labelSuperior.text = "If you do not have your password yet, please write to "+email+" and provide us the payment data or Google Play invoice number. If you have paid through Play Store, the code came at your Google email when you paid and may be retrieved at:\npayments.google.com\n"+"PLEASE, WRITE ONLY IF YOU HAVE A VALID CODE, IT WILL BE NECESSARY!" +
					"\nKeep the invoice to restore it in the future. Do not share it with other people, it's a private code. Otherwise others may take your account.";
			}catch{}
		}else{
			// Any value other than "en-US" lands here, not only Portuguese. Only labelSuperior is
			// replaced; the other four labels keep their scene text.
			try{
				labelSuperior.text = "Se você ainda não tem a senha, escreva para "+email+" com os dados do pedido ou ID da transação da Google Play para obtê-la. Se você pagou pela Play Store, o código foi no e-mail do Google quando você pagou e também pode ser recuperado em:\npayments.google.com\n"+"SÓ ENVIE O E-MAIL COM ESTE CÓDIGO EM MÃOS, ELE SERÁ NECESSÁRIO!" +
					"\nGuarde o comprovante para acesso futuro em caso de perda. Não compartilhe seu código, ele é um número privado. Caso contrário outros podem tomar sua conta.";
			}catch{}
		}
	}

}
