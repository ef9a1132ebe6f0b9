using System.Collections.Generic;
using UnityEngine;

//liga os WaiPointPeds filhos deste objeto um no outro, na ordem da hierarquia
public class AutoNextWaypointsPeds : MonoBehaviour {
    public bool setOnAwake = false;
    public bool SetStartEndPoints = true;
    public bool reverseOrder = false;
    public bool loop = false;

    void Awake() {
        if(setOnAwake) {
            AtribuiNextWaypointsAgoraLegacy();
        }
    }

    public void AtribuiNextWaypointsAgoraLegacy() {
        List<WaiPointPeds> pontos = new List<WaiPointPeds>();
        for(int i = 0; i < transform.childCount; i++) {
            WaiPointPeds w = transform.GetChild(i).GetComponent<WaiPointPeds>();
            if(w != null) pontos.Add(w);
        }
        if(reverseOrder) pontos.Reverse();
        for(int i = 0; i < pontos.Count; i++) {
            pontos[i].ehInicio = false;
            pontos[i].ehFinal = false;
            if(i < pontos.Count - 1) pontos[i].nextWayPoint = pontos[i + 1].transform;
            else pontos[i].nextWayPoint = loop && pontos.Count > 1 ? pontos[0].transform : null;
        }
        if(SetStartEndPoints && !loop && pontos.Count > 0) {
            pontos[0].ehInicio = true;
            pontos[pontos.Count - 1].ehFinal = true;
        }
    }
}
