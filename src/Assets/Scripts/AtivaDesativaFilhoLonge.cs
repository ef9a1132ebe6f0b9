/*
 * Hides a child object, then at a fixed random interval shows it only while the main camera is
 * within 3000 units.
 */
using UnityEngine;

public class AtivaDesativaFilhoLonge : MonoBehaviour {

	public GameObject filhoPraDesativar;
	float distanciaPraMostrar = 3000f;
	float distanciaDoPlayer;

	Transform cameraTransform;
	void Awake () {
		cameraTransform = Camera.main.transform;
		filhoPraDesativar.SetActive(false);
	}

	void Start () {
		if(filhoPraDesativar){
			// The interval is drawn once per copy, between 0.5 and 4 seconds, and the first check
			// runs after half a second.
			InvokeRepeating("AtivaOuNaoFilho",0.5f,Random.Range(0.5f,4f));
		}
	}

	void AtivaOuNaoFilho () {
		try{
			// Errors, such as a destroyed camera, are swallowed and leave the child as it was.
			distanciaDoPlayer = Vector3.Distance(cameraTransform.position,transform.position);
			filhoPraDesativar.SetActive(distanciaDoPlayer < distanciaPraMostrar);
		}catch{}
	}
}
