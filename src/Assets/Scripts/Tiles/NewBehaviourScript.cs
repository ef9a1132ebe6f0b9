/*
 * Declares a component whose Start and Update methods are empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NewBehaviourScript : MonoBehaviour
{

    void Start()
    {

        
    }

    void Update()
    {
        
    }
}
