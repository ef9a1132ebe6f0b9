/*
 * An older sign switcher that keeps sign textures in an array of destination entries, and
 * TrocaItinerarioAutomatico only ever writes entry 0. It fills entry 0 from Resources when the
 * "letreiro" pref is -1, or from PNG files under persistentDataPath/dest/<id>/ otherwise. When a
 * custom load fails, it falls back to the built-in sign. Update lets Home and End pick an entry
 * and cycles the digital sign renderers through that entry's textures on a timer.
 */
using UnityEngine;

public class TrocaItinerarioOld : MonoBehaviour
{
    [Header("CONFIGURACOES DO LETREIRO")]
    public bool usarLetreiroDigital = true;
    public float changeInterval = 2.33f;
    public bool usarLetreiroLona = false;
    public bool usarCapelinhaDigital = false;
    public bool usarCapelinhaPVC = false;

    [Header("DEFINICOES DOS DESTINOS")]
    public DestinoLetreiro[] destinosLetreiro;

    [Header("PECAS 3D DOS LETREIROS")]
    public Renderer[] meshsLetreiros;
    /// <summary>
    /// Entry picked with Home and End; an out-of-range value resets to 0.
    /// </summary>
    private int indiceLetreiro = 0;

    [System.Serializable]
    public class DestinoLetreiro
    {
        public Texture[] texturasLetreiro;      //Letreiro digital
        public Texture texturaLetreiroLona;     //Letreiro de lona (coluna lateral esquerda)
        public Texture texturaCapelinhaDigital; //Capelinha digital
        public Texture texturaCapelinhaPVC;     //Capelinha PVC(lisa)
    }

    private int indexAtual = 0;

