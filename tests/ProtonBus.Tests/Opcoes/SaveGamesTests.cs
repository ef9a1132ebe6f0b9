/*
 * Tests saves under persistentDataPath/savegames. The save chooser loads a file's map and records
 * the choice in prefs. A save made in game records the bus's tile and its place on that tile, plus
 * the line's tile and entrypoint, and GerenciaTiles restores them all on a test map scene.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class SaveGamesTests : OpcoesTeste
{
    string Saves => Path.Combine(Application.persistentDataPath, "savegames");

    [Fact]
    public void CarregarJogoSalvoVaiProMapaDoSave()
    {
        // Only 2.txt exists, so slot 1 finds no file and slot 2 maps to "2.txt".
        Arquivo(Path.Combine(Saves, "2.txt"), "[savegame]\nmapa=Aricanduva\n");
        IniciaSemPrimeiraVez();
        Ache<CYVEVIACanvasStart>().CarregarSaveGamme();
        Frames();
        var sg = Ache<cenaCarregaSavegames>();
        sg.CarregaSavegame(1);
        Frames();
        Assert.Equal("cenaSavegames", Cena);
        Assert.Equal(0, CyveviaPrefs.GetInt("loadSaveGame", 0));

        sg.CarregaSavegame(2);
        Frames();
        Assert.Equal("Aricanduva", Cena);
        Assert.Equal("Aricanduva", CyveviaPrefs.GetString("mapa", ""));
        Assert.Equal(1, CyveviaPrefs.GetInt("loadSaveGame", 0));
        // Read with a default of 1, so 0 shows the key was written as a non-mod map.
        Assert.Equal(0, CyveviaPrefs.GetInt("ehModMapa", 1));
        Assert.Equal("2.txt", CyveviaPrefs.GetString("arqSaveGame", ""));
    }

    /// <summary>
    /// The controls object is made inactive before AddComponent, so the component's Awake does not
    /// run; only the fields set here are used.
    /// </summary>
    static GameObject Onibus(Vector3 pos, Vector3 rot)
    {
        var cmc = new GameObject("controles");
        cmc.SetActive(false);
        CyveviaMobileControls.instance = cmc.AddComponent<CyveviaMobileControls>();
        var bus = new GameObject("busaoJogador");
        bus.transform.position = pos;
        bus.transform.eulerAngles = rot;
        CyveviaMobileControls.instance.busaoJogador = bus;
        return bus;
    }

    // saved in game (the bus on tile 1x2, the line on -3x2), loaded back as cenaSavegames leaves it for the map's
    // GerenciaTiles: the tile where the bus was comes first, the bus goes back to its place on that tile, the line's
    // tile and entrypoint are kept
    [Fact]
    public void JogoSalvoIdaEVolta()
    {
        IniciaSemPrimeiraVez();
        // The test map carries GerenciaTiles, and the tile scene Aricanduva_1x2 holds the object
        // 1x2 that it loads.
        Host.RegisterScene("teste mapa salvo", 98, new ObjectSpec("GerenciaTiles", typeof(GerenciaTiles)));
        Host.RegisterScene("Aricanduva_1x2", 97, new ObjectSpec("1x2", typeof(CYVEVIATile)));
        CyveviaPrefs.SetString("mapa", "Aricanduva");
        CyveviaPrefs.SetString("entrypoint", "880 TP");
        CyveviaPrefs.SetString("tileQueTemOEntryPoint", "-3x2");
        // Starts with an empty scene list so no tiles remain from an earlier test.
        GerenciaTiles.listaDeCenas = new List<string>();
        var tile = new GameObject("1x2");
        tile.AddComponent<CYVEVIATile>();
        // The bus at (1020, 1, 2010) on a tile at (1000, 0, 2000) is offset by (20, 1, 10), which
        // is the place expected after loading.
        tile.transform.position = new Vector3(1000, 0, 2000);
        Onibus(new Vector3(1020, 1, 2010), new Vector3(0, 90, 0));
        Ache<CYVEVIACanvasStart>().StartCoroutine(GerenciaSaveGames.SaveSaveGame("3.txt", true));
        Frames();
        Assert.Equal("Game saved.", Caixa);
        Assert.True(File.Exists(Path.Combine(Saves, "3.txt")));

        // The prefs are overwritten so that -3x2 and "880 TP" can only come back from the save
        // file.
        CyveviaPrefs.SetString("tileQueTemOEntryPoint", "0x0");
        CyveviaPrefs.SetString("entrypoint", "");
        CyveviaPrefs.SetInt("loadSaveGame", 1);
        CyveviaPrefs.SetString("arqSaveGame", "3.txt");
        Vai("teste mapa salvo");
        // A new bus is made after the scene change, because the first one went away with the old
        // scene.
        var bus = Onibus(Vector3.zero, Vector3.zero);
        Frames(10);
        Assert.NotNull(GameObject.Find("1x2"));
        Assert.Equal(new Vector3(20, 1, 10), bus.transform.position);
        Assert.Equal(90f, bus.transform.eulerAngles.y, 3);
        Assert.Equal("-3x2", CyveviaPrefs.GetString("tileQueTemOEntryPoint", ""));
        Assert.Equal("880 TP", CyveviaPrefs.GetString("entrypoint", ""));
    }
}
