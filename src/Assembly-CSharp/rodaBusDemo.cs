using UnityEngine;

public class rodaBusDemo : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 20 * Time.deltaTime, 0);
    }
}
