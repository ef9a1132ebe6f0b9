// Stand-in for Unity Standard Assets Image Effects (legacy camera effects): Antialiasing, Bloom, ScreenSpaceAmbientOcclusion, Tonemapping components; draw nothing. Not Unity's code.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Antialiasing : MonoBehaviour { }
    public class Bloom : MonoBehaviour { }
    public class ScreenSpaceAmbientOcclusion : MonoBehaviour { }
    public class Tonemapping : MonoBehaviour { }
}
