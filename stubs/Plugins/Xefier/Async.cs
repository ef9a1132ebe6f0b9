// Stand-in for Xefier Threading (Unity Asset Store async helper): Async.Run / Instantiate / Destroy and Async<T>; the work runs on the engine's main loop, in the frame after the call. Not the asset's code.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Xefier.Threading.Asynchronous
{
    public static class Async
    {
        public static void Run(Action action) { PluginMainLoop.Post(action); }

        public static Async<T> Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var a = new Async<T>();
            PluginMainLoop.Post(() =>
            {
                if (a.cancelado) return;
                a.Instance = (T)Object.Instantiate(original, position, rotation, parent);
                a.RaiseReady();
            });
            return a;
        }

        // destroys the instance, or keeps it from being made if it is not made yet
        public static void Destroy<T>(Async<T> async) where T : Object
        {
            if (async == null) return;
            async.cancelado = true;
            if (async.Instance != null) Object.Destroy(async.Instance);
            async.Instance = null;
        }
    }

    public class Async<T> where T : Object
    {
        internal bool cancelado;
        public T Instance { get; internal set; }
        public event Action<Async<T>> Ready;
        internal void RaiseReady() { Ready?.Invoke(this); }
    }
}
