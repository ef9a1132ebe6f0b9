/*
 * Drives the three traffic-light controllers for counted frames and checks which light objects are
 * active. MEPAI_TrafficLights steps through Phases by eachPhaseTimer, MEPAI_TrafficLights2
 * alternates its sections every clockInSeconds, and MEPAI_TrafficLightsV3_4fases goes through its
 * phases in order. Luzes builds plain named objects at the origin for each controller to switch.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SemaforosTests : TrafegoTeste
{
    static GameObject[] Luzes(params string[] nomes) => nomes.Select(n => Obj(n, Vector3.zero)).ToArray();

    [Fact]
    public void SemaforoV1VerdeDepoisAmareloDepoisApagados()
    {
        var l = Luzes("verde", "amarelo", "vermelho");
        Novo<MEPAI_TrafficLights>("semaforo", Vector3.zero, s => { s.Phases = l; s.eachPhaseTimer = new[] { 10, 3, 13 }; });
        // The checkpoints fall at 250, 600, 1000 and 1400 frames. Green is on first, then amber,
        // then both are off during the third phase, then green is back once the cycle restarts.
        Frames(250);
        Assert.True(l[0].activeSelf);
        Assert.False(l[1].activeSelf);
        Frames(350);
        Assert.False(l[0].activeSelf);
        Assert.True(l[1].activeSelf);
        Frames(400);
        Assert.False(l[0].activeSelf);
        Assert.False(l[1].activeSelf);
        Frames(400);
        Assert.True(l[0].activeSelf);
    }

    [Fact]
    public void SemaforoV2AlternaAsSecoesACadaRelogio()
    {
        var a = Luzes("a1", "a2");
        var b = Luzes("b1");
        Novo<MEPAI_TrafficLights2>("semaforo2", Vector3.zero, s =>
        {
            s.clockInSeconds = 10;
            s.lightSections = new[] { a, b }.Select(o => new MEPAI_TrafficLights2.trafficLightsSections
                { objs = new MEPAI_TrafficLights2.trafficLightsObjects { objsToEnable = o } }).ToArray();
        });
        var trocas = new List<float>();
        for (int i = 0; i < 1600; i++)
        {
            bool antes = a[0].activeSelf;
            Frames(1);
            // On every frame, both objects of section a match and differ from b, so exactly one
            // section is on at a time.
            Assert.True(a[0].activeSelf == a[1].activeSelf && a[0].activeSelf != b[0].activeSelf);
            if (a[0].activeSelf != antes) trocas.Add(Time.time);
        }
        Assert.InRange(trocas.Count, 3, 4);
        // Gaps between successive toggles of a must equal the 10 s clock once both values are
        // rounded to whole numbers.
        Assert.All(trocas.Skip(1).Zip(trocas, (t, t0) => t - t0), d => Assert.Equal(10f, d, 0));
    }

    [Fact]
    public void SemaforoV3PassaPelasFasesEmOrdem()
    {
        var l = Luzes("f1", "f1b", "f2", "f3", "f4");
        Novo<MEPAI_TrafficLightsV3_4fases>("semaforo3", Vector3.zero, s =>
        {
            s.tdsADesativar = l;
            s.fase1PreOn = new[] { l[0] }; s.fase1RealOn = new[] { l[0], l[1] }; s.fase1PosOn = new[] { l[1] };
            s.fase2Real = new[] { l[2] }; s.fase3Real = new[] { l[3] }; s.fase4Real = new[] { l[4] };
            s.timeFase1Pre = 2; s.timeFase1Real = 2; s.timeFase1Pos = 2;
            s.timeFase2Real = s.timeFase3Real = s.timeFase4Real = 4;
        });
        // Gives the comma-joined names of the active lights, in array order.
        string Acesas() => string.Join(",", l.Where(o => o.activeSelf).Select(o => o.name));
        var seq = new List<string> { Acesas() };
        // Only changes are recorded. Empty states are dropped from both sides, so all-off gaps
        // don't matter, and the first six lit states must be f1, f1+f1b, f1b, f2, f3, f4.
        for (int i = 0; i < 1200; i++) { Frames(1); if (Acesas() != seq[^1]) seq.Add(Acesas()); }
        Assert.Equal(new[] { "f1", "f1,f1b", "f1b", "", "f2", "", "", "f3", "", "", "f4", "", "f1" }.Where(s => s != "").Take(6),
            seq.Where(s => s != "").Take(6));
    }
}
