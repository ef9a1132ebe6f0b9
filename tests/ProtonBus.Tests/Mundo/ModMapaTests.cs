/*
 * Checks that a map mod, described by an ini plus text and OBJ files under the mods folder, is
 * turned into scene objects by GerenciaModMapa1, and that an incompatible or missing ini sends the
 * player back to the menu. Each test first runs Comeca so the menu's saved settings come before
 * its own prefs. It then writes files through Mods, sets the map-mod prefs, and only after that
 * builds the test scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ModMapaTests : MundoTeste
{
    /// <summary>
    /// Writes a fixed tile 0x0 under base folder S, so the given ini must name baseDir=S and
    /// modelsDir=0x0 for these files to be found. The tile holds one entrypoint, one bus stop with
    /// one standing spot, a two-point AI route and an OBJ file with two objects.
    /// </summary>
    void Mapa(string ini)
    {
        Comeca();
        Mods("maps/t.ini", ini);
        Mods("maps/S/tiles/0x0/entrypoints.txt", "[entrypoint_1]\nname=L1\nposX=10\n");
        Mods("maps/S/tiles/0x0/busstops/a.txt", "[busstop]\nname=P1\nposZ=5\nradius=3\nisFirstStop=1\n[standing_1]\nposX=6\n");
        Mods("maps/S/tiles/0x0/aivehicles/r.txt", "[defaults]\nspawnInterval=7\nspeedMultiplier=1.5\n[1]\nposX=0\n[2]\nposX=20\n");
        // OBJ face indices count across the whole file, so the second object's face uses vertices
        // 4 to 6, its own three.
        Mods("maps/S/tiles/0x0/rua.obj", "o calcada_gencol_\nv 0 0 0\nv 1 0 0\nv 0 0 1\nf 1 2 3\no muro_gencol_invisible_\nv 0 0 0\nv 1 0 0\nv 0 0 1\nf 4 5 6\n");
        CyveviaPrefs.SetInt("ehModMapa", 1);
        CyveviaPrefs.SetString("mapamod", "t.ini");
        CenaDeTeste(Cam(), new ObjectSpec("GerenciaModMapa1", typeof(GerenciaModMapa1)));
        Frames(1);
    }

    [Fact]
    public void MapaModConstroiLinhasPontosERotasDosArquivos()
    {
        Mapa("[map]\nbaseDir=S\nmodelsDir=0x0\nmapModVersion=2\n");
        Assert.Equal("TesteMundo", Cena);
        Assert.Equal(new Vector3(10, 0, 0), GameObject.Find("0x0/Entrypoints/L1").transform.position);

        var p1 = GameObject.Find("P1");
        Assert.Equal("CYVEVIABusStop", p1.tag);
        Assert.True(p1.GetComponent<SphereCollider>().isTrigger);
        Assert.Equal(3f, p1.GetComponent<SphereCollider>().radius);
        Assert.True(p1.GetComponent<Rigidbody>().isKinematic);
        var parada = p1.GetComponent<CYVEVIABusStop>();
        Assert.True(parada.ehInicial);
        Assert.Equal(new Vector3(6, 0, 0), parada.posicoesEmPe.GetChild(0).position);
        Assert.Equal(1, parada.posicoesEmPe.childCount);

        // Sorting by name puts section [1] before [2], the order the route file gives them in.
        var pontos = Object.FindObjectsOfType<WaiPointCYVEVIA>().OrderBy(w => w.name).ToArray();
        Assert.Equal(2, pontos.Length);
        Assert.All(pontos, w => Assert.Equal(7, w.intervaloPraSpawn));
        Assert.All(pontos, w => Assert.Equal(1.5f, w.multiplicadorVelocidade));
        Assert.Equal(pontos[1].transform, pontos[0].nextWayPoint);
        Assert.True(pontos[0].ehInicio && pontos[1].ehFinal);
        Assert.Equal("trafegoai_veiculos/r.txt/2", Caminho(pontos[1].transform));

        var calcada = GameObject.Find("calcada_gencol_");
        Assert.NotNull(calcada.GetComponent<MeshCollider>());
        Assert.NotNull(calcada.GetComponent<MeshRenderer>());
        Assert.Null(GameObject.Find("muro_gencol_invisible_").GetComponent<MeshRenderer>());
    }

    /// <summary>
    /// Builds the slash-joined path from the scene root down to t, recursing through each parent.
    /// </summary>
    static string Caminho(Transform t) => t.parent == null ? t.name : Caminho(t.parent) + "/" + t.name;

    [Theory] // a map mod newer than the game, or no ini: back to the menu
    [InlineData("[map]\nbaseDir=S\nmapModVersion=3\n", "t.ini")]
    [InlineData("", "nenhum.ini")]
    public void MapaModIncompativelOuAusenteVoltaAoMenu(string ini, string mapamod)
    {
        Comeca();
        Mods("maps/t.ini", ini);
        CyveviaPrefs.SetString("mapamod", mapamod);
        CenaDeTeste(Cam(), new ObjectSpec("GerenciaModMapa1", typeof(GerenciaModMapa1)));
        Frames(2);
        Assert.Equal("menu", Cena);
        // No tile root may be built when the map mod is refused.
        Assert.Null(GameObject.Find("0x0"));
    }

    [Fact] // on a map mod: the sign's images come from the map's dest/<entrypoint>/
    public void LetreiroDoMapaModVemDaPastaDest()
    {
        Comeca();
        Mods("maps/t.ini", "[map]\nbaseDir=S\nmodelsDir=0x0\nmapModVersion=2\n");
        // The path Mods returns is overwritten with real PNG bytes. The images are 1, 2 and 3
        // pixels wide, so a width of 3 below shows the third one was picked.
        for (int i = 1; i <= 3; i++) File.WriteAllBytes(Mods("maps/S/dest/L1/" + i + ".png", ""), new Texture2D(i, i).EncodeToPNG());
        Mods("maps/S/dest/L1/outofservice.txt", "");
        CyveviaPrefs.SetInt("ehModMapa", 1);
        CyveviaPrefs.SetString("mapamod", "t.ini");
        CyveviaPrefs.SetString("entrypoint", "L1");
        CyveviaPrefs.SetInt("letreiro", -1);
        CenaDeTeste(Cam(), new ObjectSpec("GerenciaTiles", typeof(GerenciaTiles)), new ObjectSpec("GerenciaModMapa1", typeof(GerenciaModMapa1)),
            new ObjectSpec("busao", typeof(MeshRenderer), typeof(TrocaItinerario)));
        var sign = Ache<TrocaItinerario>();
        sign.TrocaItinerarioAutomatico();
        Assert.Equal(3, sign.letreiroDigitalFase3.width);
        Assert.True(CyveviaMobileControls.ehLetreiroReservado);
        Assert.False(CyveviaMobileControls.ehLetreiroRodoviario);
    }
}
