/*
 * Draws a pole wire through its child transforms using the required LineRenderer and an assigned
 * material, and refreshes the points every three seconds after two seconds. With no material it
 * logs an error when Zebug logging is on and stays inactive: ativo becomes false, so Start and
 * AtualizaLinhas return early.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class LineRendererPoste : MonoBehaviour
{
	LineRenderer linha;
	List<Vector3> listaPosicoes;
	public Material material;
	Transform[] objFilhos;
	/// <summary>
	/// Wire width in world units, used for both ends of the line.
	/// </summary>
	float size = 0.15f;
	bool ativo = true;

	void Awake() {
		if (material == null) {
			if (Zebug.Zebugar) {
				Zebug.LogError ("O fio de poste "+gameObject.name+" precisa ter o material associado!");
			}
			ativo = false;
			return;
		}
		linha = gameObject.GetComponent<LineRenderer> ();
		linha.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		linha.receiveShadows = false;
		linha.useWorldSpace = true;
		linha.startWidth = size*1f;
		linha.endWidth = size*1f;
		linha.material = material;
	}

	void Start() {
		if (!ativo) {
			return;
		}
		listaPosicoes = new List<Vector3> ();
		objFilhos = GetComponentsInChildren<Transform> ();
		InvokeRepeating("AtualizaLinhas", 2f, 3f);
	}

	void AtualizaLinhas() {
		if (!ativo) {
			return;
		}
		listaPosicoes.Clear ();
		// Starts at 1 to skip this object's own transform, which GetComponentsInChildren returns
		// first; children destroyed later are skipped by the catch.
		for (int i = 1; i < objFilhos.Length; i++) {
			try {
				listaPosicoes.Add (objFilhos [i].position);
			} catch {
			}
		}

		linha.SetVertexCount (listaPosicoes.Count);
		linha.SetPositions (listaPosicoes.ToArray ());
	}
}
