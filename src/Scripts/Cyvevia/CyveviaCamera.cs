/*
 * Each frame, faces the target and optionally circles it around the world up axis.
 */
using UnityEngine;

public class CyveviaCamera : MonoBehaviour
{
    public bool orbitY = true;

    public GameObject target;

    void Update()
    {

        if (target != null)
        {
            transform.LookAt(target.transform);
            // Orbits about one degree per second.
            if (orbitY)
                transform.RotateAround(target.transform.position, Vector3.up, Time.deltaTime);
        }
    }
}
