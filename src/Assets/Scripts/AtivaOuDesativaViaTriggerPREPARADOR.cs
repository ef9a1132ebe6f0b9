/*
 * Wraps this object in a new parent that carries an AtivaDesativaObjetoLonge, set to toggle this
 * object's mesh renderers within 100 units of the main camera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AtivaOuDesativaViaTriggerPREPARADOR : MonoBehaviour {

	float distanciaDoTrigger = 100f;

	void inicioOuawake () {
		// The new parent copies this object's position, rotation and parent, so after reparenting
		// this object sits at zero local position and identity rotation inside it.
		GameObject novoPai = new GameObject();
		novoPai.layer = 30;
		novoPai.transform.position = transform.position;
		novoPai.transform.rotation = transform.rotation;
		novoPai.transform.parent = transform.parent;
		transform.parent = novoPai.transform;
		AtivaDesativaObjetoLonge novoAtivador = novoPai.AddComponent<AtivaDesativaObjetoLonge>();
		novoAtivador.objPraDesativar = transform.gameObject;
		novoAtivador.listaDeRenderers = transform.GetComponentsInChildren<MeshRenderer>();
		novoAtivador.distanciaPraChecar = distanciaDoTrigger;
	}
}
