/*
 * Tests the mod manager scene reached from the main menu. A bus list written into tempdownloads,
 * as if it had been downloaded, is read when the scene loads and then deleted; it fills the
 * dropdown and the preview. Each entry's fdl flag and the user's supporter flag decide whether a
 * direct download starts, asks first, or sends the user to the purchase slides. Downloads come
 * from a ServidorLocal serving a zip.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ModManagerTests : OpcoesTeste
{
    /// <summary>
    /// Recomputed from persistentDataPath on each access.
    /// </summary>
    string temp => Path.Combine(Application.persistentDataPath, "tempdownloads");

    void Lista(string fileurl, int fdl)
    {
        // A one-entry list; only fileurl and fdl vary, and the preview t.png is written beside it.
        Arquivo(Path.Combine(temp, "1buseslist.txt"),
            "[getbus1]\nname=TestBus\nfileurl=" + fileurl + "\npreview=t.png\npublicurl=http://www.modsite.example/testbus\nfdl=" + fdl + "\n");
        Png(Path.Combine(temp, "t.png"));
    }

    // from the main menu's "Automatically (premium)" into the mod manager (leaving the menu empties tempdownloads);
    // the list download fails (no network); then the list is there and the scene reloads, as after a download
    cenaModManager AbreGerenciador(string fileurl, int fdl)
    {
        // The box's first label is ButtonLabels[0], which is pressed as button 1.
        Ache<CYVEVIACanvasStart>().clicouBaixarMods();
        Assert.Equal("Automatically (premium)", EasyMessageBox.OpenBoxes[^1].ButtonLabels[0]);
        EasyMessageBox.PressButton(1);
        Frames();
        Assert.Equal("cenaModManager", Cena);
        SemRede();
        // With a null fileurl the scene stays as the failed list download left it, with no list
        // written.
        if (fileurl == null) return Ache<cenaModManager>();
        Lista(fileurl, fdl);
        // Reloading the scene makes it read the list that was just written.
        Vai("cenaModManager");
        return Ache<cenaModManager>();
    }

    /// <summary>
    /// A real-time sleep, not frames, gives the failed request time to end; one frame then handles
    /// the result.
    /// </summary>
    static void SemRede() { System.Threading.Thread.Sleep(300); Frames(); }

    [Fact]
    public void ListaBaixadaMostraOsOnibusEUsuarioGratisEhConvidadoAColaborar()
    {
        IniciaSemPrimeiraVez();
        var mm = AbreGerenciador("http://127.0.0.1:9/testbus.zip", 0);
        Assert.Equal(new[] { "TestBus" }, mm.listaEscolhaBus.options.ConvertAll(o => o.text));
        Assert.NotNull(mm.imgDoBus.texture);
        Assert.False(mm.aguarde.activeSelf);
        // The list file is deleted once it has been read.
        Assert.False(File.Exists(Path.Combine(temp, "1buseslist.txt")));

        mm.clicouBaixarBusPeloSite();
        Assert.Equal("http://www.modsite.example/testbus", Host.OpenedUrls[^1]);
        mm.clicouBaixarBusDireto();
        Assert.StartsWith("Automatic download is available for our donors or premium users only", Caixa);
        // ButtonLabels[1] is pressed as button 2 and leads to the purchase slides.
        Assert.Equal("I wanna become premium", EasyMessageBox.OpenBoxes[^1].ButtonLabels[1]);
        EasyMessageBox.PressButton(2);
        Frames();
        Assert.Equal("cenaComprasAntes1", Cena);
        Assert.False(Directory.Exists(ProtonPaths.pastaModsBuses + "TestBus"));
    }

    // fdl=1: free for everybody after a notice; fdl=0: straight download for a supporter; the manual re-extract
    [Fact]
    public void DownloadAutomaticoGratisParaFdl1EPagoSoParaColaborador()
    {
        // Serves testbus.zip holding TestBus/TestBus.ini; the using declaration disposes the
        // server when the test ends.
        using var srv = new ServidorLocal("testbus.zip", "TestBus/TestBus.ini");
        IniciaSemPrimeiraVez();
        var mm = AbreGerenciador(srv.url, 1);
        mm.clicouBaixarBusDireto();
        Assert.StartsWith("This automatic download will be free for this bus only", Caixa);
        EasyMessageBox.PressButton(1);
        string ini = ProtonPaths.pastaModsBuses + "TestBus/TestBus.ini";
        // Espera keeps running frames for up to 40 seconds until the extracted ini appears.
        Assert.True(Espera(() => File.Exists(ini)));

        // The bus folder is deleted, and extracting again rebuilds it, which shows the downloaded
        // zip is still there for clicouExtrairModBus.
        Directory.Delete(ProtonPaths.pastaModsBuses + "TestBus", true);
        mm.clicouExtrairModBus();
        Frames();
        Assert.StartsWith("Mod extraido!", Caixa);
        Assert.True(File.Exists(ini));
        Directory.Delete(ProtonPaths.pastaModsBuses + "TestBus", true);

        Lista(srv.url, 0);
        // UsuNin = 1 marks the user as a supporter, so an fdl=0 entry downloads without any box.
        PlayerPrefs.SetInt("UsuNin", 1);
        Vai("cenaModManager");
        // Boxes are cleared so that a null Caixa proves no box opened.
        EasyMessageBox.OpenBoxes.Clear();
        Ache<cenaModManager>().clicouBaixarBusDireto();
        Assert.Null(Caixa);
        Assert.True(Espera(() => File.Exists(ini)));
    }

    [Fact] // picking another mod of the list shows its preview
    public void EscolherOutroModMostraSuaPrevia()
    {
        IniciaSemPrimeiraVez();
        AbreGerenciador(null, 0);
        Arquivo(Path.Combine(temp, "1buseslist.txt"), "[getbus1]\nname=A\npreview=a.png\n[getbus2]\nname=B\npreview=b.png\n");
        Png(Path.Combine(temp, "a.png"), 1, 1);
        Png(Path.Combine(temp, "b.png"), 3, 3);
        Vai("cenaModManager");
        // Index 1 selects entry B; its 3-pixel-wide b.png tells it apart from the 1-pixel a.png.
        Program.Executa("set cenaModManager.listaEscolhaBus 1");
        Assert.Equal(3, Ache<cenaModManager>().imgDoBus.texture.width);
    }

    // no list and no network: the spinner goes and a box tells that the download failed
    [Fact]
    public void SemRedeOGerenciadorAvisaQueODownloadFalhou()
    {
        IniciaSemPrimeiraVez();
        var mm = AbreGerenciador(null, 0);
        Assert.Equal("cenaModManager", Cena);
        Assert.False(Ache<cenaModManager>().aguarde.activeSelf);
        Assert.StartsWith("Downloading info failed!", Caixa);
        Assert.Empty(mm.listaEscolhaBus.options);

        // Even with an empty list, a free user gets the donors-only box.
        mm.ClicouBaixarPeloNome();
        Assert.StartsWith("Automatic download is available for our donors", Caixa);
    }
}
