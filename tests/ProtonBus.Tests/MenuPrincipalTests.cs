/*
 * Checks the main menu from the program's start under a fresh HOME: the first run's marker file,
 * Ultra preset and its notice, a low preset and the night option saved and read back after a
 * restart, and the password button's scene. Reinicia keeps the settings files, so the second start
 * must find the saved values and must not open the first-run notice again.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuPrincipalTests : JogoTeste
{
    [Fact]
    public void PrimeiraVezAplicaUltraEPresetESalvoELidoNaVolta()
    {
        Inicia();
        var menu = Ache<CYVEVIACanvasStart>();
        Assert.Equal("menu", Cena);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "firstrun.check")));
        Assert.Equal(100, CyveviaPrefs.GetInt("maxCars", 0));
        Assert.StartsWith("If you have a top modern high-end GPU", Caixa);
        // PressButton counts from 1, so this is the notice's second button; the view distance of
        // 1200 is set only once it is pressed.
        EasyMessageBox.PressButton(2);
        Assert.Equal(1200, CyveviaPrefs.GetInt("distanciaVisivel", 0));

        menu.OpcoesBaixas();
        menu.jogarANoite.isOn = true;
        menu.ToggleTempoAlterouNoite();
        menu.SalvaConfig();
        Assert.Equal(10, CyveviaPrefs.GetInt("maxCars", 0));
        Assert.Equal(30, Application.targetFrameRate);

        Reinicia();
        menu = Ache<CYVEVIACanvasStart>();
        Assert.Null(Caixa);
        Assert.True(menu.jogarANoite.isOn);
        Assert.Equal(10, CyveviaPrefs.GetInt("maxCars", 0));
        Assert.StartsWith("L0/Free (v", menu.txtColaborador.text);
    }

    [Fact]
    public void BotaoDaSenhaCarregaSuaCena()
    {
        Inicia();
        Ache<CYVEVIACanvasStart>().clicouTelaSenha();
        Frames();
        Assert.Equal("cenaSenha", Cena);
    }
}
