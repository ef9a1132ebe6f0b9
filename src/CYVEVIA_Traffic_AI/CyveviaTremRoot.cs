/*
 * Keeps a reference to the locomotive's waypoint script and lets callers destroy the whole train
 * object.
 */
using UnityEngine;

public class CyveviaTremRoot : MonoBehaviour
{
    public NovoAI_SegueWaypointTrem scriptLocomotiva;







    public void DestroiTremAgora()
    {
        Destroy(gameObject);
    }







}
