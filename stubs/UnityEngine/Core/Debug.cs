// Stand-in for the Unity engine (UnityEngine): Debug (log lines to standard output and Host.Log). Not Unity's code.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object gate = new object();
        static void Write(string line, string console)
        {
            lock (gate) { Host.Log.Add(line); Console.WriteLine(console); }
        }
        public static void Log(object message) { var s = message?.ToString() ?? "Null"; Write(s, s); }
        public static void LogWarning(object message) { var s = message?.ToString() ?? "Null"; Write(s, "Warning: " + s); }
        public static void LogError(object message) { var s = message?.ToString() ?? "Null"; Write(s, "Error: " + s); }
        public static void LogException(Exception exception) => Write(exception.GetType().Name + ": " + exception.Message, "Exception: " + exception);
        /// <summary>
        /// Draws nothing, unlike Unity, which shows the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
