/*
 * Exercises GerenciaTiles, which loads map tiles as scenes named after the map and grid cell
 * (Aricanduva_XxY here), 3000 units apart, and places each tile's root at its grid position. Tests
 * register their own tile scenes where content matters. They then check which scenes are loaded,
 * where the roots land, the static counter and scene list, and what loaded tiles take from the
 * player's prefs and ambient settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TilesTests : MundoTeste
{
    static GameObject Raiz(string nome) => GameObject.Find(nome);
    static bool Carregada(string cena) => GerenciaTiles.isScene_CurrentlyLoaded(cena);

    /// <summary>
    /// Zeroes the static loading counter first, since static fields outlive a single scene and a
    /// leftover count would break the checks that it returns to 0.
    /// </summary>
    void Jogo(params ObjectSpec[] extras) => JogoCom(Cam(), extras);
    void JogoCom(ObjectSpec cam, params ObjectSpec[] extras)
    {
        GerenciaTiles.contadorCenasCarregando = 0;
        FloatingOrigin.TahAtivado = true;
        var objs = new System.Collections.Generic.List<ObjectSpec> { cam, new ObjectSpec("GerenciaTiles", typeof(GerenciaTiles)) };
        objs.AddRange(extras);
        CenaDeTeste(objs.ToArray());
    }

    [Fact]
    public void CenaInicialCarregaATileDaLinhaNaOrigem()
    {
        Comeca();
        // The registered root starts at x=50. The test expects the line's tile moved to the origin
        // rather than left where its scene put it.
        RegistraCena("Aricanduva_0x0", new ObjectSpec("0x0", typeof(CYVEVIATile)) { init = g => g.transform.position = new Vector3(50, 0, 0) });
        Jogo();
        Frames(5);
        Assert.True(Carregada("Aricanduva_0x0"));
        Assert.Equal(Vector3.zero, Raiz("0x0").transform.position);
        Assert.True(GerenciaTiles.jaCarregouCenaInicial);
        Assert.Equal(0, GerenciaTiles.contadorCenasCarregando);
        Assert.Equal("Carregou: 0x0", GerenciaTiles.textoStatusTiles);
        Assert.Contains("0x0", GerenciaTiles.listaDeCenas);
    }

    [Fact] // a tile whose root is missing
    public void CenaInicialSemRaiz()
    {
        Comeca();
        CyveviaPrefs.SetString("tileQueTemOEntryPoint", "7x7");
        Jogo();
        Frames(5);
        // With nothing to load for 7x7 the first-load flag stays false, but the loading counter
        // must still fall back to 0.
        Assert.False(GerenciaTiles.jaCarregouCenaInicial);
        Assert.Equal(0, GerenciaTiles.contadorCenasCarregando);
    }

    [Fact]
    public void TriggerCarregaAVizinhaDoLadoDaCamera()
    {
        Comeca();
        CyveviaPrefs.SetString("tileQueTemOEntryPoint", "0x0");
        Jogo();
        Frames(5);
        var cam = Camera.main.transform;
        // At x=-1500 the camera is halfway toward the western neighbour, whose root must then sit
        // one tile away at x=-3000. The eastern 1x0 must stay unloaded.
        cam.position = new Vector3(-1500, 0, 0);
        Frames(300); // 6 s: each trigger has tried once
        Assert.False(Carregada("Aricanduva_1x0"));
        Assert.True(Carregada("Aricanduva_-1x0"));
        Assert.Equal(new Vector3(-3000, 0, 0), Raiz("-1x0").transform.position);
        cam.position = new Vector3(0, 0, 1500);
        Frames(300);
        Assert.True(Carregada("Aricanduva_0x1"));
        Assert.Equal(new Vector3(0, 0, 3000), Raiz("0x1").transform.position);
        Assert.False(Carregada("Aricanduva_1x0"));
    }

    [Fact]
    public void TileLongeDescarregaSoComCameraInternaEDetalhesEncaixam()
    {
        Comeca();
        CyveviaPrefs.SetInt("usarDetalhesExtras1", 1);
        JogoCom(Cam(typeof(MouseOrbitCSHARP)));
        // With usarDetalhesExtras1 at 1 the detail scene _det1 loads too, and its root is expected
        // to have been fitted.
        Frames(150);
        Assert.True(Carregada("Aricanduva_0x0_det1"));
        Assert.True(Raiz("0x0_det1").GetComponent<CYVEVIATile>().jaEncaixouOTile);
        var orbita = MouseOrbitCSHARP.instance;
        orbita.CameraF4();
        Camera.main.transform.position = new Vector3(0, 0, -5000);
        // With the F4 camera 5000 units away for 1500 frames the tile must stay loaded. Only
        // moving the F1 camera's position away unloads it, together with its detail scene.
        Frames(1500);
        Assert.True(Carregada("Aricanduva_0x0"));
        orbita.CameraF1();
        orbita.PosicaoCamF1.position = new Vector3(0, 0, -5000);
        Frames(1500);
        Assert.False(Carregada("Aricanduva_0x0"));
        Assert.False(Carregada("Aricanduva_0x0_det1"));
        Assert.DoesNotContain("0x0", GerenciaTiles.listaDeCenas);
    }

    [Fact]
    public void RaizRadialCarregaSuaTileUmaVez()
    {
        // There is no Comeca here; CenaDeTeste runs it because no scene is current yet. The root
        // sets nameX and nameY to 1, and tile 1x1 is expected at the root's own position.
        Jogo(Obj("raiz1x1", g => { g.transform.position = new Vector3(3000, 0, 3000); var r = g.GetComponent<CyveviaTileRoot2>(); r.nameX = 1; r.nameY = 1; }, typeof(CyveviaTileRoot2)));
        Frames(550);
        Assert.True(Carregada("Aricanduva_1x1"));
        Assert.Equal(new Vector3(3000, 0, 3000), Raiz("1x1").transform.position);
        // Assert.Single requires 1x1 to appear exactly once, so the repeated checks over 550
        // frames must not list it twice.
        Assert.Single(GerenciaTiles.listaDeCenas, "1x1");
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(0, false)]
    public void DetalhesDoMapaInteiro(int usar, bool carrega)
    {
        Comeca();
        CyveviaPrefs.SetString("mapa", "Uipe");
        CyveviaPrefs.SetInt("usarDetalhesExtras1", usar);
        Jogo(new ObjectSpec("load_det1", typeof(load_det1)));
        Frames(3);
        Assert.Equal(carrega, Carregada("Uipe_det1") && Carregada("Uipe_det2"));
        // GameObject.Find only sees active objects, so without details the load_det1 object is
        // expected to be gone or inactive.
        Assert.Equal(carrega, Raiz("load_det1") != null);
    }

    [Theory]
    [InlineData(0, "poste", "posteReal")]
    [InlineData(1, "posteReal", "poste")]
    public void TileCarregadaFicaComAsLuzesDaRuaDoAmbiente(int ambiente, string fica, string sai)
    {
        Comeca();
        RegistraCena("Aricanduva_0x0", new ObjectSpec("0x0", typeof(CYVEVIATile)).With(
            new ObjectSpec("poste") { tag = "Nightlights" }, new ObjectSpec("posteReal") { tag = "RealNightlights" }, new ObjectSpec("semaforo_fVermelho")));
        // The int is cast straight to the ambient enum. With 0 the Nightlights-tagged lamp stays.
        // With 1 the RealNightlights lamp stays instead and the red signal gains a Light.
        CyveviaMobileControls.tipoAmbiente = (CyveviaMobileControls.TipoDataHoraClima)ambiente;
        CyveviaMobileControls.userQuerLuzesSemaforos = true;
        Jogo();
        Frames(5);
        Assert.NotNull(GameObject.Find(fica));
        Assert.Null(GameObject.Find(sai));
        Assert.Equal(ambiente == 1, GameObject.Find("semaforo_fVermelho").GetComponent<Light>() != null);
    }

    [Fact]
    public void TerrenosDaTileRecebemOsAjustesDoJogador()
    {
        Comeca();
        CyveviaPrefs.SetInt("terrPixelError", 9);
        CyveviaPrefs.SetInt("terrTreeDist", 500);
        CyveviaPrefs.SetInt("terrDetalhes", 0);
        RegistraCena("Aricanduva_0x0", new ObjectSpec("0x0", typeof(CYVEVIATile)).With(new ObjectSpec("chao", typeof(Terrain))));
        // A CyveviaMobileControls object is added beside the tile manager. The loaded terrain must
        // then show all three terrain prefs, with terrDetalhes 0 turning trees and foliage off.
        Jogo(new ObjectSpec("hub", typeof(CyveviaMobileControls)));
        Frames(5);
        var chao = Ache<Terrain>();
        Assert.Equal(9f, chao.heightmapPixelError);
        Assert.Equal(500f, chao.treeDistance);
        Assert.False(chao.drawTreesAndFoliage);
    }
}
