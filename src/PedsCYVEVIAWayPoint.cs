/*
 * Pedestrian path node that removes itself when the traffic controller allows no pedestrians,
 * links a dead end to a nearby node, and routes pedestrians that walk into its trigger. Awake runs
 * first: if the controller's maxPeds is 0, the node is destroyed. Otherwise Start lets an end node
 * with no successor borrow the successor of any node overlapping it within 0.3 units. On trigger
 * entry, a pedestrian's follower script is pointed to the next node or, sometimes, to the
 * alternate node. Pedestrians that reach a node with no successor are removed through the
 * controller.
 */
using Xefier.Threading.Asynchronous;

using System;
using UnityEngine;

public class PedsCYVEVIAWayPoint : MonoBehaviour
{
  public Transform nextWayPoint;
  private PedsCYVEVIASegueWayPoint scriptDoAI;
  public Transform altWayPoint;
  public bool ehFinal;
  public bool ehInicio;
  private PedsCYVEVIAWayPoint scriptDoPathSobreposto;

  private void ChecaPraAssumirNextWaypoint()
  {
    // Only end nodes still lacking a successor search; the loop guard keeps the first successor
    // found and ignores later colliders.
    if (this.ehFinal && !this.nextWayPoint)
    {
      Collider[] colliderArray = Physics.OverlapSphere(this.transform.position, 0.3f);
      for (int index = 0; index < colliderArray.Length; ++index)
      {
        if (!this.nextWayPoint)
        {
          try
          {
            // Any exception here, for example from a collider without this component, is swallowed
            // so the loop moves on to the next collider.
            this.nextWayPoint = colliderArray[index].GetComponent<PedsCYVEVIAWayPoint>().nextWayPoint;
          }
          catch
          {
          }
        }
      }
    }
  }

  private void ChecaPraAssumirNextWaypointDoOutro()
  {
    if (this.ehInicio)
    {
      foreach (Collider collider in Physics.OverlapSphere(this.transform.position, 0.3f))
      {
        PedsCYVEVIAWayPoint component = collider.GetComponent<PedsCYVEVIAWayPoint>();
        if (!component.nextWayPoint && component.ehFinal)
          component.nextWayPoint = this.transform;
      }
    }
  }

  private void Start() => this.ChecaPraAssumirNextWaypoint();

  private System.Collections.IEnumerator ChecaPathsTemporariamente()
  {
    this.ChecaPraAssumirNextWaypoint();
    yield return (object) new WaitForSeconds(UnityEngine.Random.Range(3f, 20f));
  }

  private void Awake()
  {
    // Awake runs before Start and before any trigger, so with zero allowed pedestrians the node
    // never links or routes anything.
    if (MEPAI_Traffic_System_Controller.maxPeds != 0)
      return;
    UnityEngine.Object.Destroy(this.gameObject);
  }

  private void OnDrawGizmos()
  {
    Gizmos.color = Color.red;
    Gizmos.DrawCube(this.transform.position, new Vector3(1.3f, 1.3f, 1.3f));
  }

  private void OnTriggerEnter(Collider pedQueEntrou)
  {
    // Start nodes never route, and only colliders tagged as pedestrians are handled.
    if (this.ehInicio || !pedQueEntrou.CompareTag("CYVEVIAPeds"))
      return;
    this.scriptDoAI = pedQueEntrou.GetComponent<PedsCYVEVIASegueWayPoint>();
    // With no successor, the else branch removes the pedestrian through the controller instead of
    // routing it.
    if (this.nextWayPoint)
    {
      // A pedestrian already heading to some other node is left alone; only one with no target, or
      // one targeting this node, is redirected.
      if (this.scriptDoAI.waypoint && !(this.scriptDoAI.waypoint.transform == this.transform))
        return;
      bool flag = false;
      // Range(0,15) above 10 gives roughly a one-in-three chance: a roll of 12 picks altWayPoint,
      // a roll of 7 keeps nextWayPoint.
      if (this.altWayPoint)
        flag = 10f < UnityEngine.Random.Range(0.0f, 15f);
      if (flag)
      {
        this.scriptDoAI.waypoint = this.altWayPoint;
      }
      else
      {
        this.scriptDoAI.waypoint = this.nextWayPoint;
      }
    }
    else
      MEPAI_Traffic_System_Controller.RemovePed(pedQueEntrou.gameObject);
  }
}
