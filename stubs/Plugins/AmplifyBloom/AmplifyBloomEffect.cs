// Stand-in for Amplify Bloom (Unity Asset Store camera bloom effect): AmplifyBloomEffect holding its settings; draws nothing. Not the asset's code.
using UnityEngine;

namespace AmplifyBloom
{
    public class AmplifyBloomEffect : MonoBehaviour
    {
        public float OverallIntensity = 1f, OverallThreshold = 0.5f;
    }
}
