// Stand-in for the free-fly camera script (FreeCameraView) that the map editor switches on and off: a plain Behaviour. Not the asset's code.
using UnityEngine;

public class FreeCameraView : MonoBehaviour
{
}
