/*
 * At Start, draws the MeshCollider's mesh with materialAUsar, adding a MeshFilter and a
 * MeshRenderer if either is missing; without a MeshCollider it does nothing.
 */
using UnityEngine;

//mostra o mesh collider com um material (debug dos colisores dos mapas)
public class renderizaMeshCollider : MonoBehaviour {
    public Material materialAUsar;

    void Start() {
        MeshCollider colisor = GetComponent<MeshCollider>();
        if(colisor == null) {
            return;
        }
        MeshFilter filtro = GetComponent<MeshFilter>();
        if(filtro == null) {
            filtro = gameObject.AddComponent<MeshFilter>();
        }
        // The filter is given the collider's own Mesh object, replacing any mesh it had.
        filtro.sharedMesh = colisor.sharedMesh;
        MeshRenderer rend = GetComponent<MeshRenderer>();
        if(rend == null) {
            rend = gameObject.AddComponent<MeshRenderer>();
        }
        rend.sharedMaterial = materialAUsar;
        rend.enabled = true;
    }
}
