// Stand-in for the Unity engine (UnityEngine): GameObject (components, active state, tags, Find). Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum PrimitiveType { Sphere, Capsule, Cube = 3 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly Transform tr;
        internal bool activeSelfField = true, isAsset, ddol;
        internal int sceneHandle;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            nameField = name;
            isAsset = Engine.assetMode;
            tr = (Transform)Activator.CreateInstance(typeof(Transform), true);
            tr.go = this;
            components.Add(tr);
            sceneHandle = Engine.NewObjectScene();
            if (!isAsset) Engine.objects.Add(this);
            Engine.created?.Add(this);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && (tr.parentField is null || tr.parentField.go.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            Engine.ActiveChanged(this, was);
        }
        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.m_Type0 != null && Get(r.m_Type0) == null) AddComponent(r.m_Type0);
            if (componentType == typeof(Transform)) return tr;
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            {
                Debug.LogError("AddComponent asking for invalid type " + componentType.Name);
                return null;
            }
            return AddRaw(componentType);
        }
        internal Component AddRaw(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour b) Engine.Added(b);
            return c;
        }
        internal Component Get(Type t) => components.FirstOrDefault(c => t.IsInstanceOfType(c));

        public T GetComponent<T>() { foreach (var c in components) if (c is T t) return t; return default; }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => InChildren(includeInactive).OfType<T>().ToArray();
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) => InChildren(includeInactive).Where(type.IsInstanceOfType).ToArray();
        internal IEnumerable<Component> InChildren(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            foreach (var c in components.ToArray()) yield return c;
            foreach (var ch in tr.children.ToArray())
                foreach (var c in ch.go.InChildren(includeInactive)) yield return c;
        }
        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (var ch in tr.children.ToArray()) foreach (var g in ch.go.Tree()) yield return g;
        }

        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            bool rooted = name.StartsWith("/");
            foreach (var g in Engine.objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
                var t = g.tr; int i = parts.Length - 2;
                for (; i >= 0 && parts[i] != ""; i--)
                {
                    t = t.parentField;
                    if (t is null || t.go.name != parts[i]) break;
                }
                if (i >= 0 && parts[i] != "") continue;
                if (rooted && !(t.parentField is null)) continue;
                return g;
            }
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// This stub returns an empty array, or null from FindGameObjectWithTag, for a tag that was
        /// never defined, where Unity throws a UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy && g.tag == tag).ToArray();

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var g = new GameObject(type.ToString());
            // The filter and renderer are added empty in this stub, while Unity's CreatePrimitive
            // also gives them the primitive's mesh and a default material.
            g.AddComponent<MeshFilter>();
            g.AddComponent<MeshRenderer>();
            if (type == PrimitiveType.Sphere) g.AddComponent<SphereCollider>();
            else if (type == PrimitiveType.Capsule) g.AddComponent<CapsuleCollider>();
            else if (type == PrimitiveType.Cube) g.AddComponent<BoxCollider>();
            else g.AddComponent<MeshCollider>();
            return g;
        }
    }
}
