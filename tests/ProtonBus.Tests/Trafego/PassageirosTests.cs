/*
 * Tests of bus-stop passengers: stops filling near the camera, door leaves opening, passengers
 * waving at an arriving bus, boarding through the turnstile to a seat, ringing the bell,
 * complaining and getting off. Each test builds a bus and stops with the TrafegoTeste helpers
 * (Onibus, Ponto, PassageiroNoPonto) and advances frames until a change is expected. Sentado
 * builds on Embarcando: it waits for the passenger to sit and toggles the door closed, so tests
 * that need a seated passenger start from it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PontoTests : TrafegoTeste
{
    /// <summary>
    /// Gathers passengers from the stop itself and from its standing and seated position holders.
    /// </summary>
    static Passageiros[] NoPonto(CYVEVIABusStop p) => p.GetComponentsInChildren<Passageiros>().Concat(
        p.posicoesEmPe.GetComponentsInChildren<Passageiros>()).Concat(p.posicoesSentados.GetComponentsInChildren<Passageiros>()).ToArray();

    [Fact]
    public void PontoEnchePertoDaCameraUmaVezSo()
    {
        // At full percentage the stop built with 3 standing and 2 seated places fills all 5.
        CyveviaMobileControls.porcentagemPassageiros = 1f;
        Pessoas();
        var ponto = Ponto(V(0, 0, 10), 3, 2);
        Frames(150);
        var ps = NoPonto(ponto);
        Assert.Equal(5, ps.Length);
        Assert.Equal(2, ps.Count(p => p.GetComponent<PedsCYVEVIASegueWayPoint>().tahSentado));
        Assert.All(ps, p => Assert.Same(ponto, p.meuPonto));
        Assert.True(ponto.GetComponent<Rigidbody>().isKinematic);
        Assert.All(ps, p => Assert.Equal(p.transform.parent.position, p.transform.position));
        // 350 more frames must not fill the stop again: there are still 5 passengers at the stop
        // and in the whole scene.
        Frames(350);
        Assert.Equal(5, NoPonto(ponto).Length);
        Assert.Equal(5, Object.FindObjectsOfType<Passageiros>().Length);
    }

    [Fact]
    public void PontoLongeDaCameraOuComPoucaGenteNaoEnche()
    {
        Pessoas();
        // At 10% the near stop gets one standing and one seated passenger. The stop at z = 300
        // stays empty even with qtdePedsEntrando set to 90.
        CyveviaMobileControls.porcentagemPassageiros = 0.1f;
        var poucos = Ponto(V(0, 0, 10), 3, 2);
        var longe = Ponto(V(0, 0, 300), 3, 2, p => p.qtdePedsEntrando = 90);
        Frames(150);
        Assert.Single(NoPonto(poucos), p => !p.GetComponent<PedsCYVEVIASegueWayPoint>().tahSentado);
        Assert.Single(NoPonto(poucos), p => p.GetComponent<PedsCYVEVIASegueWayPoint>().tahSentado);
        Assert.Empty(NoPonto(longe));
    }
}

public class PortasTests : TrafegoTeste
{
    [Fact]
    public void PortaAbreEFechaAFolha()
    {
        var b = Onibus(V(0, 0, 0));
        Frames(2);
        // AbreFechaPortaDir1 toggles the door. The first call opens it and 250 frames let the leaf
        // reach (-90, 90, 0) within 3 degrees; the second call brings it back to (-90, 0, 0).
        b.portas.AbreFechaPortaDir1();
        Frames(250);
        Assert.True(b.porta.tahAberta);
        Assert.True(b.ctrl.R1open);
        Assert.InRange(Quaternion.Angle(b.folha.localRotation, Quaternion.Euler(-90, 90, 0)), 0f, 3f);
        Assert.False(b.ctrl.objluzParadaSolicitada.activeSelf);
        b.portas.AbreFechaPortaDir1();
        Frames(250);
        Assert.False(b.ctrl.R1open);
        Assert.InRange(Quaternion.Angle(b.folha.localRotation, Quaternion.Euler(-90, 0, 0)), 0f, 3f);
    }

    [Fact]
    public void BotoesDasPortasEAnjoDaGuarda()
    {
        var b = Onibus(V(0, 0, 0));
        Frames(2);
        // The right-door-1 button opens the door and the open/close-all button then closes it.
        Host.PressButton(CyveviaInputConstants.strRightDoor1);
        Frames(2);
        Assert.True(b.porta.tahAberta);
        Host.PressButton(CyveviaInputConstants.strOpenCloseAllDoors);
        Frames(2);
        Assert.False(b.porta.tahAberta);
        // With temAnjoDaGuarda on, the door refuses to open at 5 km/h but opens at 1 km/h, checked
        // without advancing any frames.
        b.ctrl.temAnjoDaGuarda = true;
        b.ctrl.speedkmh = 5;
        b.portas.AbreFechaPortaDir1();
        Assert.False(b.porta.tahAberta);
        b.ctrl.speedkmh = 1;
        b.portas.AbreFechaPortaDir1();
        Assert.True(b.porta.tahAberta);
    }
}

public class AcenoTests : TrafegoTeste
{
    [Fact]
    public void PassageiroAcenaProOnibusQueChega()
    {
        Pessoas();
        var b = Onibus(V(0, 0, 30));
        var ponto = Ponto(V(0, 0, 0), 0, 0);
        var p = PassageiroNoPonto(ponto, V(2, 0, 0));
        var andante = p.GetComponent<PedsCYVEVIASegueWayPoint>();
        int f = 0;
        while (!p.jaAcenou && f++ < 500) Frames(1);
        Assert.True(p.jaAcenou);
        int acenos = ponto.qtdeQueAcenaramAqui;
        Assert.InRange(acenos, 1, 5);
        Assert.True(andante.modelo.activeSelf);
        Assert.False(andante.modeloEmPe.activeSelf);
        // While waving with modelo shown, the passenger must face the bus (dot > 0.99). 160 frames
        // later the standing model is back and the stop's wave count has not grown.
        Assert.True(Vector3.Dot(p.transform.forward, (b.go.transform.position - p.transform.position).normalized) > 0.99f);
        Frames(160);
        Assert.False(andante.modelo.activeSelf);
        Assert.True(andante.modeloEmPe.activeSelf);
        Assert.Equal(acenos, ponto.qtdeQueAcenaramAqui);
    }

    [Fact]
    public void SoAcenaComOnibusA5a60mForaDoFinalEAte5PorPonto()
    {
        Pessoas();
        var b = Onibus(V(0, 0, 100));
        var ponto = Ponto(V(0, 0, 0), 0, 0);
        var final = Ponto(V(-10, 0, 0), 0, 0, s => s.ehFinal = true);
        var ps = Enumerable.Range(0, 7).Select(i => PassageiroNoPonto(ponto, V(i, 0, 0))).ToArray();
        var noFinal = PassageiroNoPonto(final, V(-10, 0, 2));
        // With the bus 100 m away nobody waves. At 40 m between 1 and 5 of the 7 wave, the stop's
        // count stops at 5, and the passenger at a final stop never waves.
        Frames(400);
        Assert.Equal(0, ponto.qtdeQueAcenaramAqui);
        b.go.transform.position = V(0, 0, 40);
        Frames(400);
        Assert.InRange(ps.Count(p => p.jaAcenou), 1, 5);
        Assert.True(ps.Count(p => !p.jaAcenou) >= 2);
        Assert.Equal(5, ponto.qtdeQueAcenaramAqui);
        Assert.False(noFinal.jaAcenou);
    }
}

public class EmbarqueTests : TrafegoTeste
{
    // a passenger 0.3 m from the open entry door of the bus stopped at its stop (the bus within the stop's trigger)
    Passageiros Embarcando(Bus b)
    {
        Pessoas();
        // A trigger of size 5 on the stop takes in the bus at the origin, so busaoQueTaNoPonto is
        // set within 2 frames.
        var ponto = Ponto(V(3, 0, 3), 0, 0, s => Gatilho(s, 5f));
        var p = PassageiroNoPonto(ponto, b.porta.transform.position + V(0.3f, 0, 0));
        Frames(2);
        Assert.Same(b.go, ponto.busaoQueTaNoPonto);
        b.portas.AbreFechaPortaDir1();
        return p;
    }

    [Fact]
    public void PassageiroEntraPassaNaCatracaESenta()
    {
        var b = Onibus(V(0, 0, 0));
        var p = Embarcando(b);
        bool passouNaCatraca = false;
        // The turnstile is checked every frame because the passenger is only on it while crossing.
        for (int i = 0; i < 250; i++) { Frames(1); passouNaCatraca |= b.catraca.passageiroNaCatraca == p; }
        Assert.Same(b.assento, p.transform.parent);
        Assert.Equal(b.assento.position, p.transform.position);
        Assert.Equal(1, b.ctrl.qtdePassageirosNoBusao);
        // The bus mass is 10000 again after the passenger leaves, so one boarded passenger adds
        // between 60 and 89.
        Assert.InRange(b.go.GetComponent<Rigidbody>().mass, 10060f, 10089f);
        Assert.True(b.assento.GetComponent<lugarNoBusao>().tahOcupado);
        Assert.True(p.GetComponent<PedsCYVEVIASegueWayPoint>().tahSentado);
        Assert.True(passouNaCatraca);
        Assert.True(VozesPassageiros.acabouDeTocarVozesSaudacoes);
    }

    // seated in the bus, wanting to get off (DecideSeVaiDescer) by the exit path s0 (what OverlapSphere would find)
    Passageiros Sentado(Bus b)
    {
        var p = Embarcando(b);
        // 250 frames let the passenger sit, then the toggle closes the door and 5 frames let it
        // settle.
        Frames(250);
        b.portas.AbreFechaPortaDir1();
        Frames(5);
        return p;
    }

    [Fact]
    public void PassageiroEsperaAPortaReclamaDoPontoPassadoEDesceContado()
    {
        var b = Onibus(V(0, 0, 0));
        var p = Sentado(b);
        var andante = p.GetComponent<PedsCYVEVIASegueWayPoint>();
        // Sets the decision to get off and the exit path directly instead of waiting for
        // DecideSeVaiDescer.
        p.vaiDescer = p.jaAchouPathCandidato = true;
        p.pathDeSaidaMaisProximoCandidato = b.saida0;
        // With the door closed the passenger waits at saida0, still parented to the bus.
        Frames(300);
        Assert.Same(b.go.transform, p.transform.parent);
        Assert.Equal(b.saida0.position, p.transform.position);
        var outroPonto = Ponto(V(0, 0, 50), 0, 0).gameObject.AddComponent<BoxCollider>();
        // Leaving another stop's trigger while waiting to get off counts one complaint for not
        // stopping and plays the passed-stop voice.
        Toca(p, "OnTriggerExit", outroPonto);
        Assert.Equal(1, b.ctrl.reclamacaoNaoParouDesembarque);
        Assert.True(VozesPassageiros.acabouDeTocarVozesPassouDoPonto);
        b.portas.AbreFechaPortaDir1();
        // Once the door opens the passenger gets off and is destroyed: the bus count drops to 0,
        // the session turnstile count stays 1, the mass returns to 10000 and the seat is freed.
        Frames(100);
        Assert.True(p == null);
        Assert.Equal(0, b.ctrl.qtdePassageirosNoBusao);
        Assert.Equal(1, b.ctrl.qtdeCatracadosSessao);
        Assert.Equal(10000f, b.go.GetComponent<Rigidbody>().mass);
        Assert.False(b.assento.GetComponent<lugarNoBusao>().tahOcupado);
    }

    [Fact] // not within 25 m of a stop (what OverlapSphere finds)
    public void QuemDecideDescerTocaACampainha()
    {
        var b = Onibus(V(0, 0, 0));
        var p = Sentado(b);
        b.ctrl.objluzParadaSolicitada.SetActive(false);
        // DecideSeVaiDescer is private, so it is called through reflection. At the origin 30 calls
        // must never decide to get off; at z = 40 one of up to 30 calls must do so and ring the
        // bell.
        var decide = typeof(Passageiros).GetMethod("DecideSeVaiDescer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        for (int i = 0; i < 30; i++) decide.Invoke(p, null);
        Assert.False(p.vaiDescer);
        b.go.transform.position = V(0, 0, 40);
        for (int i = 0; i < 30 && !p.vaiDescer; i++) decide.Invoke(p, null);
        Assert.True(p.vaiDescer && p.jaTocouSinal);
        Assert.True(b.ctrl.objluzParadaSolicitada.activeSelf);
        Assert.True(b.ctrl.jaTocouCampainha);
    }

    [Fact]
    public void ReclamacoesDeVelocidadeEFreadaACada10s()
    {
        var b = Onibus(V(0, 0, 0));
        var p = Sentado(b);
        b.ctrl.tahMuitoRapido = true;
        b.ctrl.tahFreiandoBruscamente = true;
        // Holding both flags for 500 frames yields exactly one complaint of each kind. Switching
        // to tahDevagar adds one slow-speed complaint and no new high-speed one, and leaves
        // possoFalar false.
        Frames(500);
        Assert.Equal(1, b.ctrl.reclamacaoVelocidadeAlta);
        Assert.Equal(1, b.ctrl.reclamacaoFreada);
        b.ctrl.tahMuitoRapido = b.ctrl.tahFreiandoBruscamente = false;
        b.ctrl.tahDevagar = true;
        Frames(500);
        Assert.Equal(1, b.ctrl.reclamacaoVelocidadeAlta);
        Assert.Equal(1, b.ctrl.reclamacaoVelocidadeBaixa);
        Assert.False(p.possoFalar);
    }

    [Fact]
    public void SegundoDaFilaEsperaOPrimeiroEntrar()
    {
        Pessoas();
        var b = Onibus(V(0, 0, 0));
        var ponto = Ponto(V(3, 0, 3), 0, 0, s => Gatilho(s, 5f));
        // Two passengers queue 0.3 m and 0.9 m from the door. The second must hold still while the
        // first walks in.
        var porta = b.porta.transform.position;
        var a = PassageiroNoPonto(ponto, porta + V(0.3f, 0, 0));
        var c = PassageiroNoPonto(ponto, porta + V(0.9f, 0, 0));
        Frames(2);
        b.portas.AbreFechaPortaDir1();
        Frames(4);
        Assert.True(c.GetComponent<PedsCYVEVIASegueWayPoint>().temGenteNaFrenteAndando);
        var parado = c.transform.position;
        for (int i = 0; i < 50 && !a.jaEntrou; i++)
        {
            Assert.Equal(parado, c.transform.position);
            Frames(1);
        }
        Assert.True(a.jaEntrou);
        Assert.False(c.jaEntrou);
        // Once a is inside, c moves toward the door (x decreases). After 500 frames c has boarded
        // onto a standing place, because a holds b.assento.
        Frames(5);
        Assert.False(c.GetComponent<PedsCYVEVIASegueWayPoint>().temGenteNaFrenteAndando);
        Assert.True(c.transform.position.x < parado.x);
        Frames(500);
        Assert.True(c.jaEntrou);
        Assert.Equal(2, b.ctrl.qtdePassageirosNoBusao);
        Assert.Same(b.assento, a.transform.parent);
        Assert.Same(b.portas.pedsEmPe[0], c.transform.parent);
    }
}
