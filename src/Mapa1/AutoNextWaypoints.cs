/*
 * Collects the direct children that carry a T, in hierarchy order or reversed, and links each one
 * to the next through Liga, which each subclass maps onto its own waypoint fields. Linking runs in
 * Awake when setOnAwake is set, or whenever AtribuiNextWaypointsAgoraLegacy is called.
 */
using System.Collections.Generic;
using UnityEngine;

//liga os waypoints (do tipo T) filhos deste objeto um no outro, na ordem da hierarquia
public abstract class AutoNextWaypointsBase<T> : MonoBehaviour where T : Component {
    public bool setOnAwake = false;
    public bool SetStartEndPoints = true;
    public bool reverseOrder = false;
    public bool loop = false;

    protected abstract void Liga(T ponto, Transform proximo, bool inicio, bool final);

    void Awake() {
        if(setOnAwake) {
            AtribuiNextWaypointsAgoraLegacy();
        }
    }

    public void AtribuiNextWaypointsAgoraLegacy() {
        List<T> pontos = new List<T>();
        for(int i = 0; i < transform.childCount; i++) {
            T w = transform.GetChild(i).GetComponent<T>();
            if(w != null) pontos.Add(w);
        }
        if(reverseOrder) pontos.Reverse();
        // Start and end flags are set only on an open chain. Example, 3 points with loop off: 0→1,
        // 1→2, 2→null, with 0 flagged as start and 2 as end; with loop on, 2→0 and no flags. A
        // single point in a loop gets null, not itself.
        bool marca = SetStartEndPoints && !loop;
        for(int i = 0; i < pontos.Count; i++) {
            Transform proximo = i < pontos.Count - 1 ? pontos[i + 1].transform : (loop && pontos.Count > 1 ? pontos[0].transform : null);
            Liga(pontos[i], proximo, marca && i == 0, marca && i == pontos.Count - 1);
        }
    }
}

public class AutoNextWaypoints : AutoNextWaypointsBase<WaiPointCYVEVIA> {
    protected override void Liga(WaiPointCYVEVIA p, Transform proximo, bool inicio, bool final) {
        p.nextWayPoint = proximo; p.ehInicio = inicio; p.ehFinal = final;
    }
}
