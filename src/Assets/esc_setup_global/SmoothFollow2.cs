/*
 * Each frame, eases this object toward a point height above and distance behind the target in the
 * target's local space, or ahead of it when followBehind is false. It then turns to face the
 * target, using the target's up direction.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using NAudio.Wave;
using NVorbis;
using System.Media;
using System.Timers;
using UnityStandardAssets.ImageEffects;

public class SmoothFollow2 : MonoBehaviour
{
    public Transform target;
    public float distance = 3.0f;
    public float height = 3.0f;
    public float damping = 5.0f;
    public bool smoothRotation = true;
    public bool followBehind = true;
    public float rotationDamping = 10.0f;

    void Update()
    {
        Vector3 wantedPosition;
        if (followBehind)
            wantedPosition = target.TransformPoint(0 , height , -distance);
        else
            wantedPosition = target.TransformPoint(0 , height , distance);

        // Lerp clamps its factor to 1, so with damping 5 a 0.25 s frame snaps fully, while a 60
        // fps frame closes about 8% of the gap.
        transform.position = Vector3.Lerp(transform.position , wantedPosition , Time.deltaTime * damping);

        if (smoothRotation)
        {
            Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position , target.up);
            transform.rotation = Quaternion.Slerp(transform.rotation , wantedRotation , Time.deltaTime * rotationDamping);
        }
        else transform.LookAt(target , target.up);
    }
}
