// The game as a player plays it from example/Player: typed commands through the menus to the game scene of a map mod,
// with the mod bus, the traffic on the map's waypoints and the console.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartidaTests : OnibusTeste
{
    // what the player types, each line as the program's command loop runs it (the command, then its frames)
    static void Digita(params string[] linhas)
    {
        foreach (string l in linhas) Program.Executa(l);
    }

    // a map mod whose tile 0x0 holds an AI route: a spawner 300 m ahead, then two points
    void EscreveMapaMod()
    {
        string mapas = ProtonPaths.pastaModsMapas, rota = Path.Combine(mapas, "Teste", "tiles", "0x0", "aivehicles");
        Directory.CreateDirectory(rota);
        File.WriteAllText(Path.Combine(mapas, "teste.map.txt"), "[map]\nbaseDir=Teste\nmodelsDir=0x0\n");
        // Point 1 is the only spawner, since the defaults set isSpawner=false. A car spawned there
        // heads first for point 2 at (0, 0, 320), which the test checks below.
        File.WriteAllText(Path.Combine(rota, "rota.txt"), "[defaults]\nisSpawner=false\n[1]\nposZ=300\nisSpawner=true\n[2]\nposZ=320\n[3]\nposX=20\nposZ=320\n");
    }

    [Fact]
    public void MenusAteOMapaModComOnibusModTrafegoEConsole()
    {
        ProtonPaths.AssociaPastaMods();
        EscreveModF1();
        EscreveMapaMod();
        Inicia();
        // From the first bus, LeftArrow wraps to the last entry, the mod bus. Each Return then
        // confirms one selector screen in turn.
        Digita("answer 1", "call CYVEVIACanvasStart.IniciarJogo", "call avisoCompatibilidade.Continuar false", "call avisoRecursos.Continuar false",
            "key LeftArrow", "key Return", "key Return", "key Return", "key Return");
        Assert.Matches("^anuncioVideoProprio[0-9]$", Cena);

        // The choices were saved as settings, so after a restart "continue" goes straight to the
        // mod map scene.
        Reinicia();
        Digita("call CYVEVIACanvasStart.IniciarJogoSalvo");
        Assert.Equal("ModMap", Cena);
        Assert.Equal("test.ini", CyveviaMobileControls.instance.busaoJogador.name);
        Assert.True(Bus.ehMod);

        var carros = Object.FindObjectsOfType<NovoAI_SegueWaypoint>();
        var carro = Assert.Single(carros);
        Assert.Equal(new Vector3(0, 0, 320), carro.waypoint.position);
        // The pool holds maxCars cars less the one already on the road.
        Assert.Equal(CyveviaPrefs.GetInt("maxCars", 0) - 1, MEPAI_Traffic_System_Controller.poolCar.Count);
        float z = carro.transform.position.z;
        Digita("frames 50");
        // After 50 frames the car must have moved at least 1 m towards z = 320 without going past
        // 321.
        Assert.InRange(carro.transform.position.z, z + 1, 321);

        Assert.True(RenderSettings.fog);
        Digita("key Pause");
        Assert.True(CyveviaCanvasPC.consoleAtivo);
        // Return runs the typed console line and also closes the console.
        Digita("set CyveviaConsole.txtField fog off", "key Return");
        Assert.False(RenderSettings.fog);
        Assert.False(CyveviaCanvasPC.consoleAtivo);
        Assert.False(Ache<CyveviaCanvasPC>().objConsole.activeSelf);

        Digita("button Camera 1");
        Assert.Equal(MouseOrbitCSHARP.ZipoCamera.camSalao, MouseOrbitCSHARP.CYVEVIA_SelCamera);
        Digita("button Pause");
        Assert.Equal(0f, Time.timeScale);
        // A second Pause restores the time scale to 1.
        Digita("button Pause");
        Assert.Equal(1f, Time.timeScale);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact] // a built-in bus in its scene: the interior camera's place under the driver's head, nothing thrown frame after frame
    public void OnibusEmbutidoRodaSemErros()
    {
        Inicia();
        EntraNoJogo(bus: "Mi2M");
        Assert.Equal("Mi2M", Bus.name);
        Assert.Equal("CabecaMotorista", Bus.posicaoCamF1.parent.parent.name);
        Host.Log.Clear();
        Digita("button Turn on Electric", "button Camera 1", "frames 100");
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }
}
