/*
 * Loads the tile next to a CYVEVIATile on one side, chosen by tipoTile in a keypad layout: 4 is
 * left (x−1), 6 is right (x+1), 8 is forward (y+1, +z) and 2 is back (y−1, −z). TentaCarregar runs
 * from a repeating invoke in continuous-loading mode, or is called with veioDoTrigger or
 * loadForcado. It checks distance and camera direction, skips scenes that are already loaded, then
 * starts CarregaCena. CarregaCena loads the scene additively. With floating origin on, it places
 * the scene's root one distPraMover step away from this trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xefier.Threading.Asynchronous;

public class CYVEVIATile_Trigger : MonoBehaviour {
	public CYVEVIATile scriptTile;
	const string strTagPlayer = "Player";
	public int tipoTile = 0;
	public bool loadAtStart = false;
	bool podeCarregar;
	Camera cameraAtual;
	bool jaTrigouSaPorra;
	float contadorJaTrigou = 0;

	void Awake() {
		cameraAtual = Camera.main;
		if (GerenciaTiles.carregarTilesContinuamente)
			InvokeRepeating ("TentaCarregarAuto", 5, Random.Range(3f,5f));
	}

	void Start () {
		try{
			// Removes the BoxCollider at start; after that, loading happens only through
			// TentaCarregar calls.
			Destroy (GetComponent<BoxCollider> ());
		}catch{
		}

		CyveviaPrefs.GetBool ("loadSaveGame", false);
	}

	void TentaCarregarAuto () {
		TentaCarregar ();
	}

	public void TentaCarregar(bool veioDoTrigger = false, bool loadForcado = false) {
		jaTrigouSaPorra = true;

		if (!loadForcado) {
			// With default settings distPraAtivar is 3000 − 878 = 2122, so the camera must be
			// closer than that unless the load is forced.
			if (Vector3.Distance (transform.position, cameraAtual.transform.position) >= GerenciaTiles.distPraAtivar)
				return;
		}
		Vector3 relativeVector = cameraAtual.transform.position - transform.position;

		float playerDist = relativeVector.magnitude;
		// Unit vector from trigger to camera. If the camera sits exactly on the trigger,
		// playerDist is zero and dir becomes NaN. Every direction comparison below is then false,
		// so none returns early.
		Vector3 dir = relativeVector / playerDist;

		podeCarregar = true;
		int tileX = scriptTile.coordX;
		int tileY = scriptTile.coordY;
		switch (tipoTile) {
		case 4://esquerda
			// Outside a trigger call, the left neighbour loads only while the camera lies on the
			// negative x side of the trigger.
			if (dir.x >= 0 && !veioDoTrigger)
				return;
			
			tileX--;
			// Example: tile 3x5 with tipoTile 4 checks "<map>_2x5" and stops if it is already
			// loaded.
			if (GerenciaTiles.ChecaSeJaTaCarregada (tileX.ToString () + "x" + tileY.ToString ()))
				return;
			
			StartCoroutine (CarregaCena (tileX, tileY));
			break;
		case 6://direita
			if (dir.x <= 0 && !veioDoTrigger)
				return;
			
			tileX++;
			if (GerenciaTiles.ChecaSeJaTaCarregada (tileX.ToString () + "x" + tileY.ToString ()))
				return;

			StartCoroutine (CarregaCena (tileX, tileY));
			break;
		case 8://pra frente
			if (dir.z <= 0 && !veioDoTrigger)
				return;
			tileY++;
			if (GerenciaTiles.ChecaSeJaTaCarregada (tileX.ToString () + "x" + tileY.ToString ()))
				return;
			StartCoroutine (CarregaCena (tileX, tileY));
			break;
		case 2://pra trás
			if (dir.z >= 0 && !veioDoTrigger)
				return;
			
			tileY--;
			if (GerenciaTiles.ChecaSeJaTaCarregada (tileX.ToString () + "x" + tileY.ToString ()))
				return;
			
			StartCoroutine (CarregaCena (tileX, tileY));
			break;
		// Any other tipoTile value loads nothing.
		default:
			return;
		}
	}

	IEnumerator CarregaCena(int tileX, int tileY) {
		if (!podeCarregar)
			yield return null;

		podeCarregar = false;
		string nomeDaCena = tileX.ToString () + "x" + tileY.ToString ();
		string nomeFinalDaCena = GerenciaTiles.nomeDoMapa + "_" + nomeDaCena;
		// If the scene is not in the build, nothing is loaded and the counter is untouched.
		if (CyveviaUtils.DoesSceneExist (nomeFinalDaCena)) {
			GerenciaTiles.Loga ("Vai carregar: " + nomeDaCena);
			GerenciaTiles.contadorCenasCarregando++;
			AsyncOperation op = SceneManager.LoadSceneAsync(nomeFinalDaCena, LoadSceneMode.Additive);
			yield return op;
			GameObject tileCarregada = GameObject.Find (nomeDaCena);
			if (tileCarregada) {
				if (Zebug.Zebugar)
					Zebug.Log ("ok " + nomeDaCena);

				if (Zebug.Zebugar)
					Zebug.Log ("vai mover a cena " + nomeDaCena);
				Vector3 newPos = Vector3.zero;
				switch (tipoTile) {
				case 4:
					// Offsets are taken from this trigger's position, not the tile's, and move one
					// distPraMover (3000 by default) along the matching axis.
					newPos = new Vector3 (transform.position.x - GerenciaTiles.distPraMover, transform.position.y, transform.position.z);
					break;
				case 6:
					newPos = new Vector3 (transform.position.x + GerenciaTiles.distPraMover, transform.position.y, transform.position.z);
					break;
				case 8:
					newPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z + GerenciaTiles.distPraMover);
					break;
				case 2:
					newPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z - GerenciaTiles.distPraMover);
					break;
				}
				GerenciaTiles.Loga ("Posição da cena " + nomeDaCena + " solta: " + tileCarregada.transform.position.ToString ());
				if (FloatingOrigin.TahAtivado) {
					tileCarregada.transform.position = newPos;
				}
				GerenciaTiles.Loga ("Posição da cena " + nomeDaCena + " encaixada: " + tileCarregada.transform.position.ToString ());
				tileCarregada.GetComponent<CYVEVIATile> ().jaEncaixouOTile = true;
				GerenciaTiles.Loga ("Carregou: " + nomeDaCena);
			}
			GerenciaTiles.contadorCenasCarregando--;
		}
	}
}
