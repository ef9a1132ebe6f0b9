// Stand-in for the DownloadMod dialog (mod download/installer component the game calls): ShowDownloadDialog downloads over HTTP, polled on the main loop, and unzips the mod. Not the asset's code.
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

public class DownloadMod : MonoBehaviour
{
    static DownloadMod _instance;
    static readonly HttpClient http = new HttpClient();

    // made on first use when no scene holds one
    public static DownloadMod instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("DownloadMod");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<DownloadMod>();
            }
            return _instance;
        }
    }

    // what the dialog shows: "downloading", "done" or "failed: <reason>", and the file saved
    public string status = "";
    public string downloadedFile;

    void Awake() { if (_instance == null) _instance = this; }

    public void ShowDownloadDialog(string url, string downloadFolder, bool extract, string extractFolder)
    {
        StartCoroutine(Baixa(url, downloadFolder, extract, extractFolder));
    }

    IEnumerator Baixa(string url, string pasta, bool extrair, string destino)
    {
        status = "downloading";
        string arquivo = Path.Combine(pasta, Path.GetFileName(new System.Uri(url).LocalPath));
        Task<byte[]> t = http.GetByteArrayAsync(url);
        while (!t.IsCompleted) yield return null;
        if (!t.IsCompletedSuccessfully)
        {
            status = "failed: " + t.Exception?.GetBaseException().Message;
            Debug.LogError("DownloadMod: " + url + " " + status);
            yield break;
        }
        try
        {
            Directory.CreateDirectory(pasta);
            File.WriteAllBytes(arquivo, t.Result);
            downloadedFile = arquivo;
            // an installed mod is never overwritten
            if (extrair) { Directory.CreateDirectory(destino); ZipFile.ExtractToDirectory(arquivo, destino, false); }
            status = "done";
        }
        catch (System.Exception e)
        {
            status = "failed: " + e.Message;
            Debug.LogError("DownloadMod: " + url + " " + status);
        }
    }
}
