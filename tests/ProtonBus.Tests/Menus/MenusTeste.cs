// Test helper of the menu jobs: files written under the test's HOME, the chain walked from the main menu.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public abstract class MenusTeste : JogoTeste
{
    protected static string Pdp => Application.persistentDataPath;
    /// <summary>
    /// Reading this property calls AssociaPastaMods again every time, and returns its folder.
    /// </summary>
    protected static string Mods => ProtonPaths.AssociaPastaMods();

    // main menu -> bus screen (notices off), as a returning player does it
    protected void AteOnibus()
    {
        // The notice is off before the start, so IniciarJogo leads straight to the bus screen.
        CyveviaPrefs.SetInt("mostrarAvisoDeCompatibilidade", 0);
        Inicia();
        // The first-run prompt is cleared, so Caixa only sees boxes opened later.
        EasyMessageBox.OpenBoxes.Clear();
        Ache<CYVEVIACanvasStart>().IniciarJogo();
        Frames();
        Assert.Equal("LOAD1_cenaEscolhaOnibus", Cena);
    }

    /// <summary>
    /// After the key, three frames by default, so a scene change it causes has run.
    /// </summary>
    protected static void Tecla(KeyCode k, int frames = 3) { Host.PressKey(k); Frames(frames); }

    // the scene asked for was loaded, or (not registered yet) its load was asked for
    protected static void PediuCena(string nome) =>
        Assert.True(Cena == nome || Host.Log.Any(l => l.StartsWith("Scene '" + nome + "' couldn't be loaded")), "no load of " + nome + " (scene " + Cena + ")");
}
