using System.Collections;
using UnityEngine;

//o deslocamento do mundo pedido pelo FloatingOrigin: podeMover fica true enquanto a mudanca esta pendente
public static class FloatingOriginMove {
	public static bool podeMover = false;

	public static IEnumerator MoveOMundo (Vector3 deslocamento) {
		podeMover = true;
		yield return new WaitForFixedUpdate ();
		foreach (Transform t in Object.FindObjectsOfType (typeof (Transform))) {
			if (t != null && t.parent == null)
				t.position += deslocamento;
		}
		if (Zebug.Zebugar)
			Zebug.Log ("FloatingOrigin moveu o mundo em " + deslocamento.ToString ());
		podeMover = false;
	}
}
