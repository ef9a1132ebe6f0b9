// Stand-in for the Unity engine (UnityEngine): the engine's inner loop (lifecycle, frames with the physics step's contacts, messages with an argument, destroy, cloning, scene building). Not Unity's code.
#pragma warning disable SYSLIB0050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly Assembly Asm = typeof(Object).Assembly;
        const BindingFlags Decl = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static List<Action> endOfFrame = new List<Action>();
        internal static List<Func<bool>> pollers = new List<Func<bool>>();
        internal static List<GameObject> created;
        internal static bool assetMode;
        internal static int building;
        internal static int? buildScene;
        static int phase;
        static bool quitSent;

        internal class InvokeEntry { public MonoBehaviour b; public string name; public double due; public float rate; }

        internal static void Clear()
        {
            foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }   // made while the old ones went (OnDestroy)
            objects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear();
            endOfFrame.Clear(); pollers.Clear(); Physics.touching.Clear(); created = null; assetMode = false; building = 0; buildScene = null; quitSent = false;
            MainThreadContext.Clear();
        }

        internal static int NewObjectScene() => buildScene ?? SceneManagement.SceneManager.active.handle;
        internal static List<GameObject> Roots(int handle) => objects.Where(g => g.tr.parentField is null && g.sceneHandle == handle).ToList();

        internal static IEnumerable<Object> FindAll(Type type, bool includeInactive)
        {
            foreach (var g in objects.ToArray())
            {
                if (g.destroyed || (!includeInactive && !g.activeInHierarchy)) continue;
                if (type.IsInstanceOfType(g)) yield return g;
                foreach (var c in g.components.ToArray()) if (type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- messages and lifecycle
        // a message method: parameterless, or (a message with an argument) taking one of type arg or none
        static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
        internal static MethodInfo Method(Type type, string name, Type arg = null)
        {
            if (methods.TryGetValue((type, name, arg), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = (arg == null ? null : t.GetMethod(name, Decl, null, new[] { arg }, null)) ?? t.GetMethod(name, Decl, null, Type.EmptyTypes, null);
            return methods[(type, name, arg)] = m;
        }
        internal static object Call(MonoBehaviour b, string name)
        {
            var m = Method(b.GetType(), name);
            return m == null ? null : Call(b, m);
        }
        internal static void Call(MonoBehaviour b, string name, Type argType, object arg)
        {
            var m = Method(b.GetType(), name, argType);
            if (m != null) Call(b, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
        }
        static object Call(MonoBehaviour b, MethodInfo m, object[] args = null)
        {
            try { return m.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return null;
        }

        internal static void Added(MonoBehaviour b)
        {
            if (b.go.isAsset) return;
            behaviours.Add(b);
            if (building == 0 && b.go.activeInHierarchy) Awaken(b);
        }
        static void Awaken(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (!b.destroyed && b.enabledField && !b.onEnabled && b.go.activeInHierarchy) { b.onEnabled = true; Call(b, "OnEnable"); }
        }
        static void Sleep(MonoBehaviour b)
        {
            if (b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
            b.StopAllCoroutines();
        }
        static void ActivateTree(GameObject g)
        {
            if (g.destroyed || g.isAsset || !g.activeInHierarchy) return;
            var filhos = g.tr.children.ToArray();
            foreach (var c in g.components.ToArray()) if (c is MonoBehaviour b && !b.destroyed && g.activeInHierarchy) Awaken(b);
            foreach (var t in filhos) ActivateTree(t.go);
        }
        internal static void ActiveChanged(GameObject g, bool was)
        {
            if (building > 0 || g.isAsset || g.destroyed || was == g.activeInHierarchy) return;
            if (!was) ActivateTree(g);
            else foreach (var x in g.Tree().ToList()) foreach (var c in x.components.ToArray()) if (c is MonoBehaviour b) Sleep(b);
        }
        internal static void EnabledChanged(MonoBehaviour b)
        {
            if (building > 0 || b.go == null || b.go.isAsset || b.destroyed || !b.go.activeInHierarchy) return;
            if (b.enabledField) Awaken(b);
            else if (b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
        }

        // ---- frames
        internal static void Frame()
        {
            MainThreadContext.Install();
            Time.Advance();
            Input.NextFrame();
            RunStarts();
            // Runs exactly one FixedUpdate pass and one physics step per frame whenever timeScale
            // is above zero, unlike Unity, which runs as many fixed steps as the elapsed time
            // holds, so some frames get none and others several.
            if (Time.timeScale > 0f)
            {
                Time.inFixed = true; phase++;
                Each("FixedUpdate");
                Physics.Step();
                Time.inFixed = false; phase++;
                Resume(1);
            }
            RunStarts();
            phase++;
            RunInvokes();
            Each("Update");
            phase++;
            Resume(0);
            phase++;
            Each("LateUpdate");
            phase++;
            Resume(2);
            EndFrame();
        }
        static void RunStarts()
        {
            foreach (var b in behaviours.ToArray())
                if (!b.started && b.onEnabled && !b.destroyed)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator e && b.go.activeInHierarchy) b.StartCoroutine(e);
                }
        }
        static void Each(string name)
        {
            foreach (var b in behaviours.ToArray())
                if (b.started && b.onEnabled && !b.destroyed)
                {
                    var m = Method(b.GetType(), name);
                    if (m != null) Call(b, m);
                }
        }
        static void RunInvokes()
        {
            foreach (var e in invokes.ToArray())
            {
                if (!invokes.Contains(e)) continue;
                if (e.b.destroyed) { invokes.Remove(e); continue; }
                if (Time.t < e.due - 1e-5) continue;
                if (e.rate >= 0) e.due += Math.Max(e.rate, 1e-5f); else invokes.Remove(e);
                var m = Method(e.b.GetType(), e.name);
                if (m == null) Debug.LogError("Trying to Invoke method: " + e.b.GetType().Name + "." + e.name + " couldn't be called.");
                else Call(e.b, m);
            }
        }

        // ---- coroutines: pass 0 = after Update, 1 = after FixedUpdate, 2 = end of frame
        internal static void Step(Coroutine co)
        {
            while (!co.done)
            {
                if (co.stack.Count == 0) { co.done = true; return; }
                var e = co.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); co.done = true; return; }
                if (co.done) return;
                if (!more) { co.stack.Pop(); continue; }
                var y = e.Current;
                if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
                co.wait = y; co.frame = Time.frameCount; co.phase = phase;
                if (y is WaitForSeconds w) co.until = Time.t + w.seconds;
                return;
            }
        }
        static bool Ready(Coroutine co, int pass)
        {
            if (co.wait is WaitForFixedUpdate) return pass == 1 && phase > co.phase;
            if (co.wait is WaitForEndOfFrame) return pass == 2 && phase > co.phase;
            if (pass != 0) return false;
            switch (co.wait)
            {
                case WaitForSeconds _: return Time.frameCount > co.frame && Time.t >= co.until - 1e-5;
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone;
                default: return Time.frameCount > co.frame;
            }
        }
        static void Resume(int pass)
        {
            foreach (var co in routines.ToArray())
            {
                if (co.done) continue;
                var o = co.owner;
                if (o.destroyed || o.go == null || o.go.destroyed || !o.go.activeInHierarchy) { co.done = true; continue; }
                if (Ready(co, pass)) Step(co);
            }
            routines.RemoveAll(c => c.done);
        }

        // ---- end of frame: destroys, scene loads, finished requests
        static void EndFrame()
        {
            var due = destroys.Where(d => Time.t >= d.due - 1e-5).ToList();
            destroys.RemoveAll(d => Time.t >= d.due - 1e-5);
            foreach (var d in due) DestroyNow(d.obj);
            foreach (var a in endOfFrame.ToArray()) { endOfFrame.RemoveAt(0); a(); }
            foreach (var p in pollers.ToArray()) if (p()) pollers.Remove(p);
            MainThreadContext.Run();
            behaviours.RemoveAll(b => b.destroyed);
            if (Host.QuitRequested && !quitSent)
            {
                quitSent = true;
                foreach (var b in behaviours.ToArray()) if (b.awoken && !b.destroyed) Call(b, "OnApplicationQuit");
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                var tree = g.Tree().ToList();
                foreach (var x in tree) foreach (var c in x.components.ToArray()) if (c is MonoBehaviour b) Sleep(b);
                foreach (var x in tree) foreach (var c in x.components.ToArray()) if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
                if (g.destroyed) return;
                g.tr.parentField?.children.Remove(g.tr);
                var set = new HashSet<GameObject>(tree, ReferenceEqualityComparer.Instance);
                objects.RemoveAll(x => set.Contains(x));
                foreach (var x in tree) { x.destroyed = true; foreach (var c in x.components) c.destroyed = true; }
            }
            else if (o is Transform)
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component comp)
            {
                if (comp is MonoBehaviour b) { Sleep(b); if (b.awoken) Call(b, "OnDestroy"); }
                comp.go?.components.Remove(comp);
                comp.destroyed = true;
            }
            else o.destroyed = true;
        }

        // ---- Instantiate
        internal static Object Instantiate(Object original, Vector3? pos, Quaternion? rot, Transform parent)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.go;
            if (src is null)
            {
                var o = (Object)original.CloneMembers();
                for (var t = o.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(Decl)) f.SetValue(o, CopyValue(f.GetValue(o), new Dictionary<object, object>(), 0));
                o.destroyed = false;
                o.nameField = original.name + "(Clone)";
                return o;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy;
            building++;
            try
            {
                copy = CopyTree(src, map);
                foreach (var kv in map.ToArray())
                    if (kv.Key is Component s && !(s is Transform)) CopyFields(s, kv.Value, map);
                copy.nameField = src.name + "(Clone)";
                var t = copy.tr;
                if (!(parent is null)) t.SetParent(parent, false);
                if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
                else if (parent is null) { t.localPosition = src.tr.position; t.localRotation = src.tr.rotation; }
            }
            finally { building--; }
            ActivateTree(copy);
            return original is GameObject ? copy : (Object)map[original];
        }
        static GameObject CopyTree(GameObject s, Dictionary<object, object> map)
        {
            var g = new GameObject(s.name) { tag = s.tag, layer = s.layer, activeSelfField = s.activeSelfField };
            map[s] = g; map[s.tr] = g.tr;
            g.tr.localPosition = s.tr.localPosition; g.tr.localRotation = s.tr.localRotation; g.tr.localScale = s.tr.localScale;
            foreach (var c in s.components.ToArray())
            {
                if (c is Transform || c.destroyed) continue;
                var n = g.AddRaw(c.GetType());
                map[c] = n;
                if (c is Behaviour b) ((Behaviour)n).enabledField = b.enabledField;
            }
            foreach (var ch in s.tr.children.ToArray())
            {
                var cg = CopyTree(ch.go, map);
                cg.tr.parentField = g.tr; g.tr.children.Add(cg.tr);
            }
            return g;
        }
        static void CopyFields(Component s, object d, Dictionary<object, object> map)
        {
            for (var t = s.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.Assembly == Asm ? t.GetFields(Decl) : SerFields(t).Where(f => f.DeclaringType == t).ToArray())
                    f.SetValue(d, CopyValue(f.GetValue(s), map, 0));
        }
        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsValueType || v is string || v is Delegate || depth > 8) return v;
            if (v is Array a)
            {
                if (a.Rank != 1) return a.Clone();
                var c = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) c.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return c;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) l.Add(CopyValue(x, map, depth + 1));
                return l;
            }
            if (t.IsGenericType && t.Namespace == "System.Collections.Generic")
                try { return Activator.CreateInstance(t, v); } catch (Exception) { return v; }
            if (!PlainSer(t)) return v;
            // Copies every field of the nested object, including those Unity would not serialize,
            // which in a Unity clone come back at their defaults.
            var copy = memberwise.Invoke(v, null);
            for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (var f in bt.GetFields(Decl)) f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
            return copy;
        }

        // ---- serialized fields and scene building
        static readonly Dictionary<Type, FieldInfo[]> serCache = new Dictionary<Type, FieldInfo[]>();
        internal static FieldInfo[] SerFields(Type type)
        {
            if (serCache.TryGetValue(type, out var r)) return r;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object) && t.Assembly != Asm; t = t.BaseType)
                foreach (var f in t.GetFields(Decl))
                    if (!f.IsInitOnly && (f.Attributes & FieldAttributes.NotSerialized) == 0 && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && SerType(f.FieldType, 0))
                        list.Add(f);
            return serCache[type] = list.ToArray();
        }
        static bool SerType(Type t, int d)
        {
            if (d > 3) return false;
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && SerType(t.GetElementType(), d + 1);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerType(t.GetGenericArguments()[0], d + 1);
            return PlainSer(t);
        }
        static bool PlainSer(Type t) => t.IsClass && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t)
            && (t.Assembly == Asm || ((t.Attributes & TypeAttributes.Serializable) != 0 && !(t.Namespace ?? "").StartsWith("System")));

        static readonly Dictionary<object, string[]> unassigned = new Dictionary<object, string[]>(ReferenceEqualityComparer.Instance);
        internal static void FillFields(object target, bool withObjects, int depth)
        {
            unassigned.TryGetValue(target, out var leftNull);
            foreach (var f in SerFields(target.GetType()))
            {
                if (leftNull != null && Array.IndexOf(leftNull, f.Name) >= 0) continue;
                var ft = f.FieldType;
                var v = f.GetValue(target);
                if (ft.IsValueType)
                {
                    if (!ft.IsPrimitive && !ft.IsEnum && ft.Assembly != Asm && (ft.Attributes & TypeAttributes.Serializable) != 0 && depth < 7) { FillFields(v, withObjects, depth + 1); f.SetValue(target, v); }
                    continue;
                }
                if (v != null) continue;
                // Unlike Unity, where an object reference left unassigned stays null, when
                // withObjects is set such a field gets the object's own component of that type or
                // else a new placeholder from Placeholder, with an abstract or interface type
                // resolved by Concrete to the first concrete type by name.
                object n = null;
                if (ft == typeof(string)) n = "";
                else if (ft.IsArray) n = Array.CreateInstance(ft.GetElementType(), 0);
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) n = Activator.CreateInstance(ft);
                else if (typeof(Object).IsAssignableFrom(ft)) { if (withObjects) n = Own(target, ft) ?? Placeholder(ft, f.Name); }
                else if (depth < 7) { n = New(ft); if (n != null && ft.Assembly != Asm) FillFields(n, withObjects, depth + 1); }
                if (n != null) f.SetValue(target, n);
            }
        }
        static object New(Type t) { try { return Activator.CreateInstance(t, true); } catch (Exception) { return null; } }
        // a reference to a component type that the object itself carries is that component (as wired in the inspector)
        static Object Own(object target, Type ft) =>
            target is Component c && typeof(Component).IsAssignableFrom(ft) && ft != typeof(Transform) ? c.go.Get(ft) : null;
        // in a prefab, the objects and components its fields point to belong to the prefab (under a child "refs": Instantiate copies them along)
        // (but not another script of the game itself: that is an object of the scene the prefab goes into)
        static Transform holder;
        static System.Reflection.Assembly holderAsm;
        static GameObject Held(GameObject g)
        {
            if (holder is null) return g;
            var refs = holder.children.FirstOrDefault(t => t.go.name == "refs");
            if (refs is null) { refs = new GameObject("refs").tr; refs.parentField = holder; holder.children.Add(refs); }
            g.tr.parentField = refs; refs.children.Add(g.tr);
            return g;
        }
        static Object Placeholder(Type ft, string name)
        {
            if (ft == typeof(GameObject)) return Held(new GameObject(name));
            var ct = Concrete(ft);
            if (ct == null) return null;
            if (typeof(Component).IsAssignableFrom(ct))
            {
                // another script of the game itself: the one the scene holds (as wired in the inspector),
                // else a blank one on an inactive object (it holds values and runs nothing)
                bool script = typeof(MonoBehaviour).IsAssignableFrom(ct) && ct.Assembly == holderAsm;
                var daCena = script ? created.Select(x => x.Get(ct)).FirstOrDefault(x => !(x is null)) : null;
                if (!(daCena is null)) return daCena;
                var g = ct.Assembly != holderAsm ? Held(new GameObject(name)) : new GameObject(name);
                if (script) g.activeSelfField = false;
                if (ct == typeof(Transform)) return g.tr;
                var c = g.AddComponent(ct);
                if (c != null && ct.Assembly != Asm) FillFields(c, false, 0);
                return c;
            }
            if (!(New(ct) is Object o)) return null;
            o.nameField = name;
            if (ct.Assembly != Asm) FillFields(o, false, 0);
            return o;
        }
        static readonly Dictionary<Type, Type> concrete = new Dictionary<Type, Type>();
        internal static Type Concrete(Type t)
        {
            if (!t.IsAbstract && !t.IsInterface) return t;
            if (concrete.TryGetValue(t, out var c)) return c;
            Type[] Types(Assembly a) { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } }
            c = Types(t.Assembly).Concat(Types(Asm)).Distinct()
                .Where(x => t.IsAssignableFrom(x) && !x.IsAbstract && !x.IsInterface && !x.ContainsGenericParameters)
                .OrderBy(x => x.Name, StringComparer.Ordinal).FirstOrDefault();
            return concrete[t] = c;
        }

        internal static List<GameObject> Build(IEnumerable<ObjectSpec> specs, int handle, bool asset)
        {
            var made = new List<GameObject>();
            var (pc, pa, ps) = (created, assetMode, buildScene);
            created = made; assetMode = asset; buildScene = handle;
            building++;
            try
            {
                foreach (var s in specs) Make(s, null);
                foreach (var c in made.SelectMany(g => g.components).ToList())
                    if (c.GetType().Assembly != Asm) { holder = asset ? c.go.tr : null; holderAsm = c.GetType().Assembly; FillFields(c, true, 0); }
            }
            finally { building--; created = pc; assetMode = pa; buildScene = ps; holder = null; if (building == 0) unassigned.Clear(); }
            if (!asset) foreach (var g in made.ToArray()) if (g.tr.parentField is null) ActivateTree(g);
            return made;
        }
        static void Make(ObjectSpec s, Transform parent)
        {
            var g = new GameObject(s.name) { activeSelfField = s.active };
            if (s.tag != null) g.tag = s.tag;
            if (!(parent is null)) { g.tr.parentField = parent; parent.children.Add(g.tr); }
            foreach (var t in s.components ?? Type.EmptyTypes) g.AddComponent(t);
            if (s.unassigned != null) foreach (var c in g.components) unassigned[c] = s.unassigned;
            foreach (var ch in s.children) Make(ch, g.tr);
            s.init?.Invoke(g);
        }
    }
}
