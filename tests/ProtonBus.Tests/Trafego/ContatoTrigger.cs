// Test helper: a trigger contact made by hand (the back spheres of the scene table's passengers are no triggers, so the
// engine's physics step makes none between them). While the two are within raio, calls the receiver's OnTriggerStay(outro) in the physics step.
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
