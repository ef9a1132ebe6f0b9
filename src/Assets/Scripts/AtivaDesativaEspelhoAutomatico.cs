/*
 * Turns a mirror camera on only while this object's renderer is visible to some camera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AtivaDesativaEspelhoAutomatico : MonoBehaviour {

	public Camera cameraToDisable;

	void Awake () {
		// With no camera assigned, the component logs an error and removes itself.
		if(!cameraToDisable){
			if(Zebug.Zebugar){ Zebug.LogError("Faltou add a camera no espelho "+this.gameObject.name); }
			Destroy(this);
		}
	}
	void OnBecameVisible(){
		cameraToDisable.enabled = true;
	}
	void OnBecameInvisible(){
		cameraToDisable.enabled = false;
	}
}
