/*
 * Checks how the bus mod written by EscreveModF1 reaches the game. On entering Aricanduva it must
 * bring its physics, sounds, doors, wheels, seats and skin. It must be refused when its ini is
 * missing or too new. The built-in t14 bus must come from its own scene, and a map mod must load
 * from a .3ds tile with the mod bus in it.
 */
using System.IO;
using System.Linq;
using Cyvevia;
using UnityEngine;
using VehiclePhysics;
using Xunit;

public class CarregaModBusTests : OnibusTeste
{
    [Fact] // loading
    public void ModDaPastaCarregaNoJogo()
    {
        Inicia();
        EscreveModF1();
        EntraNoJogo();
        Assert.Equal("Aricanduva", Cena);
        var bus = Bus;
        Assert.Equal("test.ini", bus.gameObject.name);
        Assert.True(bus.gameObject.activeSelf);
        Assert.True(bus.ehMod);
        var vp = bus.GetComponent<VPVehicleController>();
        Assert.True(vp.enabled);
        // These figures have to match what EscreveModF1 writes into the test mod.
        Assert.Equal(12000f, bus.GetComponent<Rigidbody>().mass);
        Assert.Equal(new Vector3(2.5f, 3f, 12f), bus.GetComponent<BoxCollider>().size);
        Assert.Equal(700f, vp.engine.idleRpm);
        Assert.Equal(Gearbox.Type.Automatic, vp.gearbox.type);
        Assert.Equal(3, vp.gearbox.forwardGearRatios.Length);
        Assert.Equal(3, vp.retarder.levels);
        Assert.Equal(2500f, bus.GetComponentsInChildren<CyveviaSomMotorManager>().Single(m => m.name == "SomMotorManager").maxRPMLimit);
        Assert.True(bus.ASsomBuzina.loop);
        Assert.Equal("VolanteQueGira", bus.transformVolante.name);
        Assert.Single(bus.GetComponent<CYVEVIACtrlPortasPeds>().PortasDireitas);
        var roda = bus.GetComponent<SetupModsCyveviaBus>().clLeftWheel1;
        Assert.Equal(0.55f, roda.radius);
        // The wheel collider must stay inside the bus hierarchy rather than end up under another
        // root.
        Assert.Same(bus.transform, roda.transform.root);
        var lugares = bus.GetComponentsInChildren<lugarNoBusao>();
        Assert.Equal(new[] { ("sitting1", true), ("standing1", false) }, lugares.Select(l => (l.name, l.ehSentado)).OrderBy(l => l.name));
        var skin = bus.GetComponentsInChildren<MeshRenderer>().Single(r => r.name == "x_skin001_");
        Assert.Equal(4, skin.material.mainTexture.width);
    }

    [Theory] // the refusals
    [InlineData("nenhum.ini", null)]
    [InlineData("test.ini", "Hey! The bus mod that you tried loading is not compatible")]
    public void ModSemIniOuDeVersaoNovaVoltaAoMenu(string ini, string aviso)
    {
        Inicia();
        // Both cases write a mod with busModVersion=3. nenhum.ini points at no file and must be
        // refused with no box, while test.ini finds the file and must be refused with the
        // compatibility warning.
        EscreveModF1("busModVersion=3\n");
        // Clearing the open boxes means Caixa can only reflect a box raised by this attempt.
        EasyMessageBox.OpenBoxes.Clear();
        EntraNoJogo(modBus: ini);
        Assert.Equal("menu", Cena);
        Assert.Null(Bus);
        if (aviso == null) Assert.Null(Caixa); else Assert.StartsWith(aviso, Caixa);
    }

    [Fact]
    public void OnibusEmbutidoVemDaSuaCenaParaOMapa()
    {
        Inicia();
        EntraNoJogo(mapa: "Uipe", bus: "t14");
        Assert.Equal("Uipe", Cena);
        // The built-in bus's own scene t14 is expected to stay loaded beside the map scene.
        Assert.Contains("t14", System.Linq.Enumerable.Range(0, UnityEngine.SceneManagement.SceneManager.sceneCount)
            .Select(i => UnityEngine.SceneManagement.SceneManager.GetSceneAt(i).name));
        Assert.Equal("t14", Bus.gameObject.name);
        Assert.False(Bus.ehMod);
        Assert.Same(Bus.somPorta3Abre, Bus.ASsomPorta3Abre.clip);
        Assert.Same(Bus.somPorta6Fecha, Bus.ASsomPorta6Fecha.clip);
    }

    [Fact]
    public void MapaDeModCarregaACenaQueOMonta()
    {
        Inicia();
        EscreveModF1();
        string mapas = ProtonPaths.pastaModsMapas;
        Directory.CreateDirectory(Path.Combine(mapas, "m/tiles/0x0"));
        File.WriteAllText(Path.Combine(mapas, "m.map.txt"), "[map]\nbaseDir=m\nmodelsDir=0x0\n");
        // The ini's baseDir m and modelsDir 0x0 lead to this .3ds, whose single mesh is expected
        // under root 0x0.
        Escreve3ds(Path.Combine(mapas, "m/tiles/0x0/rua.3ds"), "rua");
        CyveviaPrefs.SetString("mapamod", "m.map.txt");
        EntraNoJogo(mapa: "ModMap");
        Assert.Equal("ModMap", Cena);
        Assert.Equal("rua", GameObject.Find("0x0").GetComponentsInChildren<MeshRenderer>().Single().name);
        Assert.Equal("test.ini", Bus.gameObject.name);
    }
}
