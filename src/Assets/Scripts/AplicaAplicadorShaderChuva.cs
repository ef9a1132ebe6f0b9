/*
 * Declares a component with no members, so attaching it runs no code.
 */
using UnityEngine;

public class AplicaAplicadorShaderChuva : MonoBehaviour {

}
