// The rules the menu jobs rest on: supporter tiers and expiry, the restricted bus, prefs shared by bool and int,
// the way back from the map, the initial skin pick, the language of a first start.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Tier keys and prefs are written before Inicia, because the tier text and the bus rules are
/// checked right after the start.
/// </summary>
public class RegrasTests : MenusTeste
{
    /// <summary>
    /// Row fields: the saved user (encrypted pref u), a key set to 1 (plain PlayerPrefs, or
    /// encrypted with the # stripped when it starts with #), the expected tier, and whether
    /// restricted buses are allowed; " Ana.L3 " with spaces and capitals still gives L3/Premium,
    /// while "ana.l1" gives L1 with no restricted buses.
    /// </summary>
    [Theory]
    [InlineData(null, null, "L0/Free", false)]
    [InlineData(" Ana.L3 ", null, "L3/Premium", true)]
    [InlineData("ana.l2", null, "PC/Premium", true)]
    [InlineData("ana.pc", null, "PC/Premium", true)]
    [InlineData("ana.l1", null, "L1", false)]
    [InlineData("ana", null, "L3/Premium", true)]
    [InlineData(null, "UsuTuan", "A20/Temporal", true)]
    [InlineData(null, "UsuNin", "A19/Temporal", true)]
    [InlineData(null, "UsuarioE", "PC/Premium", true)]
    [InlineData(null, "Usuario", "L1", false)]
    [InlineData(null, "Usuario2", "L0/Free", false)]
    [InlineData(null, "#Device01", "L3/Premium", true)]
    public void NivelDoColaboradorNoInicio(string usuario, string chave, string nivel, bool onibusBloqueados)
    {
        if (usuario != null) PrefCrypt.SetString("u", usuario);
        if (chave?.StartsWith("#") == true) PrefCrypt.SetInt(chave.Substring(1), 1);
        else if (chave != null) PlayerPrefs.SetInt(chave, 1);
        Inicia();
        Assert.StartsWith(nivel + " (v", Ache<CYVEVIACanvasStart>().txtColaborador.text);
        Assert.Equal(onibusBloqueados, ProtonConstantes.podeUsarOnibusBloqueados());
        // No row may open the expired-plan notice, and the user pref must stay set exactly when
        // the row set it.
        Assert.NotEqual("Your plan has expired. You may continue using the free version or choose another plan.", Caixa);
        Assert.Equal(usuario == null, PrefCrypt.GetString("u") == null);
    }

    /// <summary>
    /// Row fields: an optional tier key, the notice button pressed (0 means no notice is expected),
    /// the scene expected and the bus saved; list index 8 is the restricted via3p.
    /// </summary>
    [Theory]
    [InlineData(null, 3, "LOAD1_cenaEscolhaOnibus", "pbc")]
    [InlineData(null, 1, "cenaComprasAntes1", "pbc")]
    [InlineData(null, 2, "LOAD2_cenaEscolhaSkin", "via3p")]
    [InlineData("UsuTuan", 0, "LOAD2_cenaEscolhaSkin", "via3p")]
    public void OnibusRestritoSoParaColaboradorOuComAnuncios(string chave, int botao, string cena, string bus)
    {
        if (chave != null) PlayerPrefs.SetInt(chave, 1);
        AteOnibus();
        Ache<cenaEscolhaOnibus>().listaEscolhaBus.value = 8;
        Tecla(KeyCode.Return);
        Assert.Equal(botao != 0, Caixa == "The selected bus is a bonus for our premium users!");
        // Without a tier key the bonus notice keeps the player on the bus screen: button 3 stays
        // there with pbc kept, button 1 opens the purchase scene, and button 2 accepts more ads
        // and saves via3p.
        if (botao != 0)
        {
            Assert.Equal("LOAD1_cenaEscolhaOnibus", Cena);
            EasyMessageBox.PressButton(botao);
            Frames();
        }
        Assert.Equal(cena, Cena);
        Assert.Equal(bus, CyveviaPrefs.GetString("bus", "pbc"));
        // Only button 2 may set modoFreeComMaisAnuncios.
        Assert.Equal(botao == 2, CyveviaPrefs.GetInt("modoFreeComMaisAnuncios", 0) == 1);
    }

