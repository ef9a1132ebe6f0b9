// bus, skin, map and line, through the selector scenes with mods and skins under the test's HOME.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Every test first writes its mod and skin files, then walks from the main menu to the bus screen
/// with MenusTeste.AteOnibus, which turns the compatibility notice off beforehand.
/// </summary>
public class EscolhaTests : MenusTeste
{
    [Fact]
    public void EscolheOnibusEmbutidoOuMod()
    {
        Arquivo(Mods + "/buses/mybus.ini", "[config]\nbaseDir=mybus\n[mod]\npreview=p.png\n");
        Png(Mods + "/buses/mybus/p.png", 64, 32);
        AteOnibus();
        var tela = Ache<cenaEscolhaOnibus>();
        // The list holds 17 options, and the test expects the one mod last, at index 16, as "MOD "
        // plus its .ini file name, so the 16 built-in buses fill indexes 0 to 15.
        Assert.Equal(17, tela.listaEscolhaBus.options.Count);
        Assert.Equal("MOD mybus.ini", tela.listaEscolhaBus.options[16].text);
        // Return on the default pick must save the built-in "pbc", clear usarModBus and open the
        // built-in skin screen.
        Tecla(KeyCode.Return);
        Assert.Equal("pbc", CyveviaPrefs.GetString("bus", ""));
        Assert.Equal(0, CyveviaPrefs.GetInt("usarModBus", 1));
        Assert.Equal("LOAD2_cenaEscolhaSkin", Cena);

        // Escape loads the bus screen again as a new scene, so its component is looked up again;
        // LeftArrow from the default pick must land on the mod, which the 64 px preview width
        // proves.
        Tecla(KeyCode.Escape);
        tela = Ache<cenaEscolhaOnibus>();
        Tecla(KeyCode.LeftArrow);
        Assert.Equal(64, tela.imgDoBus.texture.width);
        Tecla(KeyCode.Return);
        Assert.Equal("mybus.ini", CyveviaPrefs.GetString("onibusDaPasta", ""));
        Assert.Equal(1, CyveviaPrefs.GetInt("usarModBus", 0));
        Assert.Equal("LOAD2_cenaEscolhaSkinMod", Cena);
    }

    [Fact]
    public void EscolheSkinEmbutida()
    {
        // The texture is registered under the t14 skins path, so Assert.Same can check that the
        // screen shows this exact object when Porto is chosen.
        var porto = new Texture2D(8, 8);
        Host.RegisterResource("onibus/t14/skins/Porto", porto);
        AteOnibus();
        // RightArrow moves off the default bus; its skin list is expected to hold 10 entries with
        // Porto at index 2.
        Tecla(KeyCode.RightArrow);
        Tecla(KeyCode.Return);
        var tela = Ache<cenaEscolhaSkin>();
        Assert.Equal(10, tela.listaEscolhaSkin.options.Count);
        tela.listaEscolhaSkin.value = 2;
        Assert.Same(porto, tela.imgSkin.texture);
        Assert.InRange(Ache<spawnBusuSkin>().transform.eulerAngles.y, 0.01f, 10f); // the preview bus turns 15 deg/s
        Tecla(KeyCode.Return);
        Assert.Equal("Porto", CyveviaPrefs.GetString("skin", ""));
        Assert.Equal(1, CyveviaPrefs.GetInt("usarSkinEmbutida", 0));
        Assert.Equal("LOAD3_cenaEscolhaMapa", Cena);
    }

    [Fact]
    public void SkinDaPastaEImportaImagem()
    {
        // Skins from the folder live under persistentDataPath/skins/<bus>, here pbc, the bus that
        // Return on the default pick saves.
        string pasta = Pdp + "/skins/pbc/";
        Png(pasta + "azul.png", 16, 16);
        // caminhoEscolhido is the path the gallery picker returns, so clicouPegarDaGaleria reads
        // this 40 x 20 PNG without opening a dialog.
        OpenFileNameWindowsFuncao.caminhoEscolhido = Png(home + "/Imagens/foto.png", 40, 20);
        AteOnibus();
        Tecla(KeyCode.Return);
        Ache<cenaEscolhaSkin>().clicouCenaSkinDaPasta();
        Frames();
        var tela = Ache<cenaEscolhaSkinPasta>();
        Assert.Equal(new[] { "azul.png" }, tela.listaEscolhaSkin.options.Select(o => o.text));
        Assert.Equal(16, tela.imgSkin.texture.width);

        tela.clicouPegarDaGaleria();
        string nova = tela.textoNomeSkin.text;
        // The imported copy must be named as 8 digits, a dash, 6 digits and .png, be written to
        // the folder, join the list (1 + 1 = 2 options) and be shown at its own 40 px width.
        Assert.Matches(@"^\d{8}-\d{6}\.png$", nova);
        Assert.True(File.Exists(pasta + nova));
        Assert.Equal(2, tela.listaEscolhaSkin.options.Count);
        Assert.Equal(40, tela.imgSkin.texture.width);
        Tecla(KeyCode.Return);
        Assert.Equal(nova, CyveviaPrefs.GetString("skinDaPasta", ""));
        Assert.Equal(0, CyveviaPrefs.GetInt("usarSkinEmbutida", 1));
        Assert.Equal("LOAD3_cenaEscolhaMapa", Cena);
    }

