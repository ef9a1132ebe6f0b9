/*
 * On key release, Return asynchronously instantiates a prefab loaded from Resources and Space
 * instantiates refObj, both as children at this object's position.
 */
using UnityEngine;
using Xefier.Threading.Asynchronous;

public class loadAsync : MonoBehaviour {
	public GameObject refObj;
	void Update () {
		if (Input.GetKeyUp (KeyCode.Return)) {
			Async.Instantiate (Resources.Load("onibus/pbcDesativado"), transform.position, Quaternion.identity, transform);
		} else if (Input.GetKeyUp (KeyCode.Space)) {
			Async.Instantiate (refObj, transform.position, Quaternion.identity, transform);
		}
	}
}
