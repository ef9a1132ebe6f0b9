/*
 * Applies a bus skin texture to a set of body renderers, and to a second set for the trailer when
 * usarTrailer1 is on. Start reads the bus and skin names from CyveviaPrefs, builds both a
 * Resources path and a device-folder path, then calls AlteraSkinDoBusao, which picks one source by
 * the usarSkinEmbutida pref. Each loader swaps the main texture per renderer, then picks the
 * Standard shader when CyveviaMobileControls.usarReflexos is set, or the Diffuse shader otherwise.
 */
using System.IO;
using UnityEngine;

public class carregaSkin : MonoBehaviour {

    /// <summary>
    /// Body renderers; touching .material on each gives that renderer its own material instance, so
    /// changes do not spread to other objects sharing the asset.
    /// </summary>
    public Renderer[] pecasPraMudarSkin;
    public Renderer[] pecasPraMudarSkinT1;
    public bool usarTrailer1;

    private string nomeDoOnibus;
    private string nomeDaTextura;//millenniumpbc.jpg
    private string caminhoDaTexturaCompleta;
    /// <summary>
    /// The t1_ paths below are only assigned when usarTrailer1 is set, and only read under the same
    /// flag.
    /// </summary>
    private string caminhoDaTexturaCompletaT1;
    private string pastaDaSkinNoAparelho;
    private string arquivoDaSkinNoAparelho;
    private string caminhoArquivoSkinDaPasta;
    private string caminhoArquivoSkinDaPastaT1;
    private Shader shaderStandard;
    private Shader shaderLegacy;


    void Start()
    {
        shaderStandard = Shader.Find("Standard");
        shaderLegacy = Shader.Find("Diffuse");
        nomeDoOnibus = CyveviaPrefs.GetString("bus", "pbc");
        nomeDaTextura = CyveviaPrefs.GetString("skin", "default");
        // Example: bus pbc and skin default give onibus/pbc/skins/default, a Resources path
        // without extension; the trailer path becomes onibus/pbc/skins/t1_default.
        caminhoDaTexturaCompleta = "onibus/" + nomeDoOnibus + "/skins/" + nomeDaTextura;
        if (usarTrailer1)
        {
            caminhoDaTexturaCompletaT1 = "onibus/" + nomeDoOnibus + "/skins/t1_" + nomeDaTextura;
        }       
        arquivoDaSkinNoAparelho = CyveviaPrefs.GetString("skinDaPasta", "");
        // Example: with skinDaPasta set to azul.png the body file is
        // persistentDataPath/skins/pbc/azul.png and the trailer file is t1_azul.png in the same
        // folder.
        pastaDaSkinNoAparelho = Application.persistentDataPath + "/skins/" + nomeDoOnibus + "/";
        caminhoArquivoSkinDaPasta = pastaDaSkinNoAparelho + arquivoDaSkinNoAparelho;
        if (usarTrailer1)
        {
            caminhoArquivoSkinDaPastaT1 = pastaDaSkinNoAparelho + "t1_" + arquivoDaSkinNoAparelho;
        }
        AlteraSkinDoBusao();
    }

    /// <summary>
    /// Public so it can be called again, but it reuses the paths built in Start, so pref changes
    /// made after Start are not picked up.
    /// </summary>
    public void AlteraSkinDoBusao()
    {
        // A missing pref counts as 1, so the built-in Resources skin is the default; any other
        // value reads the file from the device folder.
        if (CyveviaPrefs.GetInt("usarSkinEmbutida", 1) == 1)
        {
            AlteraSkinEmbutida();
        }
        else
        {
            AlteraSkinDaPasta();
        }
    }


