// Stand-in for the Unity engine (UnityEngine): Rigidbody, ForceMode, CollisionDetectionMode (values held, nothing simulated). Not Unity's code.
namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2 }
    public enum CollisionDetectionMode { Discrete, ContinuousDynamic = 2, ContinuousSpeculative }

    public class Rigidbody : Component
    {
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public Vector3 centerOfMass { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public Vector3 position { get => transform.position; set => transform.position = value; }

        // only instant changes of velocity are applied; forces over time need a simulation there is none of
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity += Change(force, mode); }
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) { velocity += Change(force, mode); }
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { angularVelocity += Change(torque, mode); }
        Vector3 Change(Vector3 f, ForceMode mode) =>
            isKinematic ? Vector3.zero : mode == ForceMode.VelocityChange ? f : mode == ForceMode.Impulse && mass > 0f ? f / mass : Vector3.zero;
    }
}
