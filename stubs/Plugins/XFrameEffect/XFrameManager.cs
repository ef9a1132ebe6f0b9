// Stand-in for XFrame FPS Accelerator (Unity Asset Store adaptive-resolution renderer): XFrameManager holding its settings; renders at full size. Not the asset's code.
using UnityEngine;

namespace XFrameEffect
{
    public enum XFRAME_DOWNSAMPLING_METHOD { AdaptativeDownsampling }

    public class XFrameManager : MonoBehaviour
    {
        public static XFrameManager instance;

        public XFRAME_DOWNSAMPLING_METHOD method = XFRAME_DOWNSAMPLING_METHOD.AdaptativeDownsampling;
        public int targetFPS = 30, antialias;
        public float downsampling = 1f, staticCameraDownsampling = 1f;
        public bool manageShadows, reducePixelLights;

        void Awake() { instance = this; }

        // nothing is downsampled, so the camera's own ray is the answer
        public Ray ScreenPointToRay(Camera cam, Vector3 position) { return cam.ScreenPointToRay(position); }
    }
}
