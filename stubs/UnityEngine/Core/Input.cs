// Stand-in for the Unity engine (UnityEngine): Input (keys, buttons, axes and mouse set by the host per frame), KeyCode. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), queued = new HashSet<string>(), cur = new HashSet<string>(), prev = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector3 mouse;

        internal static void NextFrame() { prev = cur; cur = new HashSet<string>(held); cur.UnionWith(queued); queued.Clear(); }
        internal static void Press(string k) => queued.Add(k);
        internal static void Hold(string k, bool down) { if (down) held.Add(k); else held.Remove(k); }
        internal static void SetAxis(string name, float v) => axes[name] = v;
        internal static void Clear() { held.Clear(); queued.Clear(); cur.Clear(); prev.Clear(); axes.Clear(); mouse = Vector3.zero; }
        static bool On(string k) => cur.Contains(k);
        static bool Down(string k) => cur.Contains(k) && !prev.Contains(k);
        static bool Up(string k) => !cur.Contains(k) && prev.Contains(k);

        public static bool GetKey(KeyCode key) => On("key:" + key);
        public static bool GetKeyDown(KeyCode key) => Down("key:" + key);
        public static bool GetKeyUp(KeyCode key) => Up("key:" + key);
        /// <summary>
        /// A button name that was never set gives false in this stub, where Unity throws an
        /// ArgumentException for a button not set up.
        /// </summary>
        public static bool GetButton(string buttonName) => On("btn:" + buttonName);
        public static bool GetButtonDown(string buttonName) => Down("btn:" + buttonName);
        public static bool GetButtonUp(string buttonName) => Up("btn:" + buttonName);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
        /// <summary>
        /// This stub returns the same value as GetAxis; in Unity only GetAxis is smoothed.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetMouseButton(int button) => On("mouse:" + button);
        public static bool GetMouseButtonDown(int button) => Down("mouse:" + button);
        public static Vector3 mousePosition => mouse;
        /// <summary>
        /// Always zero in this stub, unlike Unity, which reads the device accelerometer.
        /// </summary>
        public static Vector3 acceleration => Vector3.zero;
    }

    public enum KeyCode
    {
        Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Keypad2 = 258, Keypad4 = 260, Keypad5, Keypad6, Keypad8 = 264,
        KeypadDivide = 267, KeypadMultiply, KeypadMinus, KeypadEnter = 271,
        RightArrow = 275, LeftArrow, Home = 278, End, PageUp, PageDown,
        F5 = 286, F6, F7, F8,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt
    }
}
