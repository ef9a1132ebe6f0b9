// routes: 3 s after a route's points come on, its last point (ehFinal, with no next) that lies within 1 m of
// another route's first point (ehInicio) takes that route's next point (what OverlapSphere finds around it).
using UnityEngine;
using Xunit;

public class RotasLigadasTests : TrafegoTeste
{
    [Fact]
    public void FimDeUmaRotaSegueNaRotaQueComecaAli()
    {
        var ida = Caminho((i, p) => p.ehFinal = i == 1, V(0, 0, 0), V(0, 0, 50));
        var volta = Caminho((i, p) => p.ehInicio = i == 0, V(0, 0, 50.8f), V(20, 0, 50));
        // longe ends 4.2 m from volta's start (50.8 vs 55), beyond the 1 m reach. ida ends 0.8 m
        // from it.
        var longe = Caminho((i, p) => p.ehFinal = i == 1, V(0, 0, 100), V(0, 0, 55));
        // The 3 s mark falls between frame 140 and frame 160.
        Frames(140);
        Assert.Null(ida[1].nextWayPoint);
        Frames(20);
        Assert.Same(volta[1].transform, ida[1].nextWayPoint);
        Assert.Null(longe[1].nextWayPoint);
    }
}
