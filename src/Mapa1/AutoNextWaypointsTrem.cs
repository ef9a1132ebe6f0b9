using UnityEngine;

//liga os WaiPointTrem filhos deste objeto um no outro, na ordem da hierarquia
public class AutoNextWaypointsTrem : AutoNextWaypointsBase<WaiPointTrem> {
    protected override void Liga(WaiPointTrem p, Transform proximo, bool inicio, bool final) {
        p.nextWayPoint = proximo; p.ehInicio = inicio; p.ehFinal = final;
    }
}
