using UnityEngine;
using UnityEngine.SceneManagement;
using paulbunyan;

public class GerenciaTiles2 : MonoBehaviour
{

    void Start()
    {

        
    }

    void Update()
    {
        
    }
}
