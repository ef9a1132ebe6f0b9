// Stand-in for the Unity engine (UnityEngine): UnityEngine.AI.NavMeshAgent (holds its speed, moves nothing, so never holds a path). Not Unity's code.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed { get; set; } = 3.5f;
        public bool SetDestination(Vector3 target) => true;
        public bool hasPath => false;
        public bool pathPending => false;
    }
}
