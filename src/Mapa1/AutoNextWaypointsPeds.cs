using UnityEngine;

//liga os WaiPointPeds filhos deste objeto um no outro, na ordem da hierarquia
public class AutoNextWaypointsPeds : AutoNextWaypointsBase<WaiPointPeds> {
    protected override void Liga(WaiPointPeds p, Transform proximo, bool inicio, bool final) {
        p.nextWayPoint = proximo; p.ehInicio = inicio; p.ehFinal = final;
    }
}
