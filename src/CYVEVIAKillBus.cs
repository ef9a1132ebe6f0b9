/*
 * Removes colliders tagged AIBus that enter this trigger, through the traffic controller.
 */
using UnityEngine;

public class CYVEVIAKillBus : MonoBehaviour {

	void OnTriggerEnter(Collider carroQueEntrou){
		if(carroQueEntrou.CompareTag("AIBus")){
			MEPAI_Traffic_System_Controller.RemoveCar(carroQueEntrou.gameObject);
		}
	}

	void OnDrawGizmos(){
		Gizmos.color = Color.red;
		// The gizmo cube is a fixed 10-unit size and does not follow the collider's real bounds.
		Gizmos.DrawCube(transform.position,new Vector3(10,10,10));
	}
	
}
