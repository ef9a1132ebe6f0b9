/*
 * Drives the support flow from the main menu: the slides scene shown before purchases, its link to
 * the site, and the IAPComprar screen whose thank-you text Obrigado reads. While StandInBilling
 * answers unpaid, a donation fails and writes no keys. With TestAnswersPaid set, each product
 * writes its own flags: A20 sets Usuario and UsuTuan, donation 3 sets the encrypted Usuario2, and
 * option 2 sets UsuarioE and unlocks the locked buses.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ComprasTests : OpcoesTeste
{
    /// <summary>
    /// Looks up the root IAPcenaComprar object by absolute path on each read, so it always gives
    /// the current text.
    /// </summary>
    static string Obrigado => GameObject.Find("/IAPcenaComprar").GetComponent<IAPComprar>().obrigado.GetComponent<Text>().text;

    [Fact]
    public void SlidesDeApoioPassamEColaborarLevaAoSite()
    {
        IniciaSemPrimeiraVez();
        Ache<CYVEVIACanvasStart>().botaoPatrocinar();
        Frames();
        Assert.Equal("cenaComprasAntes1", Cena);
        var c = Ache<cenaComprasAntes1>();
        Assert.Equal("Proton Bus is made by a small team.", c.textoAviso.text);
        // 250 frames move the slides on to the second text, together with imagens[1] as the image.
        Frames(250);
        Assert.Equal("Servers and tools have costs.", c.textoAviso.text);
        Assert.Same(c.imagens[1], c.img.texture);

        c.clicouColaborar();
        Assert.Equal("http://servidor.example/colaborar.php", Host.OpenedUrls[^1]);
        Assert.Equal("Please go to www.bussim.example to support us!", Caixa);
        // Button numbers are 1-based here; 1 closes the box and returns to the menu.
        EasyMessageBox.PressButton(1);
        Frames();
        Assert.Equal("menu", Cena);

        Ache<CYVEVIACanvasStart>().botaoPatrocinar();
        Frames();
        // The ads panel's pay button leads into the slides scene; its close button removes the
        // panel.
        Ache<adsPBS>().ClicouPagar();
        Frames();
        Assert.Equal("cenaComprasAntes1", Cena);
        Ache<adsPBS>().ClicouFechar();
        Frames();
        Assert.Null(Ache<adsPBS>());
    }

    [Fact]
    public void LojaSemPagamentoNaoRestauraNadaECompraFalha()
    {
        IniciaSemPrimeiraVez();
        Assert.True(IAP.IsInitialized());
        Assert.Equal(0, PlayerPrefs.GetInt("Usuario", 0));
        Ache<CYVEVIACanvasStart>().botaoPatrocinar();
        Frames();
        var loja = Ache<IAPComprar>();
        loja.ClicouDoar1();
        Frames();
        Assert.Equal("Sorry, the purchase could not be completed. (FAIL. Product: colaborar1)", Obrigado);
        Assert.Equal(0, PrefCrypt.GetInt("Usuario2"));
        Assert.Equal(0, PlayerPrefs.GetInt("Usuario", 0));
        loja.ClicouBotaoSenha();
        Frames();
        Assert.Equal("cenaSenha", Cena);
    }

    // only a test's own call makes the billing stand-in answer paid: each product writes its keys and thanks
    [Fact]
    public void CompraPagaGravaAsChavesDoProduto()
    {
        IniciaSemPrimeiraVez();
        Ache<CYVEVIACanvasStart>().botaoPatrocinar();
        Frames();
        // Set after the store scene opens and before the click; OpcoesTeste.Dispose resets it for
        // the next test.
        StandInBilling.TestAnswersPaid = true;
        var loja = Ache<IAPComprar>();
        loja.ClicouComprarAnual2020();
        Frames();
        Assert.Equal("Thank you for supporting Proton Bus! (A20)", Obrigado);
        Assert.Equal(1, PlayerPrefs.GetInt("Usuario", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("UsuTuan", 0));
        // The A20 purchase leaves Usuario2 at 0; only the donation below sets it.
        Assert.Equal(0, PrefCrypt.GetInt("Usuario2"));
        loja.ClicouDoar3();
        Frames();
        Assert.Equal("Thank you for supporting Proton Bus! (3)", Obrigado);
        Assert.Equal(1, PrefCrypt.GetInt("Usuario2"));
        loja.ClicouComprarOpcao2();
        Frames();
        Assert.Equal(1, PlayerPrefs.GetInt("UsuarioE", 0));
        Assert.True(ProtonConstantes.podeUsarOnibusBloqueados());
    }
}
