/*
 * Three seconds after being enabled, points this object's RuntimeInspector at the object tagged
 * Player, if one is found.
 */
using UnityEngine;
using RuntimeInspectorNamespace;

public class RuntimeInspectorSelectPlayer : MonoBehaviour
{
    void SelecionaPlayer(){
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if(player != null)
          gameObject.GetComponent<RuntimeInspector>().Inspect(player);
    }

    void OnEnable(){
        Invoke("SelecionaPlayer",3);
    }

}
