using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using NAudio.Wave;
using NVorbis;
using System.Media;
using System.Timers;
using UnityStandardAssets.ImageEffects;

[AddComponentMenu("Camera/Simple Smooth Mouse Look ")]
public class SimpleSmoothMouseLook : MonoBehaviour
{
    Vector2 _mouseAbsolute;
    Vector2 _smoothMouse;

    public Vector2 clampInDegrees = new Vector2(360 , 180);
    public Vector2 sensitivity = new Vector2(2.0f , 2.0f);
    public Vector2 smoothing = new Vector2(3 , 3);
    public GameObject target;
    public bool lockCursor;
    public Vector2 targetDirection;
    public Vector2 targetCharacterDirection;
    public GameObject characterBody;

    void Start()
    {
        this.targetDirection = transform.localRotation.eulerAngles;
        if (characterBody)
            this.targetCharacterDirection = characterBody.transform.localRotation.eulerAngles;
    }

    void Update()
    {
        Screen.lockCursor = this.lockCursor;

        // Allow the script to clamp based on a desired target value.
        var targetOrientation = Quaternion.Euler(this.targetDirection);
        var targetCharacterOrientation = Quaternion.Euler(this.targetCharacterDirection);

        // Get raw mouse input for a cleaner reading on more sensitive mice.
        var mouseDelta = new Vector2(Input.GetAxisRaw("Mouse X") , Input.GetAxisRaw("Mouse Y"));

        // Scale input against the sensitivity setting and multiply that against the smoothing value.
        mouseDelta = Vector2.Scale(mouseDelta , new Vector2(this.sensitivity.x * this.smoothing.x , this.sensitivity.y * this.smoothing.y));

        // Interpolate mouse movement over time to apply smoothing delta.
        this._smoothMouse.x = Mathf.Lerp(this._smoothMouse.x , mouseDelta.x , 1f / this.smoothing.x);
        this._smoothMouse.y = Mathf.Lerp(this._smoothMouse.y , mouseDelta.y , 1f / this.smoothing.y);

        // Find the absolute mouse movement value from point zero.
        this._mouseAbsolute += this._smoothMouse;

        // Clamp and apply the local x value first, so as not to be affected by world transforms.
        if (this.clampInDegrees.x < 360)
            this._mouseAbsolute.x = Mathf.Clamp(this._mouseAbsolute.x , -this.clampInDegrees.x * 0.5f , this.clampInDegrees.x * 0.5f);

        var xRotation = Quaternion.AngleAxis(-this._mouseAbsolute.y , targetOrientation * Vector3.right);
        transform.localRotation = xRotation;

        // Then clamp and apply the global y value.
        if (this.clampInDegrees.y < 360)
            this._mouseAbsolute.y = Mathf.Clamp(this._mouseAbsolute.y , -this.clampInDegrees.y * 0.5f , this.clampInDegrees.y * 0.5f);

        transform.localRotation *= targetOrientation;

        if (characterBody)
        {
            var yRotation = Quaternion.AngleAxis(this._mouseAbsolute.x , characterBody.transform.up);
            characterBody.transform.localRotation = yRotation;
            characterBody.transform.localRotation *= targetCharacterOrientation;
        }
        else
        {
            var yRotation = Quaternion.AngleAxis(this._mouseAbsolute.x , transform.InverseTransformDirection(Vector3.up));
            transform.localRotation *= yRotation;
        }

        transform.RotateAround(this.target.transform.position , Vector3.up , Time.deltaTime);
    }
}
