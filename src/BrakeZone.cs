/*
 * A MonoBehaviour with no fields or callbacks, so attaching it adds only its type to an object.
 */
using UnityEngine;
public class BrakeZone : MonoBehaviour
{
	
}
