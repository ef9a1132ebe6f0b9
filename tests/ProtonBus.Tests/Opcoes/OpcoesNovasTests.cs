/*
 * Checks the graphics options scene. It opens with toggles that match the current quality level
 * and the saved or default prefs, and the visibility label reads 150m by default and 1.50km for
 * 1500. ResetaOpcoes restores defaults, such as 20 for greetings, and Escape saves every choice
 * and returns to the menu. The paid people models stay locked unless UsuNin marks a supporter.
 */
using UnityEngine;
using Xunit;

public class OpcoesNovasTests : OpcoesTeste
{
    [Fact]
    public void TelaDeOpcoesCarregaPadroesESalvaTudoNaVolta()
    {
        IniciaSemPrimeiraVez();
        QualitySettings.SetQualityLevel(3);
        Ache<CYVEVIACanvasStart>().clicouOpcoesGraficos();
        Frames();
        var op = Ache<CenaOpcoesNovas>();
        Assert.Equal("opcoes novas", Cena);
        Assert.True(op.qual3.isOn);
        Assert.False(op.qual5.isOn);
        Assert.True(op.fps30.isOn);
        Assert.True(op.pessoasMid.isOn);
        Assert.Equal("150m", op.tSliderVisibilidade.text);

        op.sliderVisibilidade.value = 1500;
        // Called by hand after setting the slider value so the label is refreshed.
        op.AtualizaDadosSliders();
        Assert.Equal("1.50km", op.tSliderVisibilidade.text);
        op.vozSaudacoes.value = 99;
        op.ResetaOpcoes();
        Assert.Equal(20, op.vozSaudacoes.value);
        // Only qual1 is left on, so the saved quality level is 1.
        op.qual1.isOn = true; op.qual3.isOn = false;
        Host.PressKey(KeyCode.Escape);
        Frames();
        Assert.Equal("menu", Cena);
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal(1500, CyveviaPrefs.GetInt("distanciaVisivel", 0));
        Assert.Equal(30, CyveviaPrefs.GetInt("maxFPS", 0));
        Assert.Equal(1, CyveviaPrefs.GetInt("tiposBonecos", 0));
        // Read with a default of 5 so that a written 0 can be told apart from a missing key.
        Assert.Equal(0, CyveviaPrefs.GetInt("temColisao", 5));
    }

    // the paid people models: locked for a free user (a saved "extras" drops to "Mid"), open for a supporter
    [Fact]
    public void OpcoesPagasTravadasSoParaQuemNaoColabora()
    {
        IniciaSemPrimeiraVez();
        // A saved 3 selects extras; for a free user the scene shows Mid instead and disables High
        // and Extras.
        CyveviaPrefs.SetInt("tiposBonecos", 3);
        Vai("opcoes novas");
        var op = Ache<CenaOpcoesNovas>();
        Assert.True(op.iconesSoDeColaborador[0].activeSelf);
        Assert.True(op.pessoasMid.isOn);
        Assert.False(op.pessoasExtras.isOn);
        Assert.False(op.pessoasHigh.interactable);
        Assert.False(op.pessoasExtras.interactable);

        PlayerPrefs.SetInt("UsuNin", 1);
        Vai("opcoes novas");
        op = Ache<CenaOpcoesNovas>();
        Assert.False(op.iconesSoDeColaborador[0].activeSelf);
        Assert.True(op.pessoasHigh.interactable);
    }
}
