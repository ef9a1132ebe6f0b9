// Stand-in for the Unity engine (UnityEngine): UnityEngine.Rendering.PostProcessing (layer, volume, profile; draw nothing). Not Unity's code.
namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessProfile : ScriptableObject { }

    public class PostProcessLayer : MonoBehaviour
    {
        public enum Antialiasing { None, FastApproximateAntialiasing, SubpixelMorphologicalAntialiasing, TemporalAntialiasing }
        public Antialiasing antialiasingMode = Antialiasing.None;
    }

    public class PostProcessVolume : MonoBehaviour
    {
        public bool isGlobal;
        public PostProcessProfile profile { get; set; }
    }
}
