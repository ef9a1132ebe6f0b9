/*
 * When the usarDetalhesExtras1 preference is 1, loads the whole-map detail scenes "<map>_det1" and
 * "<map>_det2" additively; otherwise it destroys its own GameObject. Each finished load refreshes
 * the street lights off the main thread and then the environment lighting. The work is bracketed
 * by the non-tiled loading counter.
 */
using System.Collections;
using System.Collections.Generic;
using Xefier.Threading.Asynchronous;
using UnityEngine;
using UnityEngine.SceneManagement;

public class load_det1 : MonoBehaviour {
	string nomeCenaDetalhes1;
	string nomeCenaDetalhes2;
	bool podeCarregar;

	void Start () {
		if (CyveviaPrefs.GetInt ("usarDetalhesExtras1", 0) == 1) {
			podeCarregar = true;
			string nomeMapaAtual = CyveviaPrefs.GetString ("mapa", "");
			nomeCenaDetalhes1 = nomeMapaAtual + "_det1";
			nomeCenaDetalhes2 = nomeMapaAtual + "_det2";
			if (CyveviaUtils.DoesSceneExist (nomeCenaDetalhes1)) {
				StartCoroutine (CarregaCenaDetalhes (nomeCenaDetalhes1));
			}
			if (CyveviaUtils.DoesSceneExist (nomeCenaDetalhes2)) {
				StartCoroutine (CarregaCenaDetalhes (nomeCenaDetalhes2));
			}
		} else {
			Destroy (gameObject);
		}
	}

		

	IEnumerator CarregaCenaDetalhes(string cenaPraCarregar) {
		if (!podeCarregar)
			yield return null;
		
		podeCarregar = false;
		Debug.Log ("Vai carregar detalhes: " + cenaPraCarregar);
		// Uses CyveviaMobileControls.contadorCenasCarregandoNaoTiled, which is separate from the
		// tile counter in GerenciaTiles.
		CyveviaMobileControls.contadorCenasCarregandoNaoTiled++;
		AsyncOperation op = SceneManager.LoadSceneAsync(cenaPraCarregar, LoadSceneMode.Additive);
		yield return op;
		Async.Run(() => {
			CyveviaMobileControls.AtualizaLuzesDaRua ();
		});
		DynamicGI.UpdateEnvironment();
		CyveviaMobileControls.contadorCenasCarregandoNaoTiled--;
	}
}
