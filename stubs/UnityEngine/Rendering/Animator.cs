// Stand-in for the Unity engine (UnityEngine): Animator, RuntimeAnimatorController, StateMachineBehaviour (parameters stored, nothing animated). Not Unity's code.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> values = new Dictionary<int, object>();
        public bool applyRootMotion { get; set; }
        public static int StringToHash(string name) => (int)Crc32.Of(Encoding.UTF8.GetBytes(name ?? ""));
        public void SetBool(int id, bool value) { values[id] = value; }
        public void SetBool(string name, bool value) { values[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { values[id] = value; }
        public void SetFloat(string name, float value) { values[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { values[id] = value; }
        public void SetInteger(string name, int value) { values[StringToHash(name)] = value; }
        public bool GetBool(int id) => values.TryGetValue(id, out object v) && v is bool b && b;
        public bool GetBool(string name) => GetBool(StringToHash(name));
        public float GetFloat(int id) => values.TryGetValue(id, out object v) && v is float f ? f : 0f;
        public float GetFloat(string name) => GetFloat(StringToHash(name));
        public int GetInteger(int id) => values.TryGetValue(id, out object v) && v is int i ? i : 0;
        public int GetInteger(string name) => GetInteger(StringToHash(name));
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }
}
