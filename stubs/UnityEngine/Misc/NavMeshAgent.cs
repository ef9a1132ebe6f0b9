// Stand-in for the Unity engine (UnityEngine): UnityEngine.AI.NavMeshAgent (stores its destination and speed, moves nothing). Not Unity's code.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed { get; set; } = 3.5f;
        public Vector3 destination { get; set; }
        public bool SetDestination(Vector3 target) { destination = target; return true; }
    }
}
