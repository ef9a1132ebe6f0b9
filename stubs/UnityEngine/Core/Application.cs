// Stand-in for the Unity engine (UnityEngine): Application, RuntimePlatform, SystemLanguage, ThreadPriority, SleepTimeout, Profiler. Not Unity's code.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum SystemLanguage { English = 10, Portuguese = 28 }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, High = 4 }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Application
    {
        static string Home => Environment.GetEnvironmentVariable("HOME") ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        static string Made(string p) { Directory.CreateDirectory(p); return p; }
        public static string persistentDataPath => Made(Path.Combine(Home, ".config", "unity3d", "Cyvevia", "ProtonBus"));
        public static string version => "1.0";
        /// <summary>
        /// Always LinuxPlayer, unlike Unity, which reports the running platform.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("pt", StringComparison.OrdinalIgnoreCase) ? SystemLanguage.Portuguese : SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;
        public static int loadedLevel => SceneManagement.SceneManager.GetActiveScene().buildIndex;
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        /// <summary>
        /// Only adds the URL to Host.OpenedUrls; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Host.OpenedUrls.Add(url);
        /// <summary>
        /// Only raises Host.QuitRequested; Unity closes the player.
        /// </summary>
        public static void Quit() => Host.QuitRequested = true;
        internal static void Clear() { targetFrameRate = -1; backgroundLoadingPriority = ThreadPriority.BelowNormal; }
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static long GetTotalAllocatedMemoryLong() => GC.GetTotalMemory(false);
    }
}
