/*
 * At start, adds CyveviaOtimiCenaViaTileDistribuido to this object when
 * CyveviaMobileControls.UseCyveviaOtimi() returns true.
 */
using UnityEngine;


public class AplicaCyveviaOtimiSeAtivado : MonoBehaviour
{
	
	
	void Start(){
		if(CyveviaMobileControls.UseCyveviaOtimi()){
			gameObject.AddComponent<CyveviaOtimiCenaViaTileDistribuido>();
		}
	}
}
