/*
 * Declares a component with no members, so attaching it runs no code.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AtivaDesativaRendererLongeRUAS : MonoBehaviour {


}
