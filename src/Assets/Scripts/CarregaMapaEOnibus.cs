using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

//fica na cena carregaMapa: carrega o mapa escolhido e depois o onibus do jogador (mod da pasta ou embutido)
public class CarregaMapaEOnibus : MonoBehaviour {

	IEnumerator Start () {
		DontDestroyOnLoad(gameObject);

		yield return SceneManager.LoadSceneAsync(CyveviaPrefs.GetString("mapa", "Aricanduva"), LoadSceneMode.Single);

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
			CyveviaMobileControls.instance.scriptControlesBus.scriptMobileControls = CyveviaMobileControls.instance;
			CyveviaMobileControls.instance.scriptInputVPP = busJogavel.GetComponent<VPStandardInputCyvevia>();
		}

		Destroy(gameObject);
	}
}
