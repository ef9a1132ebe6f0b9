/*
 * Fills each skin group with textures from a folder named after nomeDoBus, loaded in Awake from
 * either the map mod's skin folder or the per-map skinsAI folder. Afterwards, TrocaSkin_AI objects
 * in the scene that have not applied a skin yet apply one. The map-mod source wins when both
 * static switches are on.
 */
using UnityEngine; 
using System.IO;
using System.Collections.Generic;

public class CyveviaSkinManagerV2 : MonoBehaviour
{

    [System.Serializable]
    public class skinsDoBusao
    {
        public Texture[] skins;
    }

    /// <summary>
    /// Tem que ser exatamente igual ao nome da pasta do mod e do catalog do carro
    /// </summary>
    public string nomeDoBus;

    public skinsDoBusao[] grupoDeSkins;

    void Awake()
    {
        // A map mod loads its skins whatever the traffic setting says. Otherwise loading happens
        // only when traffic skin mods are enabled.
        if(GerenciaTiles.ehModMapaStatic)
            CarregaSkinsDosMods(true);
        else
        if(CyveviaMobileControls.usarModsDeSkinsNoTrafego)
            CarregaSkinsDosMods(false);
    }

    public List<string> PegaTodasAsImgsDaPasta(string caminho)
    {
        List<string> imgs = new List<string>();
        DirectoryInfo dirInfo = new DirectoryInfo(caminho);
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
                // Each path goes to CyveviaUtils.CarregaTextura. An exception there logs and skips
                // that file, so the array may hold fewer textures than paths.
                Texture2D newTexture = CyveviaUtils.CarregaTextura(texPath,true);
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

    void CarregaSkinsDosMods(bool ehModMapa)
    {
        string atualMapa = CyveviaPrefs.GetString("mapa","Aricanduva");
        try
        {
            for (int i = 0; i < grupoDeSkins.Length; i++)
            {
                List<string> arquivos = null;

                // For group 1 the path is pastaBaseDasSkins/1/<nomeDoBus> for a map mod, or
                // persistentDataPath/skinsAI/<mapa>/1/<nomeDoBus> otherwise.
                if (ehModMapa)
                    arquivos = new List<string>(PegaTodasAsImgsDaPasta(GerenciaModMapa1.pastaBaseDasSkins + "/" + i.ToString() + "/" + nomeDoBus));
                else
                    arquivos = new List<string>(PegaTodasAsImgsDaPasta(Application.persistentDataPath + "/skinsAI/" + atualMapa + "/" + i.ToString() + "/" + nomeDoBus));

                // A group whose folder has no images keeps the textures set in the Inspector.
                if (arquivos.Count > 0)
                    grupoDeSkins[i].skins = CarregaTodasEssasImagens(arquivos);
            }

            try
            {
                // This is reached only if no exception escaped the loading loop. A failing bus is
                // skipped and the loop moves on.
                Object[] trafecozinho = FindObjectsOfType(typeof(TrocaSkin_AI));
                foreach(TrocaSkin_AI tAI in trafecozinho)
                {
                    try
                    {
                        if (!tAI.jaAplicouSkin)
                            tAI.AlteraSkinDoMapa();
                    }
                    catch { }
                }
            }
            catch{}
        }
        catch
        {
            if (Zebug.Zebugar)
                Zebug.LogError("falhou mods de skin no carregamento");
        }
    }
}
