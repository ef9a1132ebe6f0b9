/*
 * Covers three things: a mod ban check with no server answering, the version label in the menu,
 * and the recarregaCenaAtual trigger, which loads MOBILE1_cidade only when an object tagged Player
 * enters it.
 */
using UnityEngine;
using Xunit;

public class OutrosTests : OpcoesTeste
{
    [Fact]
    public void ChecagemDeModBanidoSemRedeNaoFazNada()
    {
        IniciaSemPrimeiraVez();
        // Startup requests must finish first, so the pending flag that follows belongs to
        // ChecaHashMD5 alone.
        Assert.True(Espera(() => !Host.WebRequestsPending));
        var ban = new GameObject("mod").AddComponent<ModBanV1>();
        // An empty hash sends no request; a 32-character hex string with spaces around it does
        // send one.
        ban.ChecaHashMD5("");
        Assert.False(Host.WebRequestsPending);
        ban.ChecaHashMD5(" 0cc175b9c0f1b6a831c399e269772661 ");
        Assert.True(Host.WebRequestsPending);
        Assert.True(Espera(() => !Host.WebRequestsPending));
        Frames();
        Assert.False(ModBanV1.ehModBanido);
        Assert.Null(Caixa);
        Assert.Equal("menu", Cena);
    }

    [Fact]
    public void VersaoNoMenu()
    {
        IniciaSemPrimeiraVez();
        Assert.Equal("v1.0", Ache<scriptVersao>().txtVersao.text);
    }

    // a car, then the player's bus (each with a Rigidbody) within the trigger
    [Fact]
    public void GatilhoRecarregaOMapaSoComOJogador()
    {
        // Registers the target scene so the trigger can load it.
        Host.RegisterScene("MOBILE1_cidade", 97);
        IniciaSemPrimeiraVez();
        var gatilho = new GameObject("reset").AddComponent<BoxCollider>();
        gatilho.isTrigger = true;
        gatilho.gameObject.AddComponent<recarregaCenaAtual>();
        // An untagged car with a Rigidbody enters the trigger and leaves the menu loaded.
        new GameObject("carro").AddComponent<Rigidbody>().gameObject.AddComponent<BoxCollider>();
        Frames();
        Assert.Equal("menu", Cena);
        new GameObject("busao") { tag = "Player" }.AddComponent<Rigidbody>().gameObject.AddComponent<BoxCollider>();
        Frames();
        Assert.Equal("MOBILE1_cidade", Cena);
    }
}
