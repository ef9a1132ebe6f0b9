// Stand-in for the DownloadMod dialog (mod download/installer component the game calls): ShowDownloadDialog downloads over HTTP in a coroutine (the engine's web request) and unzips the mod. Not the asset's code.
using System.Collections;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.Networking;

public class DownloadMod : MonoBehaviour
{
    static DownloadMod _instance;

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

    void Awake() { if (_instance == null) _instance = this; }

    public void ShowDownloadDialog(string url, string downloadFolder, bool extract, string extractFolder)
    {
        StartCoroutine(Baixa(url, downloadFolder, extract, extractFolder));
    }

    IEnumerator Baixa(string url, string pasta, bool extrair, string destino)
    {
        string arquivo = Path.Combine(pasta, Path.GetFileName(new System.Uri(url).LocalPath));
        UnityWebRequest pedido = UnityWebRequest.Get(url);
        yield return pedido.SendWebRequest();
        if (pedido.error != null)
        {
            Debug.LogError("DownloadMod: " + url + " failed: " + pedido.error);
            yield break;
        }
        try
        {
            Directory.CreateDirectory(pasta);
            File.WriteAllBytes(arquivo, pedido.downloadHandler.data);
            // an installed mod is never overwritten
            if (extrair) { Directory.CreateDirectory(destino); ZipFile.ExtractToDirectory(arquivo, destino, false); }
        }
        catch (System.Exception e)
        {
            Debug.LogError("DownloadMod: " + url + " failed: " + e.Message);
        }
    }
}
