// Stand-in for Vehicle Physics Pro (Unity vehicle simulation): the settings blocks (Engine, Gearbox, Differential, Retarder, SteeringAids, TireFriction...) held by the controller. Not the asset's code.
using System;
using UnityEngine;

namespace VehiclePhysics
{
    [Serializable]
    public class PowertrainDevice
    {
        public enum Curve { Flat, Simple, Parametric }
    }

    [Serializable]
    public class Engine
    {
        public enum IdleControlType { Passive, Active }
        public enum ClutchType { DiskFriction, TorqueConverter }

        [Serializable]
        public class Clutch
        {
            public ClutchType type = ClutchType.TorqueConverter;
            public float lockRpm = 2000, lockRatioBias = 0.1f, maxTorqueTransfer = 950;
        }

        public float idleRpm = 800, idleRpmTorque = 100, idleRpmCurveBias = 0.3f, peakRpm = 2200, peakRpmTorque = 900,
            peakRpmCurveBias = 0.02f, maxRpm = 3000, inertia = 2, frictionTorque = 50, rotationalFriction = 0.67f,
            viscousFriction = 0.05f, rpmLimiterMax = 6000, rpmLimiterCutoffTime = 0.075f, maxIdleThrottle = 1,
            stallBias = 0.3f, stalledFrictionTorque = 1000, starterMotorBias = 1, maxFuelPerRev = 0.7f;
        public bool rpmLimiter = true, canStall = true;
        public IdleControlType idleControl = IdleControlType.Active;
    }

    [Serializable]
    public class Gearbox
    {
        public enum Type { Manual, Automatic }

        public Type type = Type.Automatic;
        public float[] forwardGearRatios = { 4f, 2.5f, 1.5f, 1f };
        public float[] reverseGearRatios = { -5f };
        public float manualShiftTime = 0.5f, automaticTransitionTime = 0.5f, automaticShiftInterval = 1f,
            automaticGearDownRevs = 1200, automaticGearUpRevs = 2500, auto2ndGearMinSpeed = 3;
        public int automaticStartGear = 1;
    }

    [Serializable]
    public class Differential
    {
        public enum Type { Open, Locked, Viscous, ClutchPack, TorqueBias }

        public Type type = Type.Viscous;
        public float gearRatio = 4.5f, preload, powerStiffness = 0.2f, coastStiffness = 0.2f, clutchPreload = 50,
            clutchPackFriction = 0.4f, powerAngle = 45, coastAngle = 80, torquePreload, powerRatio = 5, coastRatio = 5;
    }

    [Serializable]
    public class Retarder : PowertrainDevice
    {
        public int levels;
        public Curve curve = Curve.Simple;
        public float maxTorque = 3500, minRpm = 100, maxRpm = 2500, curveBias = 0.7f, baseRpm = 100, peakRpm = 1000,
            peakTorque = 3500, limitRpm = 2500, limitTorque = 2000;
    }

    [Serializable]
    public class SpeedControl
    {
        public bool cruiseControl, speedLimiter;
        public float cruiseSpeed, speedLimit, minSpeedForCC = 5.5f;
    }

    [Serializable]
    public class Steering
    {
        public float maxSteerAngle = 35, toeAngle;
        public bool ackerman = true;
    }

    [Serializable]
    public class SteeringAids
    {
        public enum Priority { HelpFirst, LimitFirst }
        public enum HelpMode { Disabled, AssistedSteerAngle }
        public enum LimitMode { Disabled, Street }

        public Priority priority = Priority.HelpFirst;
        public HelpMode helpMode = HelpMode.Disabled;
        public LimitMode limitMode = LimitMode.Disabled;
        public float helpRatio = 1, limitRatio = 0.5f, limitProportionality = 0.5f, limitCustomSlip = 2;
    }

    [Serializable]
    public class Brakes
    {
        public float maxBrakeTorque = 20000, brakeBias = 0.7f, handbrakeTorque = 10000, handbrakeAxle;
    }

    [Serializable]
    public class Aid
    {
        public bool enabled;
    }

    [Serializable]
    public class TireFriction
    {
        public enum Model { Parametric }

        [Serializable]
        public class Settings
        {
            public Vector2 adherent, peak, limit;
            public float a, b, c, d;
        }

        public Model model = Model.Parametric;
        public Settings settings = new Settings();
    }
}
