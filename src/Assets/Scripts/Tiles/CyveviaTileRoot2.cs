/*
 * Polls at a random 5 to 10 second interval until the main camera is close enough to this tile
 * anchor, then additively loads the scene named after the map and the tile coordinates. Once
 * loaded, it finds the tile's root object by its coordinate name, moves it onto this anchor, and
 * refreshes street lights and environment lighting. The flags limit each anchor to one load
 * request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xefier.Threading.Asynchronous;

public class CyveviaTileRoot2 : MonoBehaviour {
	public int nameX;
	public int nameY;
	public bool loadAtStart;
	public bool neverUnload = false;

	Transform playerCamera;
	/// <summary>
	/// Camera distance, in world units, within which loading starts.
	/// </summary>
	float maxDistToLoad = 4500;

	public bool jaTemChild = false;

    private bool podeCarregar;
    private bool jaPediuCarregar;
    void Awake() {
		playerCamera = Camera.main.transform;

		// The interval is picked once per anchor, so anchors poll at differing rates.
		InvokeRepeating("TentaCarregar", 0, Random.Range(5f, 10f));
    }

    void TentaCarregar() {
		// After the first request this returns early, even if the scene never loaded.
		if (jaTemChild == true || jaPediuCarregar)
			return;

		if (Vector3.Distance(playerCamera.position, transform.position) <= maxDistToLoad) {
            podeCarregar = true;
            jaPediuCarregar = true;
            StartCoroutine (CarregaCena (nameX, nameY));
        }
    }
        
	IEnumerator CarregaCena(int tileX, int tileY) {
        if (!podeCarregar)
            yield return null;

        podeCarregar = false;
        // For tile 3,7 this gives "3x7", and the scene name becomes "<map>_3x7".
        string nomeDaCena = tileX.ToString () + "x" + tileY.ToString ();
        string nomeFinalDaCena = GerenciaTiles.nomeDoMapa + "_" + nomeDaCena;
        if (CyveviaUtils.DoesSceneExist (nomeFinalDaCena)) {
            GerenciaTiles.Loga ("Vai carregar: " + nomeDaCena);
            AsyncOperation op = SceneManager.LoadSceneAsync(nomeFinalDaCena, LoadSceneMode.Additive);
            yield return op;
            // The loaded scene needs an active object named exactly "3x7"; otherwise no placement
            // happens.
            GameObject tileCarregada = GameObject.Find (nomeDaCena);
            if (tileCarregada) {
                if (Zebug.Zebugar)
                    Zebug.Log ("ok " + nomeDaCena);

                if (Zebug.Zebugar)
                    Zebug.Log ("vai mover a cena " + nomeDaCena);

                GerenciaTiles.Loga ("Posição da cena " + nomeDaCena + " solta: " + tileCarregada.transform.position.ToString ());
                tileCarregada.transform.position = transform.position;
                jaTemChild = true;
                GerenciaTiles.Loga ("Posição da cena " + nomeDaCena + " encaixada: " + tileCarregada.transform.position.ToString ());

                Async.Run (() => {
                    CyveviaMobileControls.AtualizaLuzesDaRua ();
                });
                DynamicGI.UpdateEnvironment();
                tileCarregada.GetComponent<CYVEVIATile> ().jaEncaixouOTile = true;
                GerenciaTiles.Loga ("Carregou: " + nomeDaCena);
            }
        }
    }
}
