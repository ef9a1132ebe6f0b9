// Stand-in for Vehicle Physics Pro (Unity vehicle simulation): the components VPVehicleController, VPWheelCollider, VPStandardInput, VPDeviceInput, VPAudio, VPTelemetry. Not the asset's code.
using UnityEngine;

namespace VehiclePhysics
{
    // Holds the vehicle's settings; inputs and reported values live in data (see VehicleBase).
    public class VPVehicleController : VehicleBase
    {
        public Engine engine = new Engine();
        public Engine.Clutch clutch = new Engine.Clutch();
        public Gearbox gearbox = new Gearbox();
        public Differential differential = new Differential();
        public Retarder retarder = new Retarder();
        public SpeedControl speedControl = new SpeedControl();
        public Steering steering = new Steering();
        public SteeringAids steeringAids = new SteeringAids();
        public Brakes brakes = new Brakes();
        public TireFriction tireFriction = new TireFriction();
        public Aid tractionControl = new Aid(), stabilityControl = new Aid(), antiSpin = new Aid(), antiLock = new Aid();
    }

    /// <summary>
    /// Only holds values here, while the asset's wheel collider simulates the wheel and its
    /// suspension.
    /// </summary>
    public class VPWheelCollider : MonoBehaviour
    {
        public float mass = 20, radius = 0.5f, suspensionDistance = 0.2f, suspensionAnchor = 1, springRate = 9250,
            damperRate = 925, groundPenetration = 0.02f;
        public Vector3 center;
        public bool invertedRotation;
    }

    /// <summary>
    /// Empty here: it reads no keys or device and drives nothing, where the asset's component feeds
    /// the player's input to the vehicle.
    /// </summary>
    public class VPStandardInput : MonoBehaviour
    {
    }

    public class VPDeviceInput : MonoBehaviour
    {
        public enum DeviceModel { LogitechG27, TrustmasterT500RS }

        public DeviceModel deviceModel = DeviceModel.LogitechG27;
    }

    public class VPTelemetry : MonoBehaviour
    {
        public bool showData;
    }

    public class VPAudio : MonoBehaviour
    {
        [System.Serializable]
        public class EngineAudio
        {
            public AudioSource audioSource, audioSource1, audioSource2, audioSource3, audioSource4, audioSource5, audioSource6;
        }

        public EngineAudio engine = new EngineAudio();

        // the engine sound sources sit on the vehicle, as the callers expect to find them
        void Awake()
        {
            engine.audioSource = engine.audioSource ?? gameObject.AddComponent<AudioSource>();
            engine.audioSource1 = engine.audioSource1 ?? gameObject.AddComponent<AudioSource>();
            engine.audioSource2 = engine.audioSource2 ?? gameObject.AddComponent<AudioSource>();
            engine.audioSource3 = engine.audioSource3 ?? gameObject.AddComponent<AudioSource>();
            engine.audioSource4 = engine.audioSource4 ?? gameObject.AddComponent<AudioSource>();
            engine.audioSource5 = engine.audioSource5 ?? gameObject.AddComponent<AudioSource>();
            engine.audioSource6 = engine.audioSource6 ?? gameObject.AddComponent<AudioSource>();
        }
    }
}
