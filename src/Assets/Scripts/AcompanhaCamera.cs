/*
 * Keeps this camera matching the camera on objCamPraAcompanhar: its settings are copied once at
 * start, and its position and rotation are copied every frame.
 */
using UnityEngine;

public class AcompanhaCamera : MonoBehaviour {

	public Transform objCamPraAcompanhar;
	Camera cam,camAcompanhar;
	/// <summary>
	/// Runs after every Update, so the target camera's movement for this frame has already been
	/// applied.
	/// </summary>
	void LateUpdate () {
		transform.position = objCamPraAcompanhar.position;
		transform.rotation = objCamPraAcompanhar.rotation;
	}

	void Awake () {
		cam = GetComponent<Camera>();
		camAcompanhar = objCamPraAcompanhar.GetComponent<Camera>();
	}

	void Start () {
		cam.fieldOfView = camAcompanhar.fieldOfView;
		cam.renderingPath = camAcompanhar.actualRenderingPath;
		cam.allowHDR = camAcompanhar.allowHDR;
		cam.allowMSAA = camAcompanhar.allowMSAA;
		cam.cullingMask = camAcompanhar.cullingMask;
	}
}
