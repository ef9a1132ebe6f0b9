// Stand-in for the Unity engine (UnityEngine.SceneManagement): SceneManager, Scene, LoadSceneMode, SceneUtility (scenes built from the host's registrations). Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal int handle;
        internal string sceneName;
        internal int index;
        public string name => sceneName;
        public int buildIndex => index;
    }

    public static class SceneManager
    {
        internal class Reg { public string name; public int index; public ObjectSpec[] specs; }
        internal static readonly Dictionary<string, Reg> registered = new Dictionary<string, Reg>(StringComparer.OrdinalIgnoreCase);
        internal static readonly List<Scene> loaded = new List<Scene>();
        internal static Scene active = new Scene { sceneName = "", index = -1 };
        static int nextHandle = 1;

        internal static void Clear() { registered.Clear(); loaded.Clear(); active = new Scene { sceneName = "", index = -1 }; nextHandle = 1; }
        static Reg ByName(string name)
        {
            if (name != null && registered.TryGetValue(name, out var r)) return r;
            Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return null;
        }
        static Reg ByIndex(int i)
        {
            var r = registered.Values.FirstOrDefault(x => x.index == i);
            if (r == null) Debug.LogError("Scene with build index: " + i + " couldn't be loaded because it has not been added to the build settings.");
            return r;
        }
        static AsyncOperation Queue(Reg r, LoadSceneMode mode)
        {
            if (r == null) return null;
            var op = new AsyncOperation();
            Engine.endOfFrame.Add(() => { LoadNow(r, mode); op.Done(); });
            return op;
        }
        internal static void LoadNow(Reg r, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var g in Engine.objects.ToArray())
                    if (!g.destroyed && g.tr.parentField is null && !g.ddol) Engine.DestroyNow(g);
                loaded.Clear();
            }
            var s = new Scene { handle = nextHandle++, sceneName = r.name, index = r.index };
            loaded.Add(s);
            if (mode == LoadSceneMode.Single || loaded.Count == 1) active = s;
            Engine.Build(r.specs, s.handle, false);
        }
        internal static void Start()
        {
            var r = ByIndex(0);
            if (r != null) LoadNow(r, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName) => Queue(ByName(sceneName), LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Queue(ByName(sceneName), mode);
        public static void LoadScene(int sceneBuildIndex) => Queue(ByIndex(sceneBuildIndex), LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Queue(ByIndex(sceneBuildIndex), mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => Queue(ByName(sceneName), mode);
        /// <summary>
        /// This stub lets the last loaded scene be unloaded, where Unity refuses and logs that
        /// unloading the last loaded scene is not supported.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            if (!loaded.Any(s => string.Equals(s.sceneName, sceneName, StringComparison.OrdinalIgnoreCase)))
            {
                Debug.LogError("Scene to unload is invalid");
                return null;
            }
            var op = new AsyncOperation();
            Engine.endOfFrame.Add(() =>
            {
                int i = loaded.FindIndex(s => string.Equals(s.sceneName, sceneName, StringComparison.OrdinalIgnoreCase));
                if (i >= 0)
                {
                    var s = loaded[i];
                    foreach (var g in Engine.Roots(s.handle)) Engine.DestroyNow(g);
                    loaded.RemoveAt(i);
                    if (active.handle == s.handle && loaded.Count > 0) active = loaded[0];
                }
                op.Done();
            });
            return op;
        }
        public static Scene GetActiveScene() => active;
        public static Scene GetSceneAt(int index) => loaded[index];
        public static int sceneCount => loaded.Count;
        public static int sceneCountInBuildSettings => registered.Count == 0 ? 0 : registered.Values.Max(r => r.index) + 1;
    }

    public static class SceneUtility
    {
        public static string GetScenePathByBuildIndex(int buildIndex)
        {
            var r = SceneManager.registered.Values.FirstOrDefault(x => x.index == buildIndex);
            // The path is built from a fixed Assets/Scenes folder and the scene name in this stub,
            // while Unity returns the path stored in the build settings.
            return r == null ? "" : "Assets/Scenes/" + r.name + ".unity";
        }
    }
}