    [Fact]
    public void ModoComMaisAnunciosDoMenuLiberaOnibusRestrito()
    {
        CyveviaPrefs.SetInt("mostrarAvisoDeCompatibilidade", 0);
        Inicia();
        var menu = Ache<CYVEVIACanvasStart>();
        // The menu's more-ads toggle must free the restricted bus the same way and stay on after a
        // restart.
        menu.tgMaisAds.isOn = true;
        menu.IniciarJogo();
        Frames();
        Ache<cenaEscolhaOnibus>().listaEscolhaBus.value = 8;
        Tecla(KeyCode.Return);
        Assert.Equal("LOAD2_cenaEscolhaSkin", Cena);
        Reinicia();
        Assert.True(Ache<CYVEVIACanvasStart>().tgMaisAds.isOn);
    }

    [Fact]
    public void OnibusRestritoRecusadoNoMapaVoltaAoMenuComAviso()
    {
        CyveviaPrefs.SetString("bus", "via3p");
        Inicia();
        EasyMessageBox.OpenBoxes.Clear();
        // Adding the bus controller to a new object runs its check on the next frames: with via3p
        // saved and no tier, it must return to the menu with the supporters notice.
        new GameObject("bus").AddComponent<Cyvevia.CYVEVIAControlesBus>();
        Frames();
        Assert.Equal("menu", Cena);
        Assert.Equal("Sorry, the selected bus is a bonus for our supporters.", Caixa);
    }

    [Theory]
    [InlineData("UsuarioE", "carregaMapa")]
    public void LinhaEscolhidaVaiProMapaSoParaColaborador(string chave, string cena)
    {
        if (chave != null) PlayerPrefs.SetInt(chave, 1);
        AteOnibus();
        SceneManager.LoadScene("LOAD4_cenaEscolhaLinha");
        Frames();
        Tecla(KeyCode.Return, 2); // the scene asked for, before it runs
        PediuCena(cena);
    }

    [Theory]
    [InlineData(1, "LOAD2_cenaEscolhaSkin")]
    [InlineData(0, "LOAD2_cenaEscolhaSkinPasta")]
    public void VoltarDoMapaVaiATelaDeSkinUsada(int embutida, string cena)
    {
        // usarSkinEmbutida decides which skin screen Return on the bus screen opens, and Escape
        // from the map screen must come back to that same screen.
        CyveviaPrefs.SetInt("usarSkinEmbutida", embutida);
        AteOnibus();
        Tecla(KeyCode.Return);
        Assert.Equal(cena, Cena);
        Tecla(KeyCode.Return);
        Assert.Equal("LOAD3_cenaEscolhaMapa", Cena);
        Tecla(KeyCode.Escape);
        Assert.Equal(cena, Cena);
    }

    [Fact]
    public void SkinInicialPodeSerQualquerUmaDaLista()
    {
        Png(Pdp + "/skins/pbc/a.png", 4, 4);
        Png(Pdp + "/skins/pbc/b.png", 4, 4);
        Inicia();
        var vistas = new HashSet<string>();
        // The screen is loaded up to 30 times, stopping once both skins have been seen; if each
        // load picked evenly between the two, all 30 giving the same name would have a chance of
        // only 2 × (1/2)^30 = (1/2)^29.
        for (int i = 0; i < 30 && vistas.Count < 2; i++)
        {
            SceneManager.LoadScene("LOAD2_cenaEscolhaSkinPasta");
            Frames(1);
            vistas.Add(Ache<cenaEscolhaSkinPasta>().textoNomeSkin.text);
        }
        Assert.Equal(new HashSet<string> { "a.png", "b.png" }, vistas);
    }

    [Fact]
    public void SkinDeModSemOArquivoDoOnibusVoltaAoMenu()
    {
        // onibusDaPasta names a mod bus .ini that does not exist, so the mod skin screen must send
        // the player back to the menu.
        CyveviaPrefs.SetString("onibusDaPasta", "sumiu.ini");
        AteOnibus();
        SceneManager.LoadScene("LOAD2_cenaEscolhaSkinMod");
        Frames();
        Assert.Equal("menu", Cena);
    }

    [Theory]
    [InlineData("pt_BR.UTF-8", "pt-BR")]
    [InlineData("de_DE.UTF-8", "en-US")]
    public void IdiomaDoPrimeiroInicioSegueOSistema(string lang, string idioma)
    {
        string antes = Environment.GetEnvironmentVariable("LANG");
        // LANG is set only for this first start and restored in finally even if Inicia throws;
        // pt_BR must give pt-BR, while another language falls back to en-US, and ehEng must
        // follow.
        Environment.SetEnvironmentVariable("LANG", lang);
        try { Inicia(); }
        finally { Environment.SetEnvironmentVariable("LANG", antes); }
        Assert.Equal(idioma, CyveviaPrefs.GetString("idioma", ""));
        Assert.Equal(idioma == "en-US", CYVEVIACanvasStart.ehEng);
    }
}
