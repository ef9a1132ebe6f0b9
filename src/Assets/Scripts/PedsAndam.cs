/*
 * Sends a character to clicked points through its NavMeshAgent, eases it toward the stored
 * destination while the agent has no path, and drives the Animator's Speed parameter.
 */
using UnityEngine;

public class PedsAndam : MonoBehaviour
{
    private Animator anim;
    private UnityEngine.AI.NavMeshAgent agent;

    public float speed = 0.1f;
    public Vector3 destination;

    int idAnimAnda = Animator.StringToHash("Speed");

    void Start()
    {
        anim = GetComponent<Animator>();
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        // Needs a main camera carrying MouseOrbitCSHARP with a Target assigned.
        destination = Camera.main.GetComponent<MouseOrbitCSHARP>().Target.GetComponent<Transform>().transform.position;
    }//end start

    private void Update()
    {
        if (!agent.hasPath && !agent.pathPending)
            transform.position = Vector3.Lerp(transform.position, destination, speed * Time.deltaTime);

        anim.SetFloat(idAnimAnda, agent.speed);

        if (Input.GetMouseButtonDown(0))
        {
          RaycastHit hit;

          Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

          if (Physics.Raycast(ray, out hit))
          {
            agent.SetDestination(hit.point);
            // Kept in step so the easing above heads for the same point.
            destination = hit.point;
          }

          transform.LookAt(hit.point);
        }        
    }//end update
}
