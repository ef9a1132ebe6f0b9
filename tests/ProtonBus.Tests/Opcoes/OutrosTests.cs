using System.Reflection;
using UnityEngine;
using Xunit;

public class OutrosTests : OpcoesTeste
{
    [Fact]
    public void J8_ChecagemDeModBanidoSemRedeNaoFazNada()
    {
        IniciaSemPrimeiraVez();
        Assert.True(Espera(() => !Host.WebRequestsPending));
        var ban = new GameObject("mod").AddComponent<ModBanV1>();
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
    public void J13_VersaoNoMenu()
    {
        IniciaSemPrimeiraVez();
        Assert.Equal("v1.0", Ache<scriptVersao>().txtVersao.text);
    }

    // the physics stand-in simulates nothing: the trigger is called as the engine would call it
    [Fact]
    public void J14_GatilhoRecarregaOMapaSoComOJogador()
    {
        Host.RegisterScene("MOBILE1_cidade", 97);
        IniciaSemPrimeiraVez();
        var gatilho = new GameObject("reset").AddComponent<recarregaCenaAtual>();
        MethodInfo entra = typeof(recarregaCenaAtual).GetMethod("OnTriggerEnter", BindingFlags.NonPublic | BindingFlags.Instance);
        var carro = new GameObject("carro").AddComponent<BoxCollider>();
        entra.Invoke(gatilho, new object[] { carro });
        Frames();
        Assert.Equal("menu", Cena);
        var jogador = new GameObject("busao") { tag = "Player" }.AddComponent<BoxCollider>();
        entra.Invoke(gatilho, new object[] { jogador });
        Frames();
        Assert.Equal("MOBILE1_cidade", Cena);
    }
}
