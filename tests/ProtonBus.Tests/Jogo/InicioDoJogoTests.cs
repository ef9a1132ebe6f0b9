// From the line chooser into the map: the ad scene, the bus at its line with its sign, the first frames, the loader's
// refusals, the mod ban check, the manual gearbox and engine buttons.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cyvevia;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class InicioDoJogoTests : OnibusTeste
{
    /// <summary>
    /// Each line goes through Program.Executa in the order given, so a later line sees the state
    /// left by the earlier ones.
    /// </summary>
    static void Digita(params string[] linhas)
    {
        foreach (string l in linhas) Program.Executa(l);
    }

    // a map mod of lines L1 and L2 (L2 at (40,0,120) turned 90 degrees, with its sign images 1x1, 2x2, 3x3)
    void EscreveMapaComLinhas(string mapa = "")
    {
        // L1 has only posX=5, so its entry point is (5,0,0). L2's entry point is (40,0,120) with
        // rotY=90.
        string raiz = Path.Combine(ProtonPaths.pastaModsMapas, "Teste"), tile = Path.Combine(raiz, "tiles", "0x0");
        Arquivo(Path.Combine(ProtonPaths.pastaModsMapas, "teste.map.txt"), "[map]\nbaseDir=Teste\nmodelsDir=0x0\n" + mapa);
        Arquivo(Path.Combine(tile, "entrypoints_list.txt"), "L1\nL2\n");
        Arquivo(Path.Combine(tile, "entrypoints.txt"), "[entrypoint_1]\nname=L1\nposX=5\n[entrypoint_2]\nname=L2\nposX=40\nposZ=120\nrotY=90\n");
        // Image i is i by i pixels, so the three sign phases can be told apart by width (1, 2, 3).
        for (int i = 1; i <= 3; i++) Png(Path.Combine(raiz, "dest", "L2", i + ".png"), i, i);
    }

    [Fact] // a free user's new game: the ad scene, then the map mod with the bus at the chosen line's entry point and its sign
    public void NovoJogoPassaPeloAnuncioEComecaNaLinhaEscolhida()
    {
        ProtonPaths.AssociaPastaMods();
        EscreveModF1();
        EscreveMapaComLinhas();
        Inicia();
        // The RightArrow before the last Return is the only key that differs from the next test,
        // where the bus starts at L1 instead of L2.
        Digita("answer 1", "call CYVEVIACanvasStart.IniciarJogo", "call avisoCompatibilidade.Continuar false", "call avisoRecursos.Continuar false",
            "key LeftArrow", "key Return", "key Return", "key Return", "key RightArrow", "key Return");
        Assert.Matches("^anuncioVideoProprio[0-9]$", Cena);
        // The ad scene comes first, so this waits up to 300 frames for ModBanV1 to exist before
        // changing its URL.
        for (int i = 0; i < 300 && Ache<ModBanV1>() == null; i++) Frames(1);
        // This points the ban check at a loopback address, so the test makes no outside request.
        Ache<ModBanV1>().sURLChecaBanMod = "http://127.0.0.1:9/?mod=";
        Frames(10);
        Assert.Equal("ModMap", Cena);
        Assert.Equal(new Vector3(40, 0, 120), Bus.transform.position);
        // The angle comes back from a float rotation, so it is compared to 3 decimals only.
        Assert.Equal(90f, Bus.transform.eulerAngles.y, 3);
        var letreiro = Bus.GetComponent<TrocaItinerario>();
        Assert.Equal(new[] { 1, 2, 3 }, new[] { letreiro.letreiroDigitalFase1.width, letreiro.letreiroDigitalFase2.width, letreiro.letreiroDigitalFase3.width });
    }

    [Fact] // the hub's line list: another line of the map mod moves the bus to its entry point
    public void TrocaDeLinhaNoMapaLevaOOnibusAoEntrypoint()
    {
        ProtonPaths.AssociaPastaMods();
        EscreveModF1();
        EscreveMapaComLinhas();
        Inicia();
        Digita("answer 1", "call CYVEVIACanvasStart.IniciarJogo", "call avisoCompatibilidade.Continuar false", "call avisoRecursos.Continuar false",
            "key LeftArrow", "key Return", "key Return", "key Return", "key Return");
        for (int i = 0; i < 300 && Ache<ModBanV1>() == null; i++) Frames(1);
        Ache<ModBanV1>().sURLChecaBanMod = "http://127.0.0.1:9/?mod=";
        Frames(10);
        Assert.Equal(new Vector3(5, 0, 0), Bus.transform.position);
        // After 20 frames the bus must be at L2's entry point, and L2 must be saved as the
        // "entrypoint" pref.
        Digita("set CyveviaMobileControls.dropEntrypoints 2", "frames 20");
        Assert.Equal(new Vector3(40, 0, 120), Bus.transform.position);
        Assert.Equal("L2", CyveviaPrefs.GetString("entrypoint", ""));
    }

    [Fact] // a built-in bus has the hub from its first frame
    public void PrimeirosFramesDoMapaSemExcecao()
    {
        Inicia();
        EntraNoJogo(bus: "pbc");
        Frames(20);
        Assert.Same(CyveviaMobileControls.instance, Bus.scriptMobileControls);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact] // a bus mod whose model is not a .3ds: back to the main menu, no bus left
    public void OnibusModSemModelo3dsVoltaProMenu()
    {
        ProtonPaths.AssociaPastaMods();
        EscreveModF1();
        // The file has a .3ds name but holds plain-text vertices, so the loader has to reject it
        // by its content.
        File.WriteAllText(Path.Combine(Buses, "t/b.3ds"), "v 0 0 0\nv 1 0 0\nv 0 1 0\nf 1 2 3\n");
        Inicia();
        Zebug.Zebugar = true;
        EntraNoJogo();
        Frames();
        Assert.Equal("menu", Cena);
        Assert.Contains(Host.Log, l => l.Contains("Nao eh um arquivo 3ds"));
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<CYVEVIAControlesBus>());
    }

    [Fact] // a map mod of a newer version: back to the main menu with its box, no built-in bus loaded on it
    public void MapaModMaisNovoVoltaProMenuSemOnibus()
    {
        ProtonPaths.AssociaPastaMods();
        EscreveMapaComLinhas("mapModVersion=3\n");
        Inicia();
        CyveviaPrefs.SetInt("ehModMapa", 1);
        CyveviaPrefs.SetString("mapamod", "teste.map.txt");
        EntraNoJogo(mapa: "ModMap", bus: "pbc");
        Frames();
        Assert.Equal("menu", Cena);
        Assert.StartsWith("Hey! The map mod that you tried loading is not compatible", Caixa);
        // A count of 1 means the map scene was unloaded again on the way back to the menu.
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<CYVEVIAControlesBus>());
    }

    [Fact] // the hash of the mod's model goes to the ban check; a server answering "modbloqueado": the ban box, then the menu
    public void OnibusModBanidoMostraAvisoEVoltaProMenu()
    {
        ProtonPaths.AssociaPastaMods();
        EscreveModF1();
        Inicia();
        Digita("answer 1");
        using (var servidor = new ServidorBan())
        {
            EntraNoJogo(urlBan: servidor.url + "?mod=");
            // The reply comes from a real HTTP request on another thread, so this polls frames
            // against a 10-second wall-clock limit instead of a frame count.
            DateTime fim = DateTime.Now.AddSeconds(10);
            while (Caixa == null && DateTime.Now < fim) { Frames(1); Thread.Sleep(5); }
            // The request path is "/?mod=" followed by the MD5 of the model file.
            Assert.Equal("/?mod=" + CyveviaUtils.CalculateMD5FromFile(Path.Combine(Buses, "t/b.3ds")), servidor.pedido);
        }
        Assert.Equal("Sorry, you cannot use this mod. It was reported as unauthorized by the 3D artist.", Caixa);
        Digita("answer 1");
        Assert.Equal("menu", Cena);
    }

    [Fact] // a manual bus: the Input Manager's engine and gear buttons
    public void BotoesDoMotorEDoCambioManual()
    {
        ProtonPaths.AssociaPastaMods();
        EscreveModF1();
        Inicia();
        CyveviaPrefs.SetInt("usarCambioManual", 1);
        EntraNoJogo();
        Frames(300);
        Digita("button Turn off Engine");
        Assert.False(Bus.motorLigado);
        Digita("button Turn on Engine");
        Assert.True(Bus.motorLigado);
        Digita("button Manual Gear 2");
        Assert.Equal(2, Bus.busMarchaManual);
        // Gear Up moves from gear 2 to gear 3, and reverse is stored as -1.
        Digita("button Manual Gear Up");
        Assert.Equal(3, Bus.busMarchaManual);
        Digita("button Manual Reverse");
        Assert.Equal(-1, Bus.busMarchaManual);
    }

    // a loopback server answering "modbloqueado" to any request, keeping the path and query it was asked
    sealed class ServidorBan : IDisposable
    {
        readonly HttpListener http = new HttpListener();
        public readonly string url;
        public string pedido;

        public ServidorBan()
        {
            // Port 0 makes the OS pick a free port. The TcpListener is stopped before HttpListener
            // binds that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/";
            l.Stop();
            http.Prefixes.Add(url);
            http.Start();
            Task.Run(async () =>
            {
                while (http.IsListening)
                {
                    HttpListenerContext c;
                    // GetContextAsync throws once the listener is stopped, and that ends the loop.
                    try { c = await http.GetContextAsync(); } catch { return; }
                    // This is written on a pool thread and read by the test only after the ban box
                    // has appeared.
                    pedido = c.Request.RawUrl;
                    await c.Response.OutputStream.WriteAsync(Encoding.ASCII.GetBytes("modbloqueado"));
                    c.Response.Close();
                }
            });
        }

        /// <summary>
        /// Errors from stopping are ignored, so Dispose never throws.
        /// </summary>
        public void Dispose() { try { http.Stop(); http.Close(); } catch { } }
    }
}
