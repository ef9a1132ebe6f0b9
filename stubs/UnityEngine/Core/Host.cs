// Stand-in for the Unity engine (UnityEngine): the host side's way in (scene/prefab registration, frames, input, logs). Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class ObjectSpec
    {
        public string name;
        public string tag;
        public bool active = true;
        public Type[] components;
        public Action<GameObject> init;   // run on the built object (after its children), before Awake: field values, positions
        public string[] unassigned;   // the fields of its components that the scene leaves unassigned: null, as in Unity (not filled)
        public List<ObjectSpec> children = new List<ObjectSpec>();
        public ObjectSpec(string name, params Type[] components) { this.name = name; this.components = components; }
        public ObjectSpec With(params ObjectSpec[] children) { this.children.AddRange(children); return this; }
    }

    public static class Host
    {
        public static List<string> Log = new List<string>();
        public static List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;

        public static void RegisterScene(string name, int buildIndex, params ObjectSpec[] objects) =>
            SceneManager.registered[name] = new SceneManager.Reg { name = name, index = buildIndex, specs = objects };
        public static void RegisterPrefab(string resourcesPath, ObjectSpec root) { Resources.prefabs[resourcesPath] = root; Resources.Forget(resourcesPath); }
        public static void RegisterResource(string resourcesPath, Object asset) => Resources.assets[resourcesPath] = asset;

        public static void Reset()
        {
            // again while OnDestroy calls made new objects (e.g. a tile's OnDestroy posting to the plugins' main loop)
            while (Engine.objects.Any(g => !g.destroyed && g.tr.parentField is null))
                foreach (var g in Engine.objects.ToArray()) if (!g.destroyed && g.tr.parentField is null) Engine.DestroyNow(g);
            Engine.Clear(); SceneManager.Clear(); Resources.Clear(); Input.Clear(); Time.Clear(); Application.Clear(); RestState.Reset();
            PlayerPrefs.Reload();
            Log.Clear();
            OpenedUrls.Clear(); QuitRequested = false;
        }
        public static void Start() { MainThreadContext.Install(); SceneManager.Start(); }
        public static void RunFrames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

        public static void PressKey(KeyCode k) => Input.Press("key:" + k);
        public static void HoldKey(KeyCode k, bool down) => Input.Hold("key:" + k, down);
        public static void PressButton(string name) => Input.Press("btn:" + name);
        public static void HoldButton(string name, bool down) => Input.Hold("btn:" + name, down);
        public static void SetAxis(string name, float value) => Input.SetAxis(name, value);
        public static void SetMouse(Vector3 position, int button, bool down)
        {
            Input.mouse = position;
            if (button >= 0) Input.Hold("mouse:" + button, down);
        }

        public static T Find<T>() where T : Object => (T)Engine.FindAll(typeof(T), true).FirstOrDefault();
        public static bool WebRequestsPending => Engine.pollers.Count > 0;
    }
}
