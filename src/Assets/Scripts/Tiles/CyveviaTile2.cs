/*
 * Declares a component whose Start and Update methods are empty.
 */
using UnityEngine;

public class CyveviaTile2 : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {



    }
}
