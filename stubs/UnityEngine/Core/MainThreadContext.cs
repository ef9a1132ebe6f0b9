// Stand-in for the Unity engine (UnityEngine): the main thread's SynchronizationContext, as Unity's: work posted from other threads (e.g. WebClient's completed events) runs on the main loop at the end of a frame. Not Unity's code.
using System.Collections.Concurrent;
using System.Threading;

namespace UnityEngine
{
    internal sealed class MainThreadContext : SynchronizationContext
    {
        static readonly MainThreadContext instance = new MainThreadContext();
        static readonly ConcurrentQueue<(SendOrPostCallback d, object state)> fila = new ConcurrentQueue<(SendOrPostCallback, object)>();

        public override void Post(SendOrPostCallback d, object state) => fila.Enqueue((d, state));
        public override SynchronizationContext CreateCopy() => this;

        internal static void Install() { if (Current != instance) SetSynchronizationContext(instance); }
        internal static void Run() { for (int n = fila.Count; n > 0 && fila.TryDequeue(out var w); n--) w.d(w.state); }
        internal static void Clear() => fila.Clear();
    }
}
