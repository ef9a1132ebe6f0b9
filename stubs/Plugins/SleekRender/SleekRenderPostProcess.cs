// Stand-in for SleekRender (Unity Asset Store mobile post-processing): the SleekRenderPostProcess camera component; draws nothing. Not the asset's code.
using UnityEngine;

namespace SleekRender
{
    public class SleekRenderPostProcess : MonoBehaviour
    {
    }
}