    public void TrocaItinerarioAutomatico()
    {
        // -1 selects the built-in sign; any other value selects the custom folder of that number.
        int newIndex = CyveviaPrefs.GetInt("letreiro", -1);

        if (newIndex == -1)
        {
            try
            {
                string s = "imgsLetreiros/" + CyveviaPrefs.GetString("mapa", "") + "/" + CyveviaPrefs.GetString("entrypoint", "") + "/";

                if (usarLetreiroDigital)
                {
                    destinosLetreiro[0].texturasLetreiro[0] = null;
                    destinosLetreiro[0].texturasLetreiro[1] = null;
                    destinosLetreiro[0].texturasLetreiro[2] = null;

                    destinosLetreiro[0].texturasLetreiro[0] = Resources.Load(s + "1") as Texture;
                    destinosLetreiro[0].texturasLetreiro[1] = Resources.Load(s + "2") as Texture;
                    destinosLetreiro[0].texturasLetreiro[2] = Resources.Load(s + "3") as Texture;
                }

                if (usarLetreiroLona)
                {
                    destinosLetreiro[0].texturaLetreiroLona = null;
                    destinosLetreiro[0].texturaLetreiroLona = Resources.Load(s + "lona") as Texture;
                }

                if (usarCapelinhaDigital)
                {
                    destinosLetreiro[0].texturaCapelinhaDigital = null;
                    // In this class the built-in capelinha resources are named capelaDigital and
                    // capelaPVC.
                    destinosLetreiro[0].texturaCapelinhaDigital = Resources.Load(s + "capelaDigital") as Texture;
                }

                if (usarCapelinhaPVC)
                {
                    destinosLetreiro[0].texturaCapelinhaPVC = null;
                    destinosLetreiro[0].texturaCapelinhaPVC = Resources.Load(s + "capelaPVC") as Texture;
                }
            }
            catch { }
        }
        else
        {
            string caminho = Application.persistentDataPath + "/dest/" + newIndex.ToString() + "/";

            if (usarLetreiroDigital)
            {
                try
                {
                    //Destroi as texturas anteriores na memoria ram pra nao dar erro no carregamento seguinte, e o programa continuar funcionando, caso contrario dá um erro depois de trocar o letreiro várias vezes! ;)
                    try
                    {
                        // Old textures are destroyed only when the new id is above 0, and before
                        // the new files are read, so a failed load leaves entry 0 pointing at
                        // destroyed textures until the fallback replaces them.
                        if (newIndex > 0)
                        {
                            Destroy(destinosLetreiro[0].texturasLetreiro[0]);
                            Destroy(destinosLetreiro[0].texturasLetreiro[1]);
                            Destroy(destinosLetreiro[0].texturasLetreiro[2]);
                        }
                    }
                    catch { }

                    //PrimeiroSegmento novo
                    try
                    {
                        byte[] bytesPrimeiroSegmento = System.IO.File.ReadAllBytes(caminho + "1.png");
                        Texture2D TexturePrimeiroSegmento = null;
                        TexturePrimeiroSegmento = new Texture2D(1, 1, TextureFormat.RGB24, false);
                        TexturePrimeiroSegmento.LoadImage(bytesPrimeiroSegmento);

                        //SegundoSegmento novo        
                        byte[] bytesSegundoSegmento = System.IO.File.ReadAllBytes(caminho + "2.png");
                        Texture2D TextureSegundoSegmento = null;
                        TextureSegundoSegmento = new Texture2D(1, 1, TextureFormat.RGB24, false);
                        TextureSegundoSegmento.LoadImage(bytesSegundoSegmento);


                        //TerceiroSegmento novo        
                        byte[] bytesTerceiroSegmento = System.IO.File.ReadAllBytes(caminho + "3.png");
                        Texture2D TextureTerceiroSegmento = null;
                        TextureTerceiroSegmento = new Texture2D(1, 1, TextureFormat.RGB24, false);
                        TextureTerceiroSegmento.LoadImage(bytesTerceiroSegmento);

                        destinosLetreiro[0].texturasLetreiro[0] = null;
                        destinosLetreiro[0].texturasLetreiro[1] = null;
                        destinosLetreiro[0].texturasLetreiro[2] = null;

                        destinosLetreiro[0].texturasLetreiro[0] = TexturePrimeiroSegmento;
                        destinosLetreiro[0].texturasLetreiro[1] = TextureSegundoSegmento;
                        destinosLetreiro[0].texturasLetreiro[2] = TextureTerceiroSegmento;
                    }
                    catch
                    {
                        //Libera a memoria ram pra poder processar a proxima operação.
                        System.GC.Collect();
                        Resources.UnloadUnusedAssets();
                        // Rethrowing passes the failure to the outer catch, which falls back to
                        // the built-in sign.
                        throw;
                    }
                }
                catch
                {
                    //Libera a memoria ram pra poder processar a proxima operação.
                    System.GC.Collect();
                    Resources.UnloadUnusedAssets();
                    // With the pref reset to -1, the recursive call takes the built-in branch
                    // instead of retrying the failing folder.
                    CyveviaPrefs.SetInt("letreiro", -1);
                    TrocaItinerarioAutomatico();
                }
            }
        }

    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Home))
        {
            indiceLetreiro++;
        }
        else if (Input.GetKeyUp(KeyCode.End))
        {
            indiceLetreiro--;
        }


        // Example with two entries: Home at entry 1 gives 2, which resets to 0; End at entry 0
        // gives -1, which also resets to 0.
        if (indiceLetreiro < 0 || indiceLetreiro >= destinosLetreiro.Length)
        {
            indiceLetreiro = 0;
        }

        if (destinosLetreiro[indiceLetreiro].texturasLetreiro.Length == 0)
        {
            return;
        }

        int newIndex = Mathf.FloorToInt(Time.time / changeInterval);
        // The phase is play time over changeInterval, floored and taken modulo the entry's texture
        // count; with 2 textures and 2.33 s, 5.0 s gives 2 % 2 = 0.
        newIndex = newIndex % destinosLetreiro[indiceLetreiro].texturasLetreiro.Length;

        // indexAtual is shared by all entries, so after switching entries the new entry's texture
        // appears only once the phase number changes.
        if (newIndex != indexAtual)
        {
            indexAtual = newIndex;

            try
            {
                foreach (Renderer r in meshsLetreiros)
                {
                    try
                    {
                        r.material.mainTexture = destinosLetreiro[indiceLetreiro].texturasLetreiro[newIndex];
                    }
                    catch { }
                }
            }
            catch { }
        }
    }
}
