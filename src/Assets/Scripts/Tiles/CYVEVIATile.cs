/*
 * Represents one loaded map tile. On wake it registers its name with GerenciaTiles and may
 * static-batch its children. On start it may schedule a detail scene and a repeating distance
 * check. The distance check unloads the tile's own scene once the camera moves past a radius. The
 * detail coroutine loads the matching "_det1" scene additively and snaps it onto this tile. Scene
 * names are built as GerenciaTiles.nomeDoMapa + "_" + suffix, so unloading and lookup need the
 * GameObject name to equal the scene suffix. GerenciaTiles.listaDeCenas must already exist when
 * Awake runs.
 */
using System.Collections;
using System.Collections.Generic;
using Xefier.Threading.Asynchronous;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CYVEVIATile : MonoBehaviour {
	public bool nuncaDescarregar;
	public int coordX;
	public int coordY;
	public bool ehCenaDeDetalhes;
	public bool jaEncaixouOTile;
	Camera cameraAtual;
	string nomeCenaDetalhes;
	bool podeCarregar;
	public bool useCustomRadiusToDisable;
	public float customRadiusToDisable = 3001f;

	void Awake () {
		cameraAtual = Camera.main;
		GerenciaTiles.listaDeCenas.Add (gameObject.name);
		if (GerenciaTiles.staticBatch)
			StaticBatchingUtility.Combine (gameObject);
	}

	void Start () {
		Application.backgroundLoadingPriority = ThreadPriority.Low;

		if (!ehCenaDeDetalhes) {
			if (GerenciaTiles.carregarDetalhes1) {
				Invoke ("CarregaDetalhes", 2f);
			}
		}

		// Unless the tile is pinned, the distance is checked every 30 seconds, the first time
		// after 30 seconds.
		if (!nuncaDescarregar)
			InvokeRepeating ("DesativaQdTaLonge", 30, 30);

		try {
			CyveviaMobileControls.instance.AplicaOpTerrenosAtuais ();
		} catch { }

		Async.Run (() => {
			CyveviaMobileControls.AtualizaLuzesDaRua ();
		});
		DynamicGI.UpdateEnvironment();
	}

	void DesativaQdTaLonge () {
		float distParaOCache = GerenciaTiles.distPraDesativar;
		// A per-tile radius replaces the global one: 3001 by default against
		// GerenciaTiles.distPraDesativar of 3101.
		if (useCustomRadiusToDisable) {
			distParaOCache = customRadiusToDisable;
		}
		if (Vector3.Distance (transform.position, cameraAtual.transform.position) > distParaOCache) {
			bool tentaDescarregar = true;
			if (GerenciaTiles.carregarTilesContinuamente) {
				// In continuous-loading mode a far tile is unloaded only while ehCameraInterna is
				// true; otherwise it stays loaded.
				tentaDescarregar = CyveviaMobileControls.ehCameraInterna;
			}
			if (tentaDescarregar) {
				GerenciaTiles.Loga ("Vai descarregar: " + this.gameObject.name);
				try {
					SceneManager.UnloadSceneAsync (GerenciaTiles.nomeDoMapa + "_" + this.gameObject.name);
				} catch { }
			}
		}
	}

	void CarregaDetalhes () {
		podeCarregar = true;
		// Example: coordX 2 and coordY 3 give "2x3_det1", which is looked up and loaded as
		// "<map>_2x3_det1".
		nomeCenaDetalhes = coordX.ToString () + "x" + coordY.ToString () + "_det1";
		if (CyveviaUtils.DoesSceneExist (GerenciaTiles.nomeDoMapa + "_" + nomeCenaDetalhes)) {
			if (GerenciaTiles.ChecaSeJaTaCarregada (nomeCenaDetalhes)) {
				return;
			} else {
				StartCoroutine (CarregaCenaDetalhes ());
			}
		}
	}

	IEnumerator CarregaCenaDetalhes() {
		if (!podeCarregar)
			yield return null;

		podeCarregar = false;
		if (Zebug.Zebugar)
			Zebug.Log ("Vai carregar detalhes: " + nomeCenaDetalhes);
		
		GerenciaTiles.contadorCenasCarregando++;
		AsyncOperation op = SceneManager.LoadSceneAsync(GerenciaTiles.nomeDoMapa + "_" + nomeCenaDetalhes, LoadSceneMode.Additive);
		yield return op;

		GameObject objCenaCarregada = GameObject.Find (nomeCenaDetalhes);
		if (objCenaCarregada) {
			// The detail root stays inactive for one fixed step while it is repositioned, and is
			// reactivated below.
			objCenaCarregada.SetActive (false);
		}
		yield return new WaitForFixedUpdate ();
		if (objCenaCarregada) {
			if (Zebug.Zebugar)
				Zebug.Log ("ok " + nomeCenaDetalhes);

			if (Zebug.Zebugar)
				Zebug.Log ("vai mover a cena " + nomeCenaDetalhes);
			GerenciaTiles.Loga ("Posição da cena " + nomeCenaDetalhes + " solta: " + objCenaCarregada.transform.position.ToString ());
			if (FloatingOrigin.TahAtivado) {
				objCenaCarregada.transform.position = transform.position;
			}
			GerenciaTiles.Loga ("Posição da cena " + nomeCenaDetalhes + " encaixada: " + objCenaCarregada.transform.position.ToString ());
			objCenaCarregada.SetActive (true);
			// Assumes the root of the detail scene carries a CYVEVIATile.
			objCenaCarregada.GetComponent<CYVEVIATile> ().jaEncaixouOTile = true;
			GerenciaTiles.Loga ("Carregou: " + nomeCenaDetalhes);
			try { 
				CyveviaMobileControls.instance.AplicaOpTerrenosAtuais ();
			} catch { }
		}
		// Decremented whether or not the root object was found, so the shared loading counter
		// stays balanced.
		GerenciaTiles.contadorCenasCarregando--;
	}

	void OnDestroy () {
		Async.Run (() => {
			CyveviaMobileControls.AtualizaLuzesDaRua ();
		});
		GerenciaTiles.listaDeCenas.Remove (gameObject.name);
	}

}
