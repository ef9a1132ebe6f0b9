/*
 * Holds the shared tile-streaming settings and state as statics and starts the first load. Awake
 * resets the scene list and flags. Unless a mod map is selected, it then starts either the
 * save-game loader or CarregaCenaInicial, which loads the entry tile additively and moves it to
 * the origin. Tiles read nomeDoMapa and the distances from here, report progress through
 * contadorCenasCarregando and Loga, and call ChecaSeJaTaCarregada before loading neighbours.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xefier.Threading.Asynchronous;

public class GerenciaTiles : MonoBehaviour {
	public static GerenciaTiles instance = null;
	public static bool staticBatch = false;
	public static bool ehModMapaStatic = false;
	public bool ehModMapa;
	public static bool loadSaveGame = false;
	public static bool carregarTilesContinuamente = true;
	public static int contadorCenasCarregando = 0;
	public static string nomeDoMapa = "Aricanduva";
	public static float distPraMover = 3000;
	public static float distPraDesativar = 3101;
	/// <summary>
	/// Initialised after distPraMover in declaration order: 3000 − 878 = 2122.
	/// </summary>
	public static float distPraAtivar = distPraMover - 878;
	public static bool jaCarregouCenaInicial = false;
	public static string textoStatusTiles = "";
	public static bool carregarDetalhes1 = false;
	public static bool carregarDetalhesPC = false;

	void Awake () {
		instance = this;
		// Static batching is turned on only when staticbatch.txt exists in the mods folder.
		staticBatch = File.Exists (ProtonPaths.pastaMods + "/staticbatch.txt");
		
		Application.backgroundLoadingPriority = ThreadPriority.High;
		carregarDetalhes1 = CyveviaPrefs.GetInt ("usarDetalhesExtras1", 0) == 1;

		carregarTilesContinuamente = true;
		// A new list is made each time, so a tile that registers in its own Awake before this runs
		// loses its entry.
		listaDeCenas = new List<string> ();
		
		jaCarregouCenaInicial = false;
		ehModMapa = (CyveviaPrefs.GetInt ("ehModMapa", 0) == 1);
		ehModMapaStatic = ehModMapa;
		// A mod map stops here without loading any tile.
		if (ehModMapa)
			return;

		loadSaveGame = CyveviaPrefs.GetInt ("loadSaveGame", 0) == 1;
		if (loadSaveGame) {
			StartCoroutine (GerenciaSaveGames.LoadSaveGame ());
		} else {
			StartCoroutine (CarregaCenaInicial ());
		}
	}

	

	void OnDestroy () {
		instance = null;
		loadSaveGame = false;
	}

	public static System.Collections.Generic.List<string> listaDeCenas;
	public static bool isScene_CurrentlyLoaded (string sceneName_no_extention) {
		// Compares exact scene names, without path or extension, against every currently loaded
		// scene.
		for (int i = 0; i < SceneManager.sceneCount; i++) {
			if (SceneManager.GetSceneAt (i).name == sceneName_no_extention) {
				return (true);
			}
		}

		return (false);
	}

	public static bool ChecaSeJaTaCarregada (string nomeDaCena) {
		return (isScene_CurrentlyLoaded (nomeDoMapa + "_" + nomeDaCena));
	}

	public static void Loga (string s) {
		// Keeps only the latest message as the status text.
		textoStatusTiles = s;
		if (Zebug.Zebugar)
			Zebug.Log (s);
	}

	public static IEnumerator CarregaCenaInicial() {
		contadorCenasCarregando++;
		nomeDoMapa = CyveviaPrefs.GetString ("mapa", "Aricanduva");
		string sceneNameToLoad = CyveviaPrefs.GetString ("tileQueTemOEntryPoint", "0x0");
		// With default preferences this loads "Aricanduva_0x0".
		AsyncOperation op = SceneManager.LoadSceneAsync(nomeDoMapa + "_" + sceneNameToLoad, LoadSceneMode.Additive);
		yield return op;
		GameObject objCenaCarregada = GameObject.Find (sceneNameToLoad);
		if (objCenaCarregada) {
			if (Zebug.Zebugar)
				Zebug.Log ("Carregou ok " + sceneNameToLoad);

			// Waits one fixed step before moving the root, and another before marking the initial
			// load as done.
			yield return new WaitForFixedUpdate ();
			if (FloatingOrigin.TahAtivado) {
				objCenaCarregada.transform.position = Vector3.zero;
				if (Zebug.Zebugar)
					Zebug.LogError ("Moveu a cena " + sceneNameToLoad + " para o 000");
			}
			yield return new WaitForFixedUpdate ();
			jaCarregouCenaInicial = true;
			Async.Run (() => CyveviaMobileControls.AtualizaLuzesDaRua ());
			DynamicGI.UpdateEnvironment ();
			objCenaCarregada.GetComponent<CYVEVIATile> ().jaEncaixouOTile = true;
			textoStatusTiles = "Carregou: " + sceneNameToLoad;
		}
		else {
			if (Zebug.Zebugar)
				Zebug.LogError ("falhou " + sceneNameToLoad + " - Nao achou o obj dela!");
		}
		// Decremented on both the found and not-found paths.
		contadorCenasCarregando--;
	}
}