    private void AlteraSkinDaPasta()
    {
        Texture2D skinTexture;
        // Reading and decoding sit outside the per-renderer try, so a failed read throws out of
        // this method before any renderer is changed.
        var pngData = System.IO.File.ReadAllBytes(caminhoArquivoSkinDaPasta);
        skinTexture = new Texture2D(1, 1, TextureFormat.RGB24, false);
        // LoadImage decodes the PNG or JPG bytes and resizes the 1x1 placeholder to the image's
        // real size.
        skinTexture.LoadImage(pngData);
        if (skinTexture)
        {
            for (int i = 0; i < pecasPraMudarSkin.Length; i++)
            {
                // An exception on one renderer, such as a null array entry, is swallowed so the
                // remaining renderers still get the skin.
                try
                {
                    pecasPraMudarSkin[i].material.mainTexture = null;
                    pecasPraMudarSkin[i].material.mainTexture = skinTexture;
                    if (CyveviaMobileControls.usarReflexos)
                    {
                        // Reflections on: Standard shader with metallic 0 and glossiness 1 gives a
                        // fully smooth, non-metallic surface.
                        pecasPraMudarSkin[i].material.shader = shaderStandard;
                        pecasPraMudarSkin[i].material.EnableKeyword("_Metallic");
                        pecasPraMudarSkin[i].material.EnableKeyword("_Glossiness");
                        pecasPraMudarSkin[i].material.SetFloat("_Metallic", 0f);
                        pecasPraMudarSkin[i].material.SetFloat("_Glossiness", 1f);
                    }
                    else
                    {
                        pecasPraMudarSkin[i].material.shader = shaderLegacy;
                    }
                }
                catch
                {

                }

            }
        }
        // The trailer goes through the same steps with its own file and renderer array.
        if (usarTrailer1)
        {
            //TRAILER
            Texture2D skinTexture1;
            var pngDataT1 = System.IO.File.ReadAllBytes(caminhoArquivoSkinDaPastaT1);
            skinTexture1 = new Texture2D(1, 1, TextureFormat.RGB24, false);
            skinTexture1.LoadImage(pngDataT1);
            if (skinTexture1)
            {
                for (int i = 0; i < pecasPraMudarSkinT1.Length; i++)
                {
                    try
                    {
                        pecasPraMudarSkinT1[i].material.mainTexture = null;
                        pecasPraMudarSkinT1[i].material.mainTexture = skinTexture1;
                        if (CyveviaMobileControls.usarReflexos)
                        {
                            pecasPraMudarSkinT1[i].material.shader = shaderStandard;
                            pecasPraMudarSkinT1[i].material.EnableKeyword("_Metallic");
                            pecasPraMudarSkinT1[i].material.EnableKeyword("_Glossiness");
                            pecasPraMudarSkinT1[i].material.SetFloat("_Metallic", 0f);
                            pecasPraMudarSkinT1[i].material.SetFloat("_Glossiness", 1f);
                        }
                        else
                        {
                            pecasPraMudarSkinT1[i].material.shader = shaderLegacy;
                        }
                    }
                    catch
                    {

                    }

                }
            }
            //TRAILER
        }
    }

    private void AlteraSkinEmbutida()
    {
        // The as cast yields null when the asset is missing or not a texture, and the check below
        // then leaves every body renderer unchanged.
        Texture skinEscolhida = Resources.Load(caminhoDaTexturaCompleta) as Texture;
        if (skinEscolhida)
        {
            for (int i = 0; i < pecasPraMudarSkin.Length; i++)
            {
                try
                {
                    pecasPraMudarSkin[i].material.mainTexture = null;
                    pecasPraMudarSkin[i].material.mainTexture = skinEscolhida;
                    if (CyveviaMobileControls.usarReflexos)
                    {
                        pecasPraMudarSkin[i].material.shader = shaderStandard;
                        pecasPraMudarSkin[i].material.EnableKeyword("_Metallic");
                        pecasPraMudarSkin[i].material.EnableKeyword("_Glossiness");
                        pecasPraMudarSkin[i].material.SetFloat("_Metallic", 0f);
                        pecasPraMudarSkin[i].material.SetFloat("_Glossiness", 1f);
                    }
                    else
                    {
                        pecasPraMudarSkin[i].material.shader = shaderLegacy;
                    }
                }
                catch
                {

                }

            }
        }
        // The trailer skin is loaded separately; a missing trailer texture leaves the trailer
        // untouched even when the body skin was applied.
        if (usarTrailer1)
        {
            //TRAILER
            Texture skinEscolhidaT1 = Resources.Load(caminhoDaTexturaCompletaT1) as Texture;
            if (skinEscolhidaT1)
            {
                for (int i = 0; i < pecasPraMudarSkinT1.Length; i++)
                {
                    try
                    {
                        pecasPraMudarSkinT1[i].material.mainTexture = null;
                        pecasPraMudarSkinT1[i].material.mainTexture = skinEscolhidaT1;
                        if (CyveviaMobileControls.usarReflexos)
                        {
                            pecasPraMudarSkinT1[i].material.shader = shaderStandard;
                            pecasPraMudarSkinT1[i].material.EnableKeyword("_Metallic");
                            pecasPraMudarSkinT1[i].material.EnableKeyword("_Glossiness");
                            pecasPraMudarSkinT1[i].material.SetFloat("_Metallic", 0f);
                            pecasPraMudarSkinT1[i].material.SetFloat("_Glossiness", 1f);
                        }
                        else
                        {
                            pecasPraMudarSkinT1[i].material.shader = shaderLegacy;
                        }
                    }
                    catch
                    {

                    }

                }
            }
            //TRAILER
        }
    }

    /// <summary>
    /// Preview only: applies the texture to the body renderers, not the trailer, always with the
    /// Standard shader, without setting metallic or glossiness or reading usarReflexos.
    /// </summary>
    public void AlteraSkinDemonstracao(Texture texturaDemo)
    {
        if (texturaDemo)
        {
            for (int i = 0; i < pecasPraMudarSkin.Length; i++)
            {
                try
                {
                    pecasPraMudarSkin[i].material.mainTexture = null;
                    pecasPraMudarSkin[i].material.mainTexture = texturaDemo;
                    pecasPraMudarSkin[i].material.shader = shaderStandard;
                }
                catch
                {

                }
            }
        }
    }


}
