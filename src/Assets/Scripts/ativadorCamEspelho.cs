/*
 * Makes a mirror camera render only on some frames, and only when mirror optimisation is on.
 */
using UnityEngine;

public class ativadorCamEspelho : MonoBehaviour {

	public bool ehEspelhoImportante;
	Camera cameraDoEspelhoAtual;
	int contadorFrames;

	void Awake(){
		cameraDoEspelhoAtual = GetComponent<Camera>();
		if(cameraDoEspelhoAtual){
			cameraDoEspelhoAtual.renderingPath = Camera.main.actualRenderingPath;
		}else{
			Destroy(this);
		}


		if(!CyveviaMobileControls.otimizarEspelhos){
			Destroy(this);
		}
	}
	void Update(){
		// While virtual mirrors are shown, the camera's enabled state is left as it is.
		if(CyveviaMobileControls.mostrarEspelhosVirtuais){return;}
		if(ehEspelhoImportante){
			// Starting from zero, the camera is off, off, then on, and after that it renders every
			// second frame; mirrors that are not important render every third frame.
			if(contadorFrames >= 2){
				contadorFrames = 0;
				cameraDoEspelhoAtual.enabled = true;
			}else{
				cameraDoEspelhoAtual.enabled = false;
			}
		}else{
			if(contadorFrames >= 3){
				contadorFrames = 0;
				cameraDoEspelhoAtual.enabled = true;
			}else{
				cameraDoEspelhoAtual.enabled = false;
			}
		}
		contadorFrames ++;
	}
}
