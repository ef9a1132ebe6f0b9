// Stand-in for the Unity engine (UnityEngine): MonoBehaviour (Invoke, coroutines), ScriptableObject. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnabled;

        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.InvokeEntry { b = this, name = methodName, due = Time.time + time, rate = -1 });
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.InvokeEntry { b = this, name = methodName, due = Time.time + time, rate = repeatRate });
        public void CancelInvoke() => Engine.invokes.RemoveAll(e => ReferenceEquals(e.b, this));
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(e => ReferenceEquals(e.b, this) && e.name == methodName);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (go == null || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = this, root = routine };
            co.stack.Push(routine);
            Engine.routines.Add(co);
            Engine.Step(co);
            return co;
        }
        public void StopCoroutine(IEnumerator routine) { foreach (var co in Engine.routines) if (ReferenceEquals(co.owner, this) && co.root == routine) co.done = true; }
        public void StopAllCoroutines() { foreach (var co in Engine.routines) if (ReferenceEquals(co.owner, this)) co.done = true; }
    }

    /// <summary>
    /// This stub's ScriptableObject adds nothing to Object, while Unity's has members such as the
    /// static CreateInstance.
    /// </summary>
    public class ScriptableObject : Object { }
}
