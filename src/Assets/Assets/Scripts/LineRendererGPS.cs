/*
 * Draws a red, 5-unit-wide world-space line through this object's child transforms and refreshes
 * the points every three seconds after a two-second delay. Awake adds the LineRenderer and sets
 * layer 27 and a self-illuminated material; Start takes a snapshot of the children once.
 */
using System.Collections.Generic;
using UnityEngine;

public class LineRendererGPS : MonoBehaviour
{
	LineRenderer linha;
	List<Vector3> listaPosicoes;
	Transform[] objFilhos;

	void Awake() {
		linha = gameObject.AddComponent<LineRenderer> ();
		linha.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		linha.receiveShadows = false;
		linha.useWorldSpace = true;
		linha.startWidth = 5f;
		linha.endWidth = 5f;
		gameObject.layer = 27;
		linha.material = new Material (Shader.Find ("Legacy Shaders/Self-Illumin/Diffuse"));
		linha.material.color = Color.red;
	}

	void Start() {
		listaPosicoes = new List<Vector3> ();
		// Captured only once, so children added later are not drawn. Index 0 is this object's own
		// transform, which is why the loop starts at 1.
		objFilhos = GetComponentsInChildren<Transform> ();
		InvokeRepeating("AtualizaLinhas", 2f, 3f);
	}

	void AtualizaLinhas() {
		listaPosicoes.Clear ();
		for (int i = 1; i < objFilhos.Length; i++) {
			// A child destroyed after the snapshot throws when its position is read; it is
			// skipped, and the line gets shorter.
			try {
				listaPosicoes.Add (objFilhos [i].position);
			} catch {
			}
		}
			
		linha.SetVertexCount (listaPosicoes.Count);
		linha.SetPositions (listaPosicoes.ToArray ());
	}
}
