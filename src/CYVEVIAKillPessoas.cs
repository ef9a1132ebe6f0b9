/*
 * Removes pedestrians tagged CYVEVIAPeds that enter this trigger, through the traffic controller.
 */
using UnityEngine;

public class CYVEVIAKillPessoas : MonoBehaviour {

	void OnTriggerEnter(Collider pessoa){
		if(pessoa.CompareTag("CYVEVIAPeds")){
			MEPAI_Traffic_System_Controller.RemovePed(pessoa.gameObject);
		}
	}
	
}
