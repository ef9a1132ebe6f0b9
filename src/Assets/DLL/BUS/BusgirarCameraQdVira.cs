/*
 * Rolls this object about its Z axis toward +30 or -30 degrees by the sign of the steering input,
 * and back to level when there is no steering.
 */
using UnityEngine;

public class BusgirarCameraQdVira : MonoBehaviour {
	public EVP.VehicleStandardInputCyvevia scriptInput;
	float degree;
	
    float angle;
	
	void Update(){
		if(scriptInput.steerInput > 0){
			degree = 30;
			
		}else if (scriptInput.steerInput < 0){
			degree = -30;
		}else{
			degree = 0;
		} 
		
		angle = Mathf.LerpAngle (transform.rotation.z, degree, Time.deltaTime);

		   // Slerp with Time.deltaTime closes only a frame-dependent fraction of the remaining
		   // gap, so the roll eases toward the target.
		   transform.rotation = Quaternion.Slerp ( transform.rotation, Quaternion.Euler(0,0,degree) , Time.deltaTime);
		
	}
	
}
