/*
 * Covers the yearly-plan ids stored under the encrypted "u" key: an A19 id reads as A19/Temporal,
 * and at startup it is removed with an expiry box and the menu falls back to L0/Free. An A20 id
 * survives both startup and a ban check that gets no network answer.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class AcessoTests : OpcoesTeste
{
    [Fact]
    public void PlanoAnual19ExpiraNaEntradaEVoltaAoGratis()
    {
        // Upper-case suffix plus a trailing space, and the level still reads as A19.
        PrefCrypt.SetString("u", "Ana.A19 ");
        Assert.Equal("A19/Temporal", ProtonConstantes.GetAndSetCurrentUserAccessLevel());
        IniciaSemPrimeiraVez(false);
        Assert.StartsWith("Your plan has expired.", Caixa);
        Assert.Null(PrefCrypt.GetString("u"));
        Assert.StartsWith("L0/Free", Ache<CYVEVIACanvasStart>().txtColaborador.text);
        // After a restart the id is already gone, so no expiry box opens.
        Reinicia();
        Assert.Null(Caixa);
    }

    // only ".a19" ids expire; with no network the ban check changes nothing
    [Fact]
    public void SoA19ExpiraEBanSemRedeNaoMudaNada()
    {
        PrefCrypt.SetString("u", "bob.a20");
        Assert.Equal("A20/Temporal", ProtonConstantes.GetAndSetCurrentUserAccessLevel());
        Assert.False(ProtonConstantes.RemoveColaboradorExpirado("bob.a20"));
        IniciaSemPrimeiraVez(false);
        IEnumerator ban = ProtonConstantes.ChecaBan("bob.a20");
        Ache<CYVEVIACanvasStart>().StartCoroutine(ban);
        Assert.True(Espera(() => !Host.WebRequestsPending));
        Frames();
        Assert.Equal("bob.a20", PrefCrypt.GetString("u"));
        Assert.True(ProtonConstantes.usuarioAnual2020);
    }
}
