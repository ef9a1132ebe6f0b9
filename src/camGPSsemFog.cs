/*
 * Renders the GPS camera with fog off by clearing the global fog flag just before this camera
 * draws and restoring it just after. Starting 10 seconds in and then every 5 seconds, a 300-unit
 * forward raycast sets the orthographic size to three times its starting value when it hits an
 * object tagged "ZoomGPS", and back to normal otherwise.
 */
using UnityEngine;

public class camGPSsemFog : MonoBehaviour {
	private Camera camGPS;
	private bool previousFogState;   
	private float tikTak;
	private RaycastHit objectHit;
	private bool ehPraDarZoom;
	private float alturaNormal;
	private float alturaZoom;
	
	void Start () {
		camGPS = GetComponent<Camera>();
		alturaNormal = camGPS.orthographicSize;
		alturaZoom = alturaNormal * 3f;
		//Raycast pra ver se precisa dar mais zoom no momento (cinematica)
		InvokeRepeating("AtualizaZoom", 10f, 5f);
	}
	
	void AtualizaZoom(){
		// When the ray hits nothing, the zoom stays as it was.
		if (Physics.Raycast(transform.position, transform.forward, out objectHit,300)){
			Debug.DrawRay(transform.position, transform.forward * (300), Color.green);
				
			ehPraDarZoom = objectHit.collider.CompareTag("ZoomGPS");
			
			if(ehPraDarZoom){
				camGPS.orthographicSize = alturaZoom;
			}else{
				camGPS.orthographicSize = alturaNormal;
			}
		}
	}

	void OnPreRender(){
		// The fog state is saved first so that OnPostRender restores it for the other cameras.
		previousFogState = RenderSettings.fog; 
		RenderSettings.fog = false;
	}

	void OnPostRender(){
		RenderSettings.fog = previousFogState; 
	}
}
