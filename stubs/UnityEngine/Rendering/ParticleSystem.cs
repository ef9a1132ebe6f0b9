// Stand-in for the Unity engine (UnityEngine): ParticleSystem (holds its state, emits nothing). Not Unity's code.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float emissionRate { get; set; } = 10f;
        public Color startColor { get; set; } = Color.white;
        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
