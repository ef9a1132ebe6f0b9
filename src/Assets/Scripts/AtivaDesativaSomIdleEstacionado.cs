/*
 * Each time the object is enabled, re-rolls whether its AudioSource is on: about a 40% chance when
 * ambient sound is enabled, and never when it is not.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AtivaDesativaSomIdleEstacionado : MonoBehaviour {

	AudioSource ass;

	void Awake () {
		ass = GetComponent<AudioSource>();
	}

	void OnEnable () {
		if(CyveviaMobileControls.usarSomAmbiente){
			ass.enabled = (Random.Range(0f,100f) <= 40f);
		}else{
			ass.enabled = false;
		}
	}
	void OnDisable () {
		ass.enabled = false;
	}
}
