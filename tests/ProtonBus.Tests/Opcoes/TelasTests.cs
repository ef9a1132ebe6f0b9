/*
 * Drives the option, language, about and mods screens by calling their handlers directly,
 * advancing frames so scene changes finish, then checks the scene name, the prefs the game reads
 * back and the texts or images shown. Each test starts the program with IniciaSemPrimeiraVez, so
 * the menu is the first scene, and moves between screens either through buttons or with Vai.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TelasTests : OpcoesTeste
{
    [Fact]
    public void OpcoesExtrasGravaPassageirosNaChaveQueOJogoLe()
    {
        IniciaSemPrimeiraVez();
        Ache<CYVEVIACanvasStart>().botaoExtras();
        Frames();
        Assert.Equal("op extras", Cena);
        Assert.Equal("Sound", Ache<CyveviaCanvasMenuOpcoes>().opcoesSons.text);
        var ex = Ache<cenaOpcoesExtras>();
        ex.ativarColisao.isOn = true;
        // Right after the screen opens the warning call shows no box; only after 50 more frames
        // does the same call show the collision message, and pressing button 2 turns the toggle
        // back off.
        ex.AvisoColisao();
        Assert.Null(Caixa);
        Frames(50);
        ex.AvisoColisao();
        Assert.StartsWith("Collision is a very complex feature", Caixa);
        EasyMessageBox.PressButton(2);
        Assert.False(ex.ativarColisao.isOn);

        // Leaving through clicouVoltar stores the dropdowns: 2 as configAICarros and 3 as
        // tiposBonecos, while graficosMaisSimples is read back as 1.
        ex.dropCarros.value = 2;
        ex.dropPassageiros.value = 3;
        ex.clicouVoltar();
        Frames();
        Assert.Equal("menu", Cena);
        Assert.Equal(2, CyveviaPrefs.GetInt("configAICarros", 0));
        Assert.Equal(1, CyveviaPrefs.GetInt("graficosMaisSimples", 0));
        Assert.Equal(3, CyveviaPrefs.GetInt("tiposBonecos", 0));

        // Reopening the screen must load the stored 3 back into the passengers dropdown, proving
        // it reads the same key it wrote.
        Ache<CYVEVIACanvasStart>().botaoExtras();
        Frames();
        Assert.Equal(3, Ache<cenaOpcoesExtras>().dropPassageiros.value);
        Ache<CyveviaCanvasMenuOpcoes>().clicouOpSons();
        Frames();
        Assert.Equal("op som", Cena);
    }

    [Fact]
    public void TextosEmInglesOuOsDaCenaEmPortugues()
    {
        IniciaSemPrimeiraVez();
        Vai("op som");
        Assert.Equal("Back", Ache<TraduzCenaOpSom>().btVoltar.text);
        Assert.Equal("Environment sounds", Ache<TraduzCenaOpSom>().somAmbiente.text);
        Vai("cenaModManager");
        Assert.Equal("Cancel", Ache<traduzModManager>().botaoCancelar.text);

        Vai("menu");
        // After TraduzPortugues stores "pt-BR", the English translators leave their fields empty,
        // so the scenes keep their own Portuguese texts, as the password scene's label shows.
        Ache<CYVEVIACanvasStart>().TraduzPortugues();
        Frames();
        Assert.Equal("pt-BR", CyveviaPrefs.GetString("idioma", ""));
        Vai("op som");
        Assert.Equal("", Ache<TraduzCenaOpSom>().btVoltar.text);
        Vai("cenaModManager");
        Assert.Equal("", Ache<traduzModManager>().botaoCancelar.text);
        Vai("cenaSenha");
        Assert.StartsWith("Se você ainda não tem a senha", Ache<TraduzCenaSenha>().labelSuperior.text);
    }

    [Fact]
    public void SobreMostraCreditosEAbreOsSites()
    {
        IniciaSemPrimeiraVez();
        Ache<CYVEVIACanvasStart>().clicouSobre();
        Frames();
        Assert.StartsWith("Proton Bus Simulator Urban\n\nBy CYVEVIA", Ache<traduzCenaSobre>().textoSobre.text);
        Ache<cenaAgradecimentos>().clicouYouTube();
        // OpenedUrls[^1] is the latest URL opened, so only the YouTube button's link is checked.
        Assert.Equal("https://www.youtube.com/exemplourbano", Host.OpenedUrls[^1]);
        Ache<cenaAgradecimentos>().clicouVoltar();
        Frames();
        Assert.Equal("menu", Cena);
    }

    [Fact]
    public void PastaDeModsPersonalizadaCriaAsSubpastas()
    {
        IniciaSemPrimeiraVez();
        Ache<CYVEVIACanvasStart>().botaoMods();
        Frames();
        var mods = Ache<cenaMods>();
        Assert.False(mods.tgPersonalizarPastaMods.isOn);
        Assert.EndsWith("Proton Bus Mods", mods.pastaModsCustom.text);
        string pasta = Path.Combine(home, "m");
        mods.tgPersonalizarPastaMods.isOn = true;
        mods.pastaModsCustom.text = pasta;
        // Escape leaves the mods screen and saves the custom folder: with pasta "home/m" the bus
        // folder becomes "home/m/buses/" and the screenshots360 subfolder is created.
        Host.PressKey(KeyCode.Escape);
        Frames();
        Assert.Equal("menu", Cena);
        Assert.True(CyveviaPrefs.GetBool("useCustomModsDir", false));
        Assert.Equal(pasta + "/buses/", ProtonPaths.pastaModsBuses);
        Assert.True(Directory.Exists(Path.Combine(pasta, "screenshots360")));
    }

    [Fact]
    public void EditorDeLetreirosMostraEGravaAsImagens()
    {
        // Only image 1 exists for entry "3", so once the list reaches it the first slot shows a
        // texture and the second stays empty.
        string dest = Path.Combine(Application.persistentDataPath, "dest");
        Png(Path.Combine(dest, "3", "1.png"));
        string escolhida = Png(Path.Combine(home, "a.png"));
        IniciaSemPrimeiraVez();
        Ache<CYVEVIACanvasStart>().botaoMods();
        Frames();
        Ache<cenaMods>().botaoModsLetreiro();
        Frames();
        var let = Ache<cenaModLetreiro>();
        Assert.Null(let.img1.texture);
        let.AvancaLista(2);
        Assert.Equal("3", let.textoDropDown.text);
        Assert.NotNull(let.img1.texture);
        Assert.Null(let.img2.texture);

        // The static chosen path is what the picker returns; resetting it in finally keeps it out
        // of later tests even if the click throws.
        OpenFileNameWindowsFuncao.caminhoEscolhido = escolhida;
        try { let.clicouBuscarImagem2(); } finally { OpenFileNameWindowsFuncao.caminhoEscolhido = null; }
        Assert.NotNull(let.img2.texture);
        // Saving writes only the slots that hold a texture: 2.png comes from the picked image,
        // while slot 3 stays empty and no 3.png is made.
        let.SalvaImagensNaPasta();
        Assert.True(File.Exists(Path.Combine(dest, "3", "2.png")));
        Assert.False(File.Exists(Path.Combine(dest, "3", "3.png")));
        Host.PressKey(KeyCode.Escape);
        Frames();
        Assert.Equal("cenaMods", Cena);
    }
}
