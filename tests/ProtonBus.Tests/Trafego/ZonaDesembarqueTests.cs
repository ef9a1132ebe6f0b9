// a map mod's "_force_exit_" object of the map's tile is a trigger zone where the passengers of the player's
// bus that drives in all want to get off (the contact made by the engine's physics step).
using System.IO;
using UnityEngine;
using Xunit;

public class ZonaDesembarqueTests : TrafegoTeste
{
    [Fact]
    public void PassageirosDoOnibusQueEntraNaZonaQueremDescer()
    {
        // Points ProtonPaths at the mods folder, where the map files below are written.
        ProtonPaths.AssociaPastaMods();
        var tile = Path.Combine(ProtonPaths.pastaModsMapas, "Teste", "tiles", "0x0");
        Directory.CreateDirectory(tile);
        // A single triangle with bounds x 10..14, y 0..3, z 10..14.
        File.WriteAllText(Path.Combine(tile, "zonas.obj"), "o saida_force_exit_\nv 10 0 10\nv 14 3 14\nv 10 3 14\nf 1 2 3\n");
        File.WriteAllText(ProtonPaths.pastaModsMapas + "teste.map", "[map]\nbaseDir=Teste\nmodelsDir=0x0\n");
        CyveviaPrefs.SetString("mapamod", "teste.map");
        Pessoas();
        var b = Onibus(V(0, 0, 0));
        var ponto = Ponto(V(3, 0, 3), 0, 0, s => Gatilho(s, 5f));
        var p = PassageiroNoPonto(ponto, b.porta.transform.position + V(0.3f, 0, 0));
        b.portas.AbreFechaPortaDir1();
        // Gives the passenger time to board. The second call closes the door.
        Frames(250);
        b.portas.AbreFechaPortaDir1();
        Obj("mapa", Vector3.zero).AddComponent<GerenciaModMapa1>();
        Frames(5);
        Assert.Same(b.assento, p.transform.parent);
        // Outside the zone, a seated passenger must not want to get off yet.
        Assert.False(p.vaiDescer);
        b.go.transform.position = V(-12, 0, 12);   // the zone: x -14..-10 (the .obj's x mirrored), z 10..14
        Frames(1);
        Assert.True(p.vaiDescer && p.jaTocouSinal);
    }
}
