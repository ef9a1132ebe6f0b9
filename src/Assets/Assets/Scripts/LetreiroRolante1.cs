/*
 * Scrolls a texture by adding uvAnimationRate times frame time to a UV offset and applying it to
 * _MainTex on one material of the MeshRenderer.
 */
using System;
using UnityEngine;
using Random=UnityEngine.Random;

public class LetreiroRolante1 : MonoBehaviour {

	public Vector2 uvAnimationRate = new Vector2 (0.05f, 0.0f);
	Vector2 uvOffset = Vector2.zero;
	public int materialIndex = 0;
	private MeshRenderer renderer;

	void Awake() {
		renderer = GetComponent<MeshRenderer> ();
	}

	void LateUpdate() {
		// At the default 0.05 per second, the texture moves one full width every 20 seconds. The
		// offset keeps growing even while the renderer is disabled.
		uvOffset += (uvAnimationRate * Time.deltaTime);
		if (this.renderer.enabled) {
			this.renderer.materials[materialIndex].SetTextureOffset ("_MainTex", uvOffset);
		}
	}
}
