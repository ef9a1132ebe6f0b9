/*
 * In the Scene view, draws a yellow wire box of 2.5 by 3 by 2.5 units at the object's position;
 * nome holds a label that defaults to Vaga.
 */
using UnityEngine;

public class CYVEVIAEntryPoint : MonoBehaviour
{

    public string nome = "Vaga";

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(transform.position, new Vector3(2.5f, 3.0f, 2.5f));
    }


}
