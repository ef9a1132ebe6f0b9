// Stand-in for Edy's Vehicle Physics (Unity vehicle simulation): VehicleController, RigidbodyPause and the VehicleStandardInput / VehicleAudio bases. Holds inputs and settings; nothing is simulated. Not the asset's code.
using System;
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        [Serializable]
        public class Wheel
        {
            public Transform wheelTransform;
        }

        public Wheel[] wheels = { new Wheel(), new Wheel(), new Wheel(), new Wheel() };
        public float throttleInput, brakeInput, steerInput, handbrakeInput;
        public float maxDriveForce = 2000, maxSpeedForward = 27, forceCurveShape = 0.5f;
        // forward speed in m/s, as set by the host (negative when reversing)
        public float speed;
    }

    public class RigidbodyPause : MonoBehaviour
    {
    }

    public class VehicleStandardInput : MonoBehaviour
    {
    }

    public class VehicleAudio : MonoBehaviour
    {
        [Serializable]
        public class EngineAudio
        {
            public AudioSource audioSource;
            public float idleRpm = 600, maxRpm = 2600;
            // forward gears, and the speed (m/s) each gear covers
            public int gears = 6;
            public float gearMaxSpeed = 5f;
        }

        public EngineAudio engine = new EngineAudio();

        protected virtual void Awake()
        {
            if (engine.audioSource == null) engine.audioSource = gameObject.AddComponent<AudioSource>();
        }
    }
}
