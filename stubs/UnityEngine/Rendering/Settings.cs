// Stand-in for the Unity engine (UnityEngine): RenderSettings, QualitySettings, Screen, Display, SystemInfo, ScreenCapture, DynamicGI, StaticBatchingUtility, Gizmos, GUI. Not Unity's code.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine.Rendering
{
    public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3 }
    public enum GraphicsDeviceType { Null = 4 }
}

namespace UnityEngine
{
    using UnityEngine.Rendering;

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static AmbientMode ambientMode { get; set; } = AmbientMode.Skybox;
        public static Color ambientSkyColor { get; set; } = new Color(0.212f, 0.227f, 0.259f);
        public static Color ambientEquatorColor { get; set; } = new Color(0.114f, 0.125f, 0.133f);
        public static Color ambientGroundColor { get; set; } = new Color(0.047f, 0.043f, 0.035f);
        public static Material skybox { get; set; }
    }

    public static class QualitySettings
    {
        static int level;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) { level = index; }
        public static float shadowDistance { get; set; } = 150f;
        public static int asyncUploadTimeSlice { get; set; } = 2;
        public static int asyncUploadBufferSize { get; set; } = 16;
        public static bool asyncUploadPersistentBuffer { get; set; } = true;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 in this stub, unlike Unity, which reports the size of the current
        /// window or screen.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
        public static bool lockCursor { get; set; }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public class Display
    {
        public static Display[] displays = { new Display() };
        public void Activate() { }
    }

    public static class SystemInfo
    {
        public static string deviceModel => "PC";
        public static string processorType => Environment.ProcessorCount + "-core " + RuntimeInformation.ProcessArchitecture + " processor";
        public static string graphicsDeviceName => "Null Device";
        public static GraphicsDeviceType graphicsDeviceType => GraphicsDeviceType.Null;
        public static int maxTextureSize => 16384;
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
    }

    public static class ScreenCapture
    {
        // nothing is rendered: the file is a blank image of the screen's size
        public static void CaptureScreenshot(string filename)
        {
            // The file is written at once, unlike Unity, which takes the shot at the end of the
            // frame.
            try { File.WriteAllBytes(filename, new Texture2D(Screen.width, Screen.height).EncodeToPNG()); }
            catch (Exception e) { Debug.LogError("Failed to store screen shot (" + filename + "): " + e.Message); }
        }
    }

    public static class DynamicGI { public static void UpdateEnvironment() { } }

    public static class StaticBatchingUtility { public static void Combine(GameObject staticBatchRoot) { } }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        /// <summary>
        /// Gizmo calls draw nothing here, unlike Unity, which draws them in the Scene view.
        /// </summary>
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class GUI
    {
        public static void Label(Rect position, string text) { }
    }
}
