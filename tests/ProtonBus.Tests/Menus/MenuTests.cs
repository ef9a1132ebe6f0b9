// the main menu and the notices, from the program's start.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts the program itself; MenusTeste adds Tecla for key presses and PediuCena for
/// scenes that may not be registered.
/// </summary>
public class MenuTests : MenusTeste
{
    [Fact]
    public void NovoJogoMostraAvisoAteSerDesligado()
    {
        Inicia();
        Ache<CYVEVIACanvasStart>().IniciarJogo();
        Frames();
        Assert.Equal("avisoCompatibilidade", Cena);
        // Starting a new game is also expected to set mostrarBotoesOpcoesEntrada to 0.
        Assert.Equal(0, CyveviaPrefs.GetInt("mostrarBotoesOpcoesEntrada", 1));

        // Prefs survive Reinicia, so with the notice pref at 0 the next new game must go straight
        // to the bus screen.
        CyveviaPrefs.SetInt("mostrarAvisoDeCompatibilidade", 0);
        Reinicia();
        Ache<CYVEVIACanvasStart>().IniciarJogo();
        Frames();
        Assert.Equal("LOAD1_cenaEscolhaOnibus", Cena);
    }

    [Fact]
    public void AvisosGravamConsentimentoEDesligamOAviso()
    {
        Inicia();
        Ache<CYVEVIACanvasStart>().IniciarJogo();
        Frames();
        var aviso = Ache<avisoCompatibilidade>();
        Assert.Equal("Continue...", aviso.textoBotaoContinuar.text);
        // Continuar(true) is the call that must turn the compatibility notice off before the
        // resources notice opens.
        aviso.Continuar(true);
        Frames();
        Assert.Equal("avisoRecursos", Cena);
        Assert.False(CyveviaPrefs.GetBool("mostrarAvisoDeCompatibilidade", true));
        Assert.StartsWith("An ad may appear", Ache<TraduzUmAdPoderaAparecer>().GetComponent<Text>().text);

        // Even Continuar(false) on the resources notice must record ad consent, along with the
        // current year as four digits.
        Ache<avisoRecursos>().Continuar(false);
        Frames();
        Assert.Equal("LOAD1_cenaEscolhaOnibus", Cena);
        Assert.True(CyveviaPrefs.GetBool("consentAds", false));
        Assert.Equal(DateTime.Now.ToString("yyyy"), CyveviaPrefs.GetString("consentAdsYear", ""));
    }

    [Fact]
    public void ContinuarJogoSoComLinhaSalvaEVaiProMapa()
    {
        Inicia();
        // Continue stays disabled with no saved line, and also with a line while loadSaveGame is
        // 1; it is enabled only once loadSaveGame is 0.
        Assert.False(Ache<CYVEVIACanvasStart>().btContinuarJogoBotao.interactable);

        CyveviaPrefs.SetString("entrypoint", "880 TP");
        CyveviaPrefs.SetInt("loadSaveGame", 1);
        Reinicia();
        Assert.False(Ache<CYVEVIACanvasStart>().btContinuarJogoBotao.interactable);

        CyveviaPrefs.SetInt("loadSaveGame", 0);
        Reinicia();
        var menu = Ache<CYVEVIACanvasStart>();
        Assert.True(menu.btContinuarJogoBotao.interactable);
        menu.IniciarJogoSalvo();
        // A single frame is enough, since PediuCena also accepts the logged failure to load an
        // unregistered carregaMapa; continuing must clear loadSaveGame.
        Frames(1);
        PediuCena("carregaMapa");
        Assert.False(CyveviaPrefs.GetBool("loadSaveGame", true));
    }

    [Fact]
    public void PresetsGraficosGravamSuasConfiguracoes()
    {
        Inicia();
        // The first run leaves the Ultra notice open, so it is cleared here and Caixa then sees
        // only what OpcoesBaixas opens, which must be nothing.
        EasyMessageBox.OpenBoxes.Clear();
        var menu = Ache<CYVEVIACanvasStart>();
        menu.OpcoesBaixas();
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(1, CyveviaPrefs.GetInt("maxBuses", 0));
        Assert.True(CyveviaPrefs.GetBool("usarShadersLeves", false));
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Null(Caixa);

        // Ultra opens a notice whose second label, ButtonLabels[1], belongs to the button
        // PressButton(2) presses, since labels count from 0 and buttons from 1; only that press
        // sets view distance 1200 and water 2.
        menu.OpcoesUltra();
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Assert.Equal(60, CyveviaPrefs.GetInt("maxPeds", 0));
        Assert.Equal(500, CyveviaPrefs.GetInt("terrTreeDist", 0));
        Assert.Equal("Apply Ultra for high-end modern GPUs", EasyMessageBox.OpenBoxes[^1].ButtonLabels[1]);
        EasyMessageBox.PressButton(2);
        Assert.Equal(1200, CyveviaPrefs.GetInt("distanciaVisivel", 0));
        Assert.Equal(2, CyveviaPrefs.GetInt("agua", 0));
    }

