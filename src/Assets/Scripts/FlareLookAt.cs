using UnityEngine;

//luz falsa (flare) dos postes: sempre virada pra camera
public class FlareLookAt : MonoBehaviour {
    void LateUpdate() {
        Camera cam = Camera.main;
        if (cam != null) {
            transform.LookAt(cam.transform);
        }
    }
}
