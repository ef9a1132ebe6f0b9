// Stand-in for Vehicle Physics Pro (Unity vehicle simulation): VehicleBase with its data bus, and the channel/index names callers use. Not the asset's code.
using System;
using UnityEngine;

namespace VehiclePhysics
{
    public static class Channel
    {
        public const int Input = 0, Vehicle = 1;
    }

    public static class InputData
    {
        // 1.0 = 10000; gears: manual -1 R, 0 N, 1..n; automatic 2 R, 3 N, 4 D; Key: 1 start, 0 run, -1 off
        public const int Steer = 0, Throttle = 1, Brake = 2, Handbrake = 3, Clutch = 4, ManualGear = 5, AutomaticGear = 6, Retarder = 8, Key = 9;
    }

    public static class VehicleData
    {
        // Speed in m/s x 1000, EngineRpm x 1000, EngineWorking 0/1
        public const int Speed = 0, EngineRpm = 1, EngineWorking = 3;
    }

    public class DataBus
    {
        readonly int[][] canais = { new int[32], new int[32] };

        public int Get(int channel, int index) { return canais[channel][index]; }

        public void Set<T>(int channel, int index, T value) { canais[channel][index] = Convert.ToInt32(value); }
    }

    // Holds inputs and reported values; nothing is simulated: the host sets speed, rpm and the like on the Vehicle channel.
    public class VehicleBase : MonoBehaviour
    {
        public DataBus data = new DataBus();

        public void NotifyCollidersChanged() { }

        // the ignition key (Input channel) starts or stops the engine as reported on the Vehicle channel
        public virtual void FixedUpdate()
        {
            int key = data.Get(Channel.Input, InputData.Key);
            if (key > 0) data.Set(Channel.Vehicle, VehicleData.EngineWorking, 1);
            else if (key < 0) data.Set(Channel.Vehicle, VehicleData.EngineWorking, 0);
        }
    }
}
