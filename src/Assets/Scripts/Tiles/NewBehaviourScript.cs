using UnityEngine;
using UnityEngine.SceneManagement;
using paulbunyan;

public class NewBehaviourScript : MonoBehaviour
{

    void Start()
    {

        
    }

    void Update()
    {
        
    }
}
