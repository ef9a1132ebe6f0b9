/*
 * Enables each MeshRenderer in listaDeRenderers only while the main camera is closer than
 * distanciaPraChecar, and disables it otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AtivaDesativaObjetoLonge : MonoBehaviour {

	public GameObject objPraDesativar;
	public MeshRenderer[] listaDeRenderers;

	public float distanciaPraChecar;

	/// <summary>
	/// Matches the name of the method at.
	/// </summary>
	const string strfuncaoDeAtivar = "at";
	void at(){
		bool ativar = Vector3.Distance(transform.position,Camera.main.transform.position) < distanciaPraChecar;
		int i = 0;
		for(; i < listaDeRenderers.Length; ++i){
			// A null or destroyed entry throws here and is skipped, so the remaining renderers
			// still update.
			try{
				listaDeRenderers[i].enabled = ativar;
			}catch{

			}
		}
	}

	void Start () {
	}
	IEnumerator ProcessaAtivacao() {
		while (true) {
			at();
			// Waits a new random 0.5–2 seconds between checks.
			yield return new WaitForSeconds(Random.Range(0.5f,2f));
		}
	}
	
}
