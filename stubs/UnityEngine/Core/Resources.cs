// Stand-in for the Unity engine (UnityEngine): Resources (prefabs registered by the host, else blank placeholders; null for a path the host registers as null). Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, ObjectSpec> prefabs = new Dictionary<string, ObjectSpec>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        internal static void Clear() { prefabs.Clear(); assets.Clear(); cache.Clear(); }
        internal static void Forget(string path) { foreach (var k in cache.Keys.Where(k => k.StartsWith(path + "|")).ToList()) cache.Remove(k); }

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type systemTypeInstance)
        {
            var type = systemTypeInstance;
            if (assets.TryGetValue(path, out var a) && (a is null || type.IsInstanceOfType(a))) return a;   // registered as null: not among the resources
            string key = path + "|" + (type == typeof(Object) ? typeof(GameObject) : type).FullName;
            if (cache.TryGetValue(key, out var o)) return o;
            var label = path.Substring(path.LastIndexOf('/') + 1);
            prefabs.TryGetValue(path, out var spec);
            if (spec != null && !type.IsAssignableFrom(typeof(GameObject)) && !typeof(Component).IsAssignableFrom(type)) spec = null;
            if (spec != null || type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                // A path the host never registered yields an empty placeholder GameObject here,
                // where Unity's Resources.Load returns null for an asset that is not found.
                spec = spec ?? new ObjectSpec(label);
                var g = Engine.Build(new[] { spec }, -1, true)[0];
                o = typeof(Component).IsAssignableFrom(type) ? (g.Get(type) ?? (type.IsAbstract ? null : g.AddComponent(type))) : g;
            }
            else
            {
                var ct = Engine.Concrete(type);
                try { o = ct == null ? null : (Object)Activator.CreateInstance(ct, true); } catch (Exception) { o = null; }
                if (!(o is null)) o.nameField = label;
            }
            return cache[key] = o;
        }
        public static ResourceRequest LoadAsync(string path) { var r = new ResourceRequest { asset = Load(path) }; r.Done(); return r; }
        public static AsyncOperation UnloadUnusedAssets() { var r = new AsyncOperation(); r.Done(); return r; }
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            var all = Engine.FindAll(type, true).Concat(cache.Values.Concat(assets.Values).OfType<GameObject>().SelectMany(g => g.Tree())
                .SelectMany(g => new Object[] { g }.Concat(g.components)).Where(type.IsInstanceOfType)).ToList();
            var arr = (Object[])Array.CreateInstance(type, all.Count);
            for (int i = 0; i < arr.Length; i++) arr[i] = all[i];
            return arr;
        }
    }
}
