// Stand-in for the Unity engine (UnityEngine): Transform (hierarchy and its math). Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { Self = 1 }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 lp = Vector3.zero, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;
        protected Transform() { }

        public Transform parent { get => parentField; set => SetParent(value, true); }
        public Transform root { get { var t = this; while (!(t.parentField is null)) t = t.parentField; return t; } }
        public int childCount => children.Count;
        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 position
        {
            get => parentField is null ? lp : parentField.TransformPoint(lp);
            set => lp = parentField is null ? value : parentField.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentField is null ? lr : parentField.rotation * lr;
            set => lr = parentField is null ? value : Quaternion.Inverse(parentField.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;

        static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        static float Div(float a, float b) => b == 0f ? 0f : a / b;
        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z));
        internal Vector3 Lossy() => parentField is null ? ls : Mul(parentField.Lossy(), ls);

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentField)) return;
            for (var t = p; !(t is null); t = t.parentField) if (ReferenceEquals(t, this)) return;
            bool was = go.activeInHierarchy;
            var oldRoot = root.go;
            Vector3 wp = position, wl = Lossy();
            Quaternion wr = rotation;
            parentField?.children.Remove(this);
            parentField = p;
            if (p is null) { go.sceneHandle = oldRoot.sceneHandle; go.ddol = oldRoot.ddol; }
            else p.children.Add(this);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                ls = p is null ? wl : Div(wl, p.Lossy());
            }
            Engine.ActiveChanged(go, was);
        }

        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.children.Find(c => c.go.name == part);
                if (t is null) return null;
            }
            return t;
        }
        public Transform GetChild(int index) => children[index];
        public int GetSiblingIndex() => parentField is null ? Engine.Roots(go.sceneHandle).IndexOf(go) : parentField.children.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            // A root object is left in place in this stub, where Unity moves it among the scene's
            // root objects.
            if (parentField is null) return;
            var list = parentField.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            var v = lp + lr * Mul(ls, p);
            return parentField is null ? v : parentField.TransformPoint(v);
        }
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var q = parentField is null ? p : parentField.InverseTransformPoint(p);
            return Div(Quaternion.Inverse(lr) * (q - lp), ls);
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;

        public void LookAt(Transform target) => Look(target.position, Vector3.up);
        public void LookAt(Transform target, Vector3 worldUp) => Look(target.position, worldUp);
        public void LookAt(Vector3 worldPosition) => Look(worldPosition, Vector3.up);
        void Look(Vector3 point, Vector3 up)
        {
            var d = point - position;
            if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, up);
        }
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) lr = Quaternion.Normalize(lr * q);
            else rotation = Quaternion.Normalize(q * rotation);
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = Quaternion.Normalize(q * rotation);
        }
        public void Translate(Vector3 translation) => position += TransformDirection(translation);
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