    [Fact]
    public void SkinDoOnibusMod()
    {
        // The [folders] skins key sends the mod's skins to pinturas; each .txt there names its
        // image, and the screen is expected to list the .txt, not the PNG.
        Arquivo(Mods + "/buses/mybus.ini", "[config]\nbaseDir=mybus\n[folders]\nskins=pinturas\n");
        Arquivo(Mods + "/buses/mybus/pinturas/azul.txt", "[skin]\nskin001=azul.png\n");
        Png(Mods + "/buses/mybus/pinturas/azul.png", 24, 12);
        AteOnibus();
        // LeftArrow selects the mod bus, as in EscolheOnibusEmbutidoOuMod.
        Tecla(KeyCode.LeftArrow);
        Tecla(KeyCode.Return);
        Assert.Equal("LOAD2_cenaEscolhaSkinMod", Cena);
        var tela = Ache<cenaEscolhaSkinPastaMod>();
        Assert.Equal("azul.txt", tela.textoNomeSkin.text);
        Assert.Equal(24, tela.imgSkin.texture.width);
        Tecla(KeyCode.Return);
        Assert.Equal("azul.txt", CyveviaPrefs.GetString("skinDoMod", ""));
        Assert.Equal("LOAD3_cenaEscolhaMapa", Cena);
    }

    [Fact]
    public void EscolheMapaEmbutidoOuMod()
    {
        Arquivo(Mods + "/maps/mymap.map.txt", "[map]\nbaseDir=mymap\npreview=prev.png\nmodelsDir=m1\n");
        Png(Mods + "/maps/mymap/prev.png", 30, 10);
        AteOnibus();
        Tecla(KeyCode.Return);
        Tecla(KeyCode.Return);
        var tela = Ache<cenaEscolhaMapa>();
        // The mod map comes first and the built-in maps follow in this fixed order; Return on the
        // default pick takes the mod, whose 30 px preview is shown.
        Assert.Equal(new[] { "MOD mymap.map.txt", "Uipe", "Fiktivdorf", "Aricanduva", "Polo Industrial", "Longeee", "Tests for mods", "empty_test_bus_fps" },
            tela.listaEscolhaMapa.options.Select(o => o.text));
        Assert.Equal(30, tela.imgDemoMapa.texture.width);
        Tecla(KeyCode.Return);
        Assert.Equal("ModMap", CyveviaPrefs.GetString("mapa", ""));
        Assert.Equal("mymap.map.txt", CyveviaPrefs.GetString("mapamod", ""));
        Assert.True(CyveviaPrefs.GetBool("ehModMapa", false));
        Assert.Equal("LOAD4_cenaEscolhaLinha", Cena);

        // Back on the map screen, three RightArrow steps move from index 0, the mod, to index 3,
        // Aricanduva; choosing it must clear ehModMapa.
        Tecla(KeyCode.Escape);
        Tecla(KeyCode.RightArrow);
        Tecla(KeyCode.RightArrow);
        Tecla(KeyCode.RightArrow);
        Tecla(KeyCode.Return);
        Assert.Equal("Aricanduva", CyveviaPrefs.GetString("mapa", ""));
        Assert.False(CyveviaPrefs.GetBool("ehModMapa", true));
        Assert.Equal("LOAD4_cenaEscolhaLinha", Cena);
    }

    [Fact]
    public void EscolheLinhaEVaiProAnuncio()
    {
        // The line screen's list depends on the saved map, so mapa is set before the start; LOAD4
        // is then loaded directly, skipping the skin and map screens.
        CyveviaPrefs.SetString("mapa", "Aricanduva");
        AteOnibus();
        SceneManager.LoadScene("LOAD4_cenaEscolhaLinha");
        Frames();
        var tela = Ache<cenaEscolhaLinha>();
        // Aricanduva is expected to offer 38 lines, with 101C-10 TP shown first.
        Assert.Equal(38, tela.listaEscolhaLinha.options.Count);
        Assert.Equal("101C-10 TP", tela.textoLinhaEscolhida.text);
        tela.listaEscolhaLinha.value = tela.listaEscolhaLinha.options.FindIndex(o => o.text == "880 TP");
        // Return with two frames per press must save the line and -3x2, the tile holding its entry
        // point, then load one of the anuncioVideoProprio scenes ending in one digit.
        Tecla(KeyCode.Return, 2);
        Assert.Equal("880 TP", CyveviaPrefs.GetString("entrypoint", ""));
        Assert.Equal("-3x2", CyveviaPrefs.GetString("tileQueTemOEntryPoint", ""));
        Assert.Matches("^anuncioVideoProprio[0-9]$", Cena);
    }

    [Fact] // mod map: the lines come from the map's entrypoints list
    public void LinhasDoMapaModVemDoArquivo()
    {
        // For a mod map the lines are read from tiles/<modelsDir>/entrypoints_list.txt under its
        // baseDir, one option per text line.
        Arquivo(Mods + "/maps/mymap.map.txt", "[map]\nbaseDir=mymap\nmodelsDir=m1\n");
        Arquivo(Mods + "/maps/mymap/tiles/m1/entrypoints_list.txt", "L1 Centro\nL2 Bairro\n");
        CyveviaPrefs.SetString("mapamod", "mymap.map.txt");
        CyveviaPrefs.SetInt("ehModMapa", 1);
        AteOnibus();
        SceneManager.LoadScene("LOAD4_cenaEscolhaLinha");
        Frames();
        Assert.Equal(new[] { "L1 Centro", "L2 Bairro" }, Ache<cenaEscolhaLinha>().listaEscolhaLinha.options.Select(o => o.text));
    }
}
