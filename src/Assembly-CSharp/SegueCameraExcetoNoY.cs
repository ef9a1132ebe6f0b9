/*
 * After each frame's updates, moves this object to the main camera's position, with the height set
 * to zero.
 */
using UnityEngine;

public class SegueCameraExcetoNoY : MonoBehaviour
{
    private Transform transformCam;

    void Awake()
    {
        transformCam = Camera.main.transform;
    }

    void LateUpdate()
    {

        Vector3 lp = transformCam.position;
        lp.y = 0;
        transform.position = lp;

    }
}
