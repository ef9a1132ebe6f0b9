using UnityEngine;
using paulbunyan;

public class CyveviaTile2 : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {



    }
}
