/*
 * A button handler whose ClicouPagar does one of three actions chosen by tipo: the collaborate
 * call, loading scene cena, or opening url.
 */
using UnityEngine;

public class adsPBS : MonoBehaviour {

	[UnityEngine.Header("Tipo de acao")]
	public tipoDeAcao tipo;

	[UnityEngine.Header("URL a abrir")]
	public string url;
	[UnityEngine.Header("Nome da cena")]
	public string cena;

	public enum tipoDeAcao{
		clicouColaborar,
		clicouCena,
		clicouURL
	}

	public void ClicouPagar(){
		try{
			switch(tipo){
				case tipoDeAcao.clicouColaborar:
					ProtonConstantes.clicouBotaoColaborar(false);
					break;
				case tipoDeAcao.clicouCena:
					UnityEngine.SceneManagement.SceneManager.LoadScene(cena);
					break;
				case tipoDeAcao.clicouURL:
					Application.OpenURL(url);
					// Invoke finds ClicouFechar by name, so renaming that method breaks this call;
					// the whole object is destroyed one second after the URL is opened.
					Invoke("ClicouFechar",1f);
					break;
			}
		}catch{}
	}

	public void ClicouFechar(){
		Destroy(gameObject);
	}

}
