/*
 * When global collisions are enabled, entering an AIBus-tagged trigger calls that bus's
 * MakeTheCollision; any exception is discarded.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
  private void OnTriggerEnter(Collider other)
  {
    if (!MEPAI_Traffic_System_Controller.collisionsActivated || !other.CompareTag("AIBus"))
      return;
    try
    {
      other.GetComponent<NovoAI_SegueWaypoint>().MakeTheCollision();
    }
    catch
    {
    }
  }
}
