// Stand-in for the Unity engine (UnityEngine): Camera and RenderingPath (projection math, renders nothing). Not Unity's code.
using System;

namespace UnityEngine
{
    public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredShading = 3 }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float orthographicSize { get; set; } = 5f;
        public int cullingMask { get; set; } = -1;
        public float[] layerCullDistances { get; set; } = new float[32];
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
        public RenderingPath actualRenderingPath => renderingPath == RenderingPath.UsePlayerSettings ? RenderingPath.Forward : renderingPath;
        public bool allowHDR { get; set; } = true;
        public bool allowMSAA { get; set; } = true;
        public int targetDisplay { get; set; }

        // the first enabled camera tagged "MainCamera" on an active object, else the first enabled camera
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    Camera c = o as Camera;
                    if (c == null || !c.enabled || !c.gameObject.activeInHierarchy) continue;
                    if (c.CompareTag("MainCamera")) return c;
                    // The fallback to an untagged camera belongs to this stub; Unity's Camera.main
                    // returns null when no enabled camera is tagged MainCamera.
                    if (first == null) first = c;
                }
                return first;
            }
        }

        float Aspect => Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
        float TanHalf => (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float nx = 2f * pos.x / Screen.width - 1f, ny = 2f * pos.y / Screen.height - 1f;
            Vector3 dir = transform.rotation * new Vector3(nx * TanHalf * Aspect, ny * TanHalf, 1f);
            // The ray starts at the camera position here, while Unity starts it on the near clip
            // plane.
            return new Ray(transform.position, dir);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            if (p.z == 0f) return new Vector3(0.5f, 0.5f, 0f);
            return new Vector3((p.x / (p.z * TanHalf * Aspect) + 1f) * 0.5f, (p.y / (p.z * TanHalf) + 1f) * 0.5f, p.z);
        }
    }
}
