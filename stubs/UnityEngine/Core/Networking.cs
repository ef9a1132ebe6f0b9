// Stand-in for the Unity engine (UnityEngine.Networking, WWW): real HTTP requests made in the background, finishing on a later frame. Not Unity's code.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine.Networking
{
    internal static class Web
    {
        internal sealed class Result { public byte[] data; public long code; public string error; public bool network; }
        /// <summary>
        /// This stub gives up after 30 seconds with a "Request timeout" network error, while
        /// Unity's UnityWebRequest waits with no limit unless its timeout is set.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        internal static Task<Result> Fetch(string url) => Task.Run(async () =>
        {
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                    return new Result { data = File.ReadAllBytes(LocalPath(url)), code = 200 };
                using (var resp = await client.GetAsync(url))
                {
                    var r = new Result { data = await resp.Content.ReadAsByteArrayAsync(), code = (long)resp.StatusCode };
                    if (r.code >= 400) r.error = "HTTP/1.1 " + r.code + " " + resp.ReasonPhrase;
                    return r;
                }
            }
            catch (TaskCanceledException) { return new Result { error = "Request timeout", network = true }; }
            catch (Exception e) when (e.InnerException is SocketException se && se.SocketErrorCode == SocketError.HostNotFound)
            { return new Result { error = "Cannot resolve destination host", network = true }; }
            catch (Exception) { return new Result { error = "Cannot connect to destination host", network = true }; }
        });
        internal static string LocalPath(string url) { try { return new Uri(url).LocalPath; } catch (UriFormatException) { return url.Substring(7); } }
        internal static void OnDone(Task<Result> task, Action<Result> done) =>
            Engine.pollers.Add(() => { if (!task.IsCompleted) return false; done(task.Result); return true; });
    }

    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
        public string text => data == null ? "" : Encoding.UTF8.GetString(data);
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        public string url { get; set; }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => responseCode >= 400;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { url = uri };
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            Web.OnDone(Web.Fetch(url), r =>
            {
                if (downloadHandler != null) downloadHandler.data = r.data;
                error = r.error; responseCode = r.code; isNetworkError = r.network;
                op.Done();
            });
            return op;
        }
        /// <summary>
        /// Does nothing in this stub, where Unity's Dispose frees the request's native resources.
        /// </summary>
        public void Dispose() { }
    }
}

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        public override bool keepWaiting => !isDone;

        public WWW(string url)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                try { bytes = File.ReadAllBytes(Web.LocalPath(url)); }
                catch (Exception) { error = "Cannot connect to destination host"; }
                isDone = true;
            }
            else Web.OnDone(Web.Fetch(url), r => { bytes = r.data; error = r.error; isDone = true; });
        }
        public void LoadImageIntoTexture(Texture2D texture)
        {
            if (!isDone) { Debug.LogError("You are trying to load data from a www stream which has not completed the download yet."); return; }
            if (error == null && bytes != null) ImageConversion.LoadImage(texture, bytes);
        }
        public void Dispose() { }
    }
}
