// Stand-in for the touch Joystick and SteeringWheel controls (Unity Asset Store mobile input): their current values, set by the host. Not the asset's code.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public static Vector3 InputDirection;
}

public class SteeringWheel : MonoBehaviour
{
    // -1 (full left) .. 1 (full right)
    public static float angle;
}
