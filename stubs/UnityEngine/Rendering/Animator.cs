// Stand-in for the Unity engine (UnityEngine): Animator, RuntimeAnimatorController, StateMachineBehaviour (parameters taken, nothing animated). Not Unity's code.
using System.Text;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        public bool applyRootMotion { get; set; }
        public static int StringToHash(string name) => (int)Crc32.Of(Encoding.UTF8.GetBytes(name ?? ""));
        /// <summary>
        /// The setters here discard their values, while Unity stores them as controller parameters.
        /// </summary>
        public void SetBool(int id, bool value) { }
        public void SetFloat(int id, float value) { }
        public void SetFloat(string name, float value) { }
        public void SetInteger(int id, int value) { }
        public void SetInteger(string name, int value) { }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }
}
