/*
 * Loads per-map traffic skin images from the persistent data folder into one texture set per
 * numbered group, then has every TrocaSkin_AI in the scene that has not applied a skin yet apply
 * one. Awake reads two preference flags into static fields and, when traffic skin mods are on,
 * runs the load at once. Only groups whose folders hold images lose their Inspector textures.
 */
using UnityEngine; 
using System.IO;
using System.Collections.Generic;

public class CyveviaSkinManager : MonoBehaviour
{

    [System.Serializable]
    public class skinsDoBusao
    {
        public Texture[] skinsPBC;
        public Texture[] skinsVIP14portas;
        public Texture[] skinsCitmax;
    }

    /// <summary>
    /// Index i reads from the folder named i under the map's skinsAI path, so group 0 uses
    /// .../0/pbc and .../0/citmax.
    /// </summary>
    public skinsDoBusao[] grupoDeSkins;

    public static CyveviaSkinManager instance;

    public static bool usarSkinsDoMapa;

    public static bool usarModsDeSkinsNoTrafego;

    void Awake()
    {
        instance = this;
        // The preference is stored as an int, and only the value 1 turns the flag on. The default
        // of 1 makes both flags on when no key exists.
        usarSkinsDoMapa = CyveviaPrefs.GetInt("usarSkinsDoMapa", 1) == 1;
        usarModsDeSkinsNoTrafego = CyveviaPrefs.GetInt("usarModsDeSkinsNoTrafego", 1) == 1;
        if (usarModsDeSkinsNoTrafego)
            CarregaSkinsDosMods();
    }

    void OnDestroy()
    {
        // Only the map-skin flag is cleared here. The traffic-mod flag keeps its value until the
        // next Awake.
        usarSkinsDoMapa = false;
    }

    public List<string> PegaTodasAsImgsDaPasta(string caminho)
    {
        List<string> imgs = new List<string>();
        DirectoryInfo dirInfo = new DirectoryInfo(caminho);
        // A missing folder is created. If creation fails, the error is ignored, and GetFiles below
        // then throws to the caller's try.
        if (!dirInfo.Exists)
        {
            try
            {
                if (Zebug.Zebugar)
                    Zebug.Log("Tentando criar a pasta " + caminho);
                dirInfo.Create();
            }
            catch { }
        }

        // JPG paths are listed before PNG paths.
        foreach (FileInfo file in dirInfo.GetFiles("*.jpg"))
        {
            imgs.Add(file.FullName);
        }
        foreach (FileInfo file in dirInfo.GetFiles("*.png"))
        {
            imgs.Add(file.FullName);
        }

        return imgs;
    }

    Texture[] CarregaTodasEssasImagens(List<string> arquivosPraCarregar)
    {
        List<Texture> loadedTextures = new List<Texture>();
        foreach (string texPath in arquivosPraCarregar)
        {
            try
            {
                byte[] bytesLidos = System.IO.File.ReadAllBytes(texPath);
                Texture2D newTexture = null;
                // The texture starts at 1x1 and LoadImage resizes it to the decoded image. A file
                // whose read throws is logged and skipped, so the array can be shorter than the
                // list.
                newTexture = new Texture2D(1, 1, TextureFormat.RGB24, false);
                newTexture.LoadImage(bytesLidos);
                loadedTextures.Add(newTexture);
            }
            catch
            {
                if (Zebug.Zebugar)
                    Zebug.LogError("Falhou carregar a skin " + texPath);
            }
        }
        return loadedTextures.ToArray();
    }

    void CarregaSkinsDosMods()
    {
        string atualMapa = CyveviaPrefs.GetString("mapa", "Aricanduva");
        try
        {
            for (int i = 0; i < grupoDeSkins.Length; i++)
            {
                // Example: map Aricanduva, group 2 reads
                // persistentDataPath/skinsAI/Aricanduva/2/pbc.
                List<string> arquivosPBC = new List<string>(PegaTodasAsImgsDaPasta(Application.persistentDataPath + "/skinsAI/" + atualMapa + "/" + i.ToString() + "/pbc"));
                if (arquivosPBC.Count > 0)
                    grupoDeSkins[i].skinsPBC = CarregaTodasEssasImagens(arquivosPBC);

                List<string> arquivosCitmax = new List<string>(PegaTodasAsImgsDaPasta(Application.persistentDataPath + "/skinsAI/" + atualMapa + "/" + i.ToString() + "/citmax"));
                if (arquivosCitmax.Count > 0)
                    grupoDeSkins[i].skinsCitmax = CarregaTodasEssasImagens(arquivosCitmax);
            }

            try
            {
                // This runs after every group is loaded, so buses already in the scene pick up the
                // new textures. Each bus's error is swallowed, so one failure does not stop the
                // rest.
                foreach (TrocaSkin_AI tAI in FindObjectsOfType(typeof(TrocaSkin_AI)))
                {
                    try
                    {
                        if (!tAI.jaAplicouSkin)
                            tAI.AlteraSkinDoMapa();
                    }
                    catch { }
                }
            }
            catch { }
        }
        catch
        {
            if (Zebug.Zebugar)
                Zebug.LogError("falhou mods de skin no carregamento");
        }
    }
}
