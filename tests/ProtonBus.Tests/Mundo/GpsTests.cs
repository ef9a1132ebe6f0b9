/*
 * Checks the GPS route line and the choice of the active line. LineRendererGPS is expected to set
 * its layer, width and colour on start. It then fills its LineRenderer, over frames, with the
 * positions of its active children in order. rootGPS keeps only the line named by the "entrypoint"
 * pref active.
 */
using UnityEngine;
using Xunit;

public class GpsTests : MundoTeste
{
    /// <summary>
    /// Places a child at local (x,0,z), optionally inactive.
    /// </summary>
    static ObjectSpec Ponto(string nome, float x, float z, bool ativo = true) =>
        new ObjectSpec(nome) { active = ativo, init = g => g.transform.localPosition = new Vector3(x, 0, z) };

    [Fact]
    public void LinhaDoGpsLigaOsPontosAtivos()
    {
        CenaDeTeste(Cam(), new ObjectSpec("gps", typeof(LineRendererGPS)).With(Ponto("a", 0, 0), Ponto("b", 10, 0), Ponto("c", 10, 10), Ponto("desligado", 99, 99, false)));
        var gps = Ache<LineRendererGPS>();
        var linha = gps.GetComponent<LineRenderer>();
        // Right after the scene is built, the line is on layer 27, 5 wide, red and empty. After
        // 110 frames it holds the three active points, and the inactive one at (99,0,99) is
        // skipped.
        Assert.Equal(27, gps.gameObject.layer);
        Assert.Equal(5f, linha.startWidth);
        Assert.Equal(Color.red, linha.material.color);
        Assert.Equal(0, linha.positionCount);
        Frames(110);
        Assert.Equal(3, linha.positionCount);
        Assert.Equal(new Vector3(10, 0, 0), linha.GetPosition(1));
        Assert.Equal(new Vector3(10, 0, 10), linha.GetPosition(2));
    }

    [Fact]
    public void SoALinhaEscolhidaFicaNoGps()
    {
        Comeca();
        // L2 starts inactive and L1 active, and the "entrypoint" pref L2 swaps them at start.
        CyveviaPrefs.SetString("entrypoint", "L2");
        CenaDeTeste(Cam(), Obj("rootGPS", g => g.GetComponent<rootGPS>().tdsAsLinhas = new[] { g.transform.GetChild(0).gameObject, g.transform.GetChild(1).gameObject }, typeof(rootGPS))
            .With(new ObjectSpec("L1"), new ObjectSpec("L2") { active = false }));
        var linhas = Ache<rootGPS>().tdsAsLinhas;
        Assert.False(linhas[0].activeSelf);
        Assert.True(linhas[1].activeSelf);
    }
}
