using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

//fica na cena carregaMapa: carrega o mapa escolhido e depois o onibus do jogador (mod da pasta ou embutido)
public class CarregaMapaEOnibus : MonoBehaviour {

	IEnumerator Start () {
		DontDestroyOnLoad(gameObject);

		yield return SceneManager.LoadSceneAsync(CyveviaPrefs.GetString("mapa", "Aricanduva"), LoadSceneMode.Single);
		yield return null;
		//um frame depois: se o mapa recusou (mod de mapa voltou pro menu), para aqui
		if (SceneManager.GetActiveScene().buildIndex == 0) {
			Destroy(gameObject);
			yield break;
		}

		GameObject busJogavel = null;
		if (CyveviaPrefs.GetInt("usarModBus", 0) == 1) {
			CarregaModBusV1 scriptCarregaMod = (CarregaModBusV1)FindObjectOfType(typeof(CarregaModBusV1));
			busJogavel = scriptCarregaMod.LoadBusModV1(CyveviaPrefs.GetString("onibusDaPasta", ""), CyveviaPrefs.GetString("skinDoMod", ""));
		} else {
			string strBusPraCarregar = CyveviaPrefs.GetString("bus", "pbc");
			yield return SceneManager.LoadSceneAsync(strBusPraCarregar, LoadSceneMode.Additive);
			busJogavel = GameObject.Find(strBusPraCarregar);
		}

		if (busJogavel != null && CyveviaMobileControls.instance != null) {
			CyveviaMobileControls.instance.busaoJogador = busJogavel;
			CyveviaMobileControls.instance.scriptControlesBus = busJogavel.GetComponent<Cyvevia.CYVEVIAControlesBus>();
			CyveviaMobileControls.instance.scriptInputVPP = busJogavel.GetComponent<VPStandardInputCyvevia>();

			//comeca na linha escolhida: no entrypoint dela, com o letreiro e o GPS dela; como na troca de linha do hub,
			//so no mapa sem tiles ele fica o unico ativo (no mapa em tiles a troca acha o entrypoint pelo nome)
			string linha = CyveviaPrefs.GetString("entrypoint", "");
			GameObject entrada = GameObject.Find("Entrypoints/" + linha);
			rootEntrypoints scriptEntrypoints = (rootEntrypoints)FindObjectOfType(typeof(rootEntrypoints));
			if (scriptEntrypoints != null && !CyveviaMobileControls.EhMapaContinuo()) {
				foreach (GameObject e in scriptEntrypoints.entrypointsFilhos) {
					e.SetActive(e.name == linha);
					if (e.name == linha) entrada = e;
				}
			}
			if (entrada != null) {
				busJogavel.transform.position = entrada.transform.position;
				busJogavel.transform.rotation = entrada.transform.rotation;
				CyveviaMobileControls.instance.scriptControlesBus.AcertaUltimaPosicao();
			}
			busJogavel.GetComponent<TrocaItinerario>().TrocaItinerarioAutomatico();
			foreach (rootGPS c in FindObjectsOfType(typeof(rootGPS)) as rootGPS[]) {
				c.AtivaSoLinhaAtual();
			}
		}

		Destroy(gameObject);
	}
}