    [Fact]
    public void CondicoesDeJogoNoiteEHorarioLocalSeExcluem()
    {
        Inicia();
        var menu = Ache<CYVEVIACanvasStart>();
        Assert.True(menu.jogarTempoLocal.gameObject.activeSelf); // Ultra on first run: tipoAmbiente 1
        Assert.False(menu.jogarANoite.isOn);
        // Turning local time on must turn night off, so the two conditions are never on together.
        menu.jogarANoite.isOn = true;
        menu.jogarTempoLocal.isOn = true;
        Assert.False(menu.jogarANoite.isOn);
        menu.tgSystemInfo.isOn = true;
        Assert.True(CyveviaMobileControls.mostrarSystemInfo);
        // Quitting must be recorded by Host.QuitRequested and must save night as 0 and local time
        // as 1, which the restart reads back.
        menu.clicouSair();
        Assert.True(Host.QuitRequested);
        Assert.Equal(0, CyveviaPrefs.GetInt("jogarANoite", 1));
        Assert.Equal(1, CyveviaPrefs.GetInt("jogarTempoLocal", 0));

        Reinicia();
        Assert.True(Ache<CYVEVIACanvasStart>().jogarTempoLocal.isOn);
        CyveviaMobileControls.mostrarSystemInfo = false;
    }

    [Fact]
    public void IdiomaTrocaERecarregaOMenu()
    {
        Inicia();
        // Portuguese saves pt-BR and reloads the menu; in Portuguese the reset prompt begins with
        // "Tem certeza" and the compatibility notice's continue label is empty.
        Ache<CYVEVIACanvasStart>().TraduzPortugues();
        Frames();
        Assert.Equal("menu", Cena);
        Assert.Equal("pt-BR", CyveviaPrefs.GetString("idioma", ""));
        Assert.False(CYVEVIACanvasStart.ehEng);
        Ache<CYVEVIACanvasStart>().ClicouResetaPreferencias();
        Assert.StartsWith("Tem certeza", Caixa);
        Ache<CYVEVIACanvasStart>().IniciarJogo();
        Frames();
        Assert.Equal("", Ache<avisoCompatibilidade>().textoBotaoContinuar.text);

        // Scene 0 is the menu, reloaded so that English can be picked again.
        SceneManagerCarrega(0);
        Ache<CYVEVIACanvasStart>().TraduzIngles();
        Frames();
        Assert.Equal("en-US", CyveviaPrefs.GetString("idioma", ""));
        Assert.True(CYVEVIACanvasStart.ehEng);
    }

    /// <summary>
    /// Loads a scene by its build index and runs the default five frames.
    /// </summary>
    static void SceneManagerCarrega(int i) { UnityEngine.SceneManagement.SceneManager.LoadScene(i); Frames(); }

    [Fact]
    public void ResetarConfiguracoesSoDepoisDeConfirmar()
    {
        // The second start is not a first run, so no Ultra notice competes with the reset prompt
        // as OpenBoxes[0].
        Inicia();
        Reinicia();
        EasyMessageBox.OpenBoxes.Clear();
        CyveviaPrefs.SetString("bus", "t14");
        var menu = Ache<CYVEVIACanvasStart>();
        menu.ClicouResetaPreferencias();
        Assert.Equal(new[] { "Cancel", "Confirm, reset settings" }, new[] { EasyMessageBox.OpenBoxes[0].ButtonLabels[0], EasyMessageBox.OpenBoxes[0].ButtonLabels[1] });
        // Button 1 is Cancel and must leave the bus at t14; button 2 confirms.
        EasyMessageBox.PressButton(1);
        Assert.Equal("t14", CyveviaPrefs.GetString("bus", ""));

        menu.ClicouResetaPreferencias();
        EasyMessageBox.PressButton(2);
        Frames();
        // After the reset the bus falls back to the default passed, maxCars returns to Ultra's
        // 100, and the start count is 3: 1 and 2 from the two starts, plus one for the menu
        // reloaded by the reset.
        Assert.Equal("pbc", CyveviaPrefs.GetString("bus", "pbc"));
        Assert.Equal(100, CyveviaPrefs.GetInt("maxCars", 0));
        Assert.Equal(3, CyveviaPrefs.GetInt("qtdeRodadasSalva", 0));
        Assert.Equal("menu", Cena);
    }

    [Fact]
    public void InicioMostraNivelEContaRodadas()
    {
        Inicia();
        // The level text is the tier, then the Application version, then the platform PC.
        Assert.StartsWith("L0/Free (v" + Application.version + " - PC ", Ache<CYVEVIACanvasStart>().txtColaborador.text);
        Assert.Equal(1, CyveviaPrefs.GetInt("qtdeRodadasSalva", 0));
        Reinicia();
        // qtdeRodadasSalva counts starts: 1 after the first and 2 after a restart.
        Assert.Equal(2, CyveviaPrefs.GetInt("qtdeRodadasSalva", 0));
    }

    [Fact]
    public void NavegacaoDoMenu()
    {
        Inicia();
        var menu = Ache<CYVEVIACanvasStart>();
        // Escape toggles the group of entry option buttons and saves its visibility in
        // mostrarBotoesOpcoesEntrada.
        Tecla(KeyCode.Escape);
        Assert.True(menu.grupoBotoesUIEntrada.activeSelf);
        Assert.Equal(1, CyveviaPrefs.GetInt("mostrarBotoesOpcoesEntrada", 0));
        Tecla(KeyCode.Escape);
        Assert.False(menu.grupoBotoesUIEntrada.activeSelf);

        menu.clicouBaixarMods();
        Assert.Equal("Would you like to download automatically or via browser?", Caixa);
        // Button 2 opens the mods site, which Host.OpenedUrls records; button 1 on the same prompt
        // leads to cenaModManager.
        EasyMessageBox.PressButton(2);
        Assert.Equal(ProtonConstantes.urlSiteModsU, Host.OpenedUrls[^1]);
        menu.clicouBaixarMods();
        EasyMessageBox.PressButton(1);
        Frames();
        Assert.Equal("cenaModManager", Cena);

        SceneManagerCarrega(0);
        Ache<CYVEVIACanvasStart>().botaoPatrocinar();
        Frames();
        Assert.Equal("cenaComprasAntes1", Cena);
    }
}
