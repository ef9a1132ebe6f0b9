// Test helper: the physics contact the engine stand-in does not simulate. While the two colliders are within
// raio, calls the receiver's OnTriggerStay(outro) in the physics step, as the engine would.
using UnityEngine;

public class ContatoTrigger : MonoBehaviour
{
    public Component receptor;
    public Collider outro;
    public float raio = 0.8f;

    void FixedUpdate()
    {
        if (receptor == null || outro == null || !receptor.gameObject.activeInHierarchy || !outro.gameObject.activeInHierarchy) return;
        if (Vector3.Distance(receptor.transform.position, outro.transform.position) < raio)
            receptor.GetType().GetMethod("OnTriggerStay", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                .Invoke(receptor, new object[] { outro });
    }
}
