// Test helper: a small HTTP server on 127.0.0.1 (free port) serving one zip made in memory, for the mod download.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

public sealed class ServidorLocal : IDisposable
{
    readonly HttpListener http = new HttpListener();
    readonly byte[] zip;
    public readonly string url;

    public ServidorLocal(string nomeZip, string arquivoNoZip)
    {
        // Binding a TcpListener to port 0 makes the system pick a free port; the listener is
        // stopped straight away only so its number can be reused by the HttpListener below.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int porta = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        using (var ms = new MemoryStream())
        {
            // leaveOpen is true so the MemoryStream outlives the archive, and the archive must be
            // disposed before ToArray so its entry and directory are fully written into the bytes.
            using (var z = new ZipArchive(ms, ZipArchiveMode.Create, true))
            using (var w = new StreamWriter(z.CreateEntry(arquivoNoZip).Open())) w.Write("[config]\nbaseDir=TestBus\n");
            zip = ms.ToArray();
        }
        url = "http://127.0.0.1:" + porta + "/" + nomeZip;
        http.Prefixes.Add("http://127.0.0.1:" + porta + "/");
        http.Start();
        Task.Run(Atende);
    }

    /// <summary>
    /// Serves one request at a time until Dispose stops the listener; GetContextAsync then throws
    /// and the catch ends the loop.
    /// </summary>
    async Task Atende()
    {
        while (http.IsListening)
        {
            HttpListenerContext c;
            try { c = await http.GetContextAsync(); } catch { return; }
            bool achou = url.EndsWith(c.Request.Url.AbsolutePath);
            c.Response.StatusCode = achou ? 200 : 404;
            if (achou) await c.Response.OutputStream.WriteAsync(zip);
            c.Response.Close();
        }
    }

    /// <summary>
    /// Errors from stopping a listener that is already closed are swallowed, so Dispose can be
    /// called more than once.
    /// </summary>
    public void Dispose() { try { http.Stop(); http.Close(); } catch { } }
}
