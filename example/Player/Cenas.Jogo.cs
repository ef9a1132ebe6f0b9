// The player's scene table, the game scene, the maps and what loads into them: see Cenas.cs.
using System;
using System.Linq;
using Cyvevia;
using UnityEngine;
using VehiclePhysics;

public static partial class Cenas
{
    // the maps of the map chooser (a mod map is the scene "ModMap", built from its files)
    static readonly string[] mapas = { "Uipe", "Fiktivdorf", "Aricanduva", "Polo Industrial", "Longeee", "Tests for mods",
        "empty_test_bus_fps", "MAPA DO RODOVIARIO" };

    // the buses of the bus chooser, each in its own scene
    static readonly string[] onibus = { "pbc", "t14", "vip4", "tgv", "MiBRTS", "vip14p", "vip12p", "PAR1200", "via3p", "vip2",
        "Mi2U11", "t07", "riob58", "urplus", "Mond08", "Mi2M", "Mi3UDA", "MiBRTUDA", "JPickup", "bus do rodoviario", "outro etc" };

    // the Resources templates of the bus-mod loader
    static readonly string[] basesBusMod = { "baseBusMod4x2", "baseBusMod4x2forwarddrive", "baseBusMod4x4", "baseBusMod6x2",
        "baseBusMod6x2semdirecional", "baseBusMod8x2", "baseBusMod8x2semdirecional", "baseBusModArticPuller", "baseBusModArticPusher",
        "baseBusModArticUDA", "baseBusModBiartic", "baseBusModCarreta4x2_2eixost1", "baseBusModCarreta4x2_3eixost1",
        "baseBusModCarreta6x2_2eixost1", "baseBusModCarreta6x2_3eixost1", "baseBusModCarreta6x4_2eixost1", "baseBusModCarreta6x4_3eixost1" };

    static ObjectSpec[] CenaDoJogo(string mapa, params Type[] extras)
    {
        var camera = new ObjectSpec("Main Camera", new[] { typeof(Camera), typeof(AudioListener), typeof(MouseOrbitCSHARP),
            typeof(UnityEngine.Rendering.PostProcessing.PostProcessLayer), typeof(UnityEngine.Rendering.PostProcessing.PostProcessVolume) }.Concat(ComponentesDaCamera(mapa)).ToArray())
            { tag = "MainCamera", unassigned = new[] { "Target", "PosicaoCamF1", "PosicaoCamF2" } };   // it takes the player's bus (MouseOrbitCSHARP.AchaOnibus)
        // the hold-to-press buttons of the game's screen: horn, engine on, engine off
        var botoes = new[] { typeof(Buzina), typeof(BotaoLigaMotor), typeof(BotaoDesligaMotor) }
            .Select(t => new ObjectSpec(t.Name, typeof(UnityEngine.UI.Image), t));
        // (the tile manager only in the maps cut into tiles and in a map mod)
        var objs = Objs(typeof(CyveviaMobileControls), typeof(GerenciaTiles), typeof(MEPAI_Traffic_System_Controller), typeof(CarregaModBusV1), typeof(ModBanV1))
            .Where(o => o.name != nameof(GerenciaTiles) || mapa == "ModMap" || mapasEmTiles.Contains(mapa));
        // the PC overlay and its console (hidden until Pause)
        var pc = new ObjectSpec("CyveviaCanvasPC", typeof(Canvas), typeof(CyveviaCanvasPC)) { init = g => g.GetComponent<CyveviaCanvasPC>().objConsole = g.transform.GetChild(0).gameObject }
            .With(new ObjectSpec("CyveviaConsole", typeof(UnityEngine.UI.InputField), typeof(CyveviaConsole)) { active = false });
        return new[] { camera }.Concat(botoes).Concat(objs).Append(pc).Concat(ObjsMundo(mapa)).Concat(ObjsHud()).Concat(ObjsTrafego()).Concat(Objs(extras)).ToArray();
    }

    // a bus: the root (named after the bus) with the components the driving and the mod loader use
    static ObjectSpec Onibus(string nome) => PecasDoOnibusMundo(PecasDoOnibusTrafego(PecasDoOnibus(
        new ObjectSpec(nome, typeof(Rigidbody), typeof(BoxCollider), typeof(CYVEVIAControlesBus), typeof(CYVEVIACtrlPortasPeds),
            typeof(SetupModsCyveviaBus), typeof(VPVehicleController), typeof(VPStandardInputCyvevia), typeof(VPAudio),
            typeof(AlternaAutoManualRT), typeof(TrocaItinerario)))));

    // a built-in bus, in its scene: its body takes the chosen skin (carregaSkin)
    static ObjectSpec OnibusEmbutido(string nome)
    {
        var bus = Onibus(nome).With(new ObjectSpec("carroceria", typeof(MeshFilter), typeof(MeshRenderer), typeof(carregaSkin), typeof(carregaSkinPC)));
        bus.init = g =>
        {
            var carroceria = g.transform.Find("carroceria");
            carroceria.GetComponent<carregaSkin>().pecasPraMudarSkin = new Renderer[] { carroceria.GetComponent<MeshRenderer>() };
            var pc = carroceria.GetComponent<carregaSkinPC>();
            pc.pecasPraMudarSkin = new Renderer[] { carroceria.GetComponent<MeshRenderer>() };
            pc.texturasEmbutidas = new Texture[] { new Texture2D(4, 4) { name = nome } };
        };
        return bus;
    }

    static void RegistraJogo()
    {
        Host.RegisterScene("saida", 23, Objs());
        Host.RegisterScene("XXPCPRELOAD", 34, new ObjectSpec("cyveviaRootPreload", typeof(cyveviaRootPreload)));
        for (int i = 0; i < 10; i++)
            Host.RegisterScene("anuncioVideoProprio" + i, 24 + i, Objs().Append(new ObjectSpec("anuncioVideo", typeof(AnuncioVideo))
                { init = g => g.GetComponent<AnuncioVideo>().aoTerminar = ProtonConstantes.CarregaMapaAgora }).ToArray());

        int n = UnityEngine.SceneManagement.SceneManager.sceneCountInBuildSettings;   // build indices follow on, without gaps
        Host.RegisterScene("carregaMapa", n++, Objs(typeof(CarregaMapaEOnibus)));
        Host.RegisterScene("ModMap", n++, CenaDoJogo("ModMap", typeof(GerenciaModMapa1)));
        foreach (string mapa in mapas)
            Host.RegisterScene(mapa, n++, CenaDoJogo(mapa));
        foreach (string bus in onibus)
            Host.RegisterScene(bus, n++, OnibusEmbutido(bus));
        foreach (string b in basesBusMod)
            Host.RegisterPrefab(b, Onibus(b));
        Host.RegisterPrefab("acessoriosRT/QuadLuzes", new ObjectSpec("QuadLuzes", typeof(MeshFilter), typeof(MeshRenderer)));
    }
}
