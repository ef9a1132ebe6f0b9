/*
 * Marks a waypoint on a bus path with flags that other scripts read (teleport, parent release,
 * waiting at an exit door and which side). It also gives a point that has a sphere collider a
 * kinematic rigidbody.
 */
using UnityEngine;

public class PathBus : MonoBehaviour
{
    public bool teleportaProProximo = false;
    public bool releaseParent = false;
    public bool esperaNaPortaDeSaida;
    public CYVEVIACadaPortaBus scriptDaPortaDeSaida;
    public bool ehSaidaEsquerda;

    private void Start()
    {
        if (GetComponent<SphereCollider>() != null)
        {
            // A kinematic body without gravity lets the sphere collider raise physics contact
            // events without being moved by physics. An existing Rigidbody is left as it is.
            if (GetComponent<Rigidbody>() == null)
            {
                Rigidbody rb = gameObject.AddComponent<Rigidbody>();
                rb.isKinematic = true;
                rb.useGravity = false;
                rb.collisionDetectionMode = CollisionDetectionMode.Discrete;
            }
        }
    }
}//END CLASS
