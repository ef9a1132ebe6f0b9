// Stand-in for the Unity engine (UnityEngine): Time (a fixed 0.02 s step per frame). Not Unity's code.
namespace UnityEngine
{
    public static class Time
    {
        internal const float Step = 0.02f;
        internal static double t;
        internal static bool inFixed;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = Step;
        public static float deltaTime => inFixed ? fixedDeltaTime : Step * timeScale;
        public static float unscaledDeltaTime => Step;
        public static float time => (float)t;
        public static int frameCount { get; private set; }

        internal static void Advance() { frameCount++; t += Step * timeScale; }
        internal static void Clear() { t = 0; inFixed = false; timeScale = 1f; fixedDeltaTime = Step; frameCount = 0; }
    }
}
