using UnityEngine;

//fica na camera principal: quando ela se afasta demais da origem, traz o mundo todo de volta pra perto do 0,0,0
public class FloatingOrigin : MonoBehaviour {
	public static bool TahAtivado = false;
	public float distanciaPraMover = 1000f;

	void Awake () {
		TahAtivado = true;
	}

	void OnDisable () {
		StopAllCoroutines ();
		FloatingOriginMove.podeMover = false;
	}

	void OnDestroy () {
		TahAtivado = false;
		FloatingOriginMove.podeMover = false;
	}

	void LateUpdate () {
		if (FloatingOriginMove.podeMover)
			return;
		Vector3 posCamera = transform.position;
		posCamera.y = 0;
		if (posCamera.magnitude > distanciaPraMover) {
			StartCoroutine (FloatingOriginMove.MoveOMundo (-posCamera));
		}
	}
}
