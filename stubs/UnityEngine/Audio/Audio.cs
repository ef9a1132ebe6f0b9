// Stand-in for the Unity engine (UnityEngine): AudioClip, AudioSource, AudioListener, AudioLowPassFilter (hold values and play time, sound nothing). Not Unity's code.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        float[] data = new float[0];
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length => frequency > 0 ? (float)samples / frequency : 0f;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            if (channels <= 0 || frequency <= 0 || lengthSamples <= 0) throw new ArgumentException("Length of created clip, channels and frequency must be larger than 0.");
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }
        public bool SetData(float[] values, int offsetSamples)
        {
            int start = offsetSamples * channels, n = Math.Min(values.Length, data.Length - start);
            if (n <= 0) return false;
            Array.Copy(values, 0, data, start, n);
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        bool playing; float startTime, oneShotEnd = float.NegativeInfinity;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        /// <summary>
        /// pitch is only stored here, so the play time that isPlaying counts is always the clip's
        /// full length. In Unity, a clip played at pitch 2 ends after half its length.
        /// </summary>
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float spatialBlend { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;

        // playing until the clip's length has passed (always, when looping)
        public bool isPlaying => (playing && clip != null && (loop || Time.time < startTime + clip.length)) || Time.time < oneShotEnd;
        public void Play() { if (clip == null) return; playing = true; startTime = Time.time; }
        public void PlayOneShot(AudioClip clip) { if (clip != null) oneShotEnd = Math.Max(oneShotEnd, Time.time + clip.length); }
        public void Stop() { playing = false; oneShotEnd = float.NegativeInfinity; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public class AudioLowPassFilter : Behaviour
    {
        public float cutoffFrequency { get; set; } = 5000f;
        public float lowpassResonanceQ { get; set; } = 1f;
    }
}
