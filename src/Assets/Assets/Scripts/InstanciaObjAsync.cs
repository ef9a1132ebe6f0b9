using System.Collections;
using UnityEngine;
using Xefier.Threading.Asynchronous;

public class InstanciaObjAsync: MonoBehaviour {

	public string resourcePath;
	public float minDistFromCamera = 500f;
	public float timeToCheckDist = 5f;

	GameObject prefab;
	Async<GameObject> asyncObj;
	bool hasInstantiated;
	Transform curCamera;

	void Awake () {
		curCamera = Camera.main.transform;
		InvokeRepeating ("CheckDistFromCamera", 1f, Random.Range (timeToCheckDist * 0.8f, timeToCheckDist * 1.3f));
	}

	void CheckDistFromCamera() {

		if (Zebug.Zebugar) {
			Zebug.Log (gameObject.name + " state of asyncObj:" + asyncObj);
		}
		if (Zebug.Zebugar) {
			Zebug.Log (gameObject.name + " state of the asset prefab:" + prefab);
		}

		if (Vector3.Distance (curCamera.position, transform.position) < minDistFromCamera) {
			InstantiateNow ();
		} else {
			DestroyObjectNow();
		}
	}

	void InstantiateNow () {
		if (!hasInstantiated) {
			hasInstantiated = true;
			StartCoroutine(InstantiateObject ());
		}
	}

	IEnumerator InstantiateObject () {
		// Loads the prefab off of the Resources folder
		ResourceRequest request = Resources.LoadAsync (resourcePath);
		// Does nothing while the object is loading
		while (!request.isDone) yield return null;
		// Saves the loaded asset into our prefab
		prefab = (GameObject)request.asset;
		// Creates a new asynchronous instance of the prefab 
		asyncObj = Async.Instantiate (prefab, transform.position, transform.rotation, transform);
		// Calls Reset() when ready and gives us access to that instance of the Prefab
		asyncObj.Ready += delegate(Async<GameObject> obj) { Reset (obj.Instance); };

		// Pauses the current IEnumerator for 0 seconds, then resumes where it left off. For sequential asyncs
		yield return new WaitForSeconds (0f);
	}

	// Loads the prefab synchronously off of the Resources folder
	GameObject GetPrefabEditor () {
		return Resources.Load<GameObject> (resourcePath);
	}

	void DestroyObjectNow () {
		try {
			Async.Destroy (asyncObj);
			asyncObj = null;
			Destroy (prefab);
			prefab = null;
		} catch {
		}
		Resources.UnloadUnusedAssets ();
		hasInstantiated = false;
	}

	void Reset(GameObject instance) {
		// Sets the position, rotation, and scale to default
		instance.transform.localPosition = Vector3.zero;
		instance.transform.localRotation = Quaternion.identity;
		instance.transform.localScale = Vector3.one;
	}
}
