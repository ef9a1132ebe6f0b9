/*
 * Hides its renderer at runtime and draws a yellow gizmo cube at its position in the editor.
 */
using UnityEngine;

public class CYVEVIABus_EntryPoint : MonoBehaviour
{
  private void Awake() => this.GetComponent<Renderer>().enabled = false;

  private void OnDrawGizmos()
  {
    Gizmos.color = Color.yellow;
    Gizmos.DrawCube(this.transform.position, new Vector3(2.5f, 2.5f, 10f));
  }
}
