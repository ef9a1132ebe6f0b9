/*
 * Loads the destination sign textures for a bus and puts them on its sign renderers.
 * TrocaItinerarioAutomatico reads the saved "letreiro" id and frees the textures of an earlier
 * custom sign. It then fills the texture fields from built-in assets when the id is -1, taken from
 * Resources or from a map mod folder, and otherwise from PNG files under
 * persistentDataPath/dest/<id>/. Every kind except the digital sign goes onto its renderers at
 * once, and Update later cycles the digital sign renderers through its three phases on a timer.
 * LigaDesligaLetreiros turns sign lighting on or off, and both loaders also set the static
 * intercity and out-of-service flags on CyveviaMobileControls.
 */
using UnityEngine;
public class TrocaItinerario : MonoBehaviour
{
    [Header("CONFIGURACOES DO LETREIRO")]
    public bool usarLetreiroDigital = true;
    /// <summary>
    /// Seconds each of the three digital sign phases stays on screen before Update moves to the
    /// next one.
    /// </summary>
    public float changeInterval = 2.33f;
    /// <summary>
    /// The three canvas kinds are a whole canvas, line only and destination only; each has its own
    /// texture field and renderer array.
    /// </summary>
    public bool usarLetreiroLonaInteiro = false;
    public bool usarLetreiroLonaSoLinha = false;
    public bool usarLetreiroLonaSoDestino = false;
    public bool usarCapelinhaDigital = false;
    public bool usarCapelinhaPVC = false;
    public bool usarPlaca1 = false;
    public bool usarPlaca2 = false;
    public bool usarPlaca3 = false;
    /// <summary>
    /// Scroll panel renderers are also shown or hidden by LigaDesligaLetreiros, like the digital
    /// sign.
    /// </summary>
    public bool useScrollPanel1 = false;
    public bool useScrollPanel2 = false;
    public bool useScrollPanel3 = false;

    [Header("TEXTURAS DOS DESTINOS")]
    public Texture letreiroDigitalFase1, letreiroDigitalFase2, letreiroDigitalFase3;
    public Texture letreiroLonaUnificado, letreiroLonaSoLinha, letreiroLonaSoDestino;
    public Texture capelinhaDigital, capelinhaPVC;
    public Texture placa1,placa2,placa3;
    public Texture scrollPanel1,scrollPanel2,scrollPanel3;

    [Header("PECAS 3D DOS LETREIROS")]
    public Renderer[] meshsLetreiros;
    /// <summary>
    /// Each renderer array pairs with the texture field of the same kind; every renderer in it
    /// receives that one texture.
    /// </summary>
    public Renderer[] meshsLetreirosLonasInteiros;
    public Renderer[] meshsLetreirosLonaSoLinha;
    public Renderer[] meshsLetreirosLonaSoDestinos;
    public Renderer[] meshsCapelinhasDigitais;
    public Renderer[] meshsCapelinhasPVC;
    public Renderer[] meshsPlacas1,meshsPlacas2,meshsPlacas3;
    public Renderer[] meshesScrollPanel1,meshesScrollPanel2,meshesScrollPanel3;
    /// <summary>
    /// Phase last applied by Update (0 to 2); it starts at 0, so Update assigns nothing until the
    /// clock first reaches phase 1.
    /// </summary>
    private int indexAtual = 0;
    /// <summary>
    /// Id of the sign now shown: -1 for the built-in sign, otherwise the folder number under dest;
    /// DestroyLetreiros checks it.
    /// </summary>
    private int idLetreiroSalvo = -1;
    /// <summary>
    /// Id in effect before the latest switch, used by TrocaItinerarioAutomatico to decide whether
    /// to free textures.
    /// </summary>
    private int idLetreiroSalvoAnterior = -1;

    void Awake()
    {
        // With plates turned off globally, the plate flags are cleared here, before any load, so
        // both loaders skip plate textures, and the plate renderers are hidden.
        if (!CyveviaMobileControls.usarPlacas)
        {
            usarPlaca1 = false;
            usarPlaca2 = false;
            usarPlaca3 = false;

            // One try covers all three loops, so an exception in one of them, such as a null array
            // or a null renderer, skips the loops after it.
            try
            {
                foreach(Renderer r in meshsPlacas1)
                {
                    r.enabled = false;
                }
                foreach (Renderer r in meshsPlacas2)
                {
                    r.enabled = false;
                }
                foreach (Renderer r in meshsPlacas3)
                {
                    r.enabled = false;
                }
            }
            catch
            { }
        }
    }

    /// <summary>
    /// Loads the built-in sign for the current map and entrypoint. Without a map mod, assets come
    /// from Resources under imgsLetreiros/&lt;mapa&gt;/&lt;entrypoint&gt;/; with one, PNG files
    /// come from the mod's sign folder through CyveviaUtils.CarregaTextura. Example: mapa "A" and
    /// entrypoint "2" make the first digital phase load from imgsLetreiros/A/2/1.
    /// </summary>
    private void ConfiguraLetreiroEmbutido()
    {
        // This flag chooses between mod files on disk and packaged Resources for every kind below.
        bool usaMod = GerenciaTiles.ehModMapaStatic;
        string s = "imgsLetreiros/" + CyveviaPrefs.GetString("mapa", "") + "/" + CyveviaPrefs.GetString("entrypoint", "") + "/";
        string modsFolder = "";

        if (usaMod)
        {
            // The mod sign folder is the mod base path plus the entrypoint; the two marker files
            // only have to exist, and their contents are not read.
            modsFolder = GerenciaModMapa1.pastaBaseDosLetreiros + CyveviaPrefs.GetString("entrypoint", "") + "/";
            CyveviaMobileControls.ehLetreiroRodoviario = System.IO.File.Exists(modsFolder + "intercity.txt");
            CyveviaMobileControls.ehLetreiroReservado = System.IO.File.Exists(modsFolder + "outofservice.txt");
        }
        else
        {
            // Built-in markers are any Resources asset named intercity or outofservice in the sign
            // path; a non-null load sets the flag.
            CyveviaMobileControls.ehLetreiroRodoviario = Resources.Load(s + "intercity") != null;
            CyveviaMobileControls.ehLetreiroReservado = Resources.Load(s + "outofservice") != null;
        }

        //----------------TEXTURAS DO LETREIRO DIGITAL
        if (usarLetreiroDigital)
        {
            // Digital textures are only stored here; Update puts them on the renderers at the next
            // phase change.
            try
            {
                if (usaMod)
                {
                    letreiroDigitalFase1 = CyveviaUtils.CarregaTextura(modsFolder + "1.png", false);
                    letreiroDigitalFase2 = CyveviaUtils.CarregaTextura(modsFolder + "2.png", false);
                    letreiroDigitalFase3 = CyveviaUtils.CarregaTextura(modsFolder + "3.png", false);
                }
                else
                {
                    // A missing resource makes Resources.Load return null, so that phase field
                    // becomes null.
                    letreiroDigitalFase1 = Resources.Load(s + "1") as Texture;
                    letreiroDigitalFase2 = Resources.Load(s + "2") as Texture;
                    letreiroDigitalFase3 = Resources.Load(s + "3") as Texture;
                }
            }
            catch { }
        }

        //----------------TEXTURAS DA LONA

        if (usarLetreiroLonaInteiro)
        {
            // The outer try skips applying when loading throws, so the renderers keep their
            // previous texture; the inner try keeps one failing renderer, such as a null entry,
            // from stopping the rest.
            try
            {
                if (usaMod)
                {
                    letreiroLonaUnificado = CyveviaUtils.CarregaTextura(modsFolder + "lona.png", false);
                }
                else
                {
                    letreiroLonaUnificado = Resources.Load(s + "lona") as Texture;
                }

                foreach (Renderer r in meshsLetreirosLonasInteiros)
                {
                    try
                    {
                        // Renderer.material gives this renderer its own material instance, so the
                        // change does not spread to other objects sharing the material.
                        r.material.mainTexture = letreiroLonaUnificado;
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (usarLetreiroLonaSoDestino)
        {
            // Same load-then-apply pattern, with the resource or file name lonaDestino.
            try
            {
                if (usaMod)
                {
                    letreiroLonaSoDestino = CyveviaUtils.CarregaTextura(modsFolder + "lonaDestino.png", false);
                }
                else
                {
                    letreiroLonaSoDestino = Resources.Load(s + "lonaDestino") as Texture;
                }

                foreach (Renderer r in meshsLetreirosLonaSoDestinos)
                {
                    try
                    {
                        r.material.mainTexture = letreiroLonaSoDestino;
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (usarLetreiroLonaSoLinha)
        {
            // Same pattern for the line-only canvas, named lonaLinha.
            try
            {
                if (usaMod)
                {
                    letreiroLonaSoLinha = CyveviaUtils.CarregaTextura(modsFolder + "lonaLinha.png", false);
                }
                else
                {
                    letreiroLonaSoLinha = Resources.Load(s + "lonaLinha") as Texture;
                }

                foreach (Renderer r in meshsLetreirosLonaSoLinha)
                {
                    try
                    {
                        r.material.mainTexture = letreiroLonaSoLinha;
                    }
                    catch { }
                }
            }
            catch { }
        }

        //----------------CAPELINHAS

        if (usarCapelinhaDigital)
        {
            // Same pattern for the digital capelinha, named capelinhaDigital; LigaDesligaLetreiros
            // also toggles these renderers.
            try
            {
                if (usaMod)
                {
                    capelinhaDigital = CyveviaUtils.CarregaTextura(modsFolder + "capelinhaDigital.png", false);
                }
                else
                {
                    capelinhaDigital = Resources.Load(s + "capelinhaDigital") as Texture;
                }

                foreach (Renderer r in meshsCapelinhasDigitais)
                {
                    try
                    {
                        r.material.mainTexture = capelinhaDigital;
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (usarCapelinhaPVC)
        {
            // Same pattern for the PVC capelinha, named capelinhaPVC; these renderers are never
            // toggled by LigaDesligaLetreiros.
            try
            {
                if (usaMod)
                {
                    capelinhaPVC = CyveviaUtils.CarregaTextura(modsFolder + "capelinhaPVC.png", false);
                }
                else
                {
                    capelinhaPVC = Resources.Load(s + "capelinhaPVC") as Texture;
                }

                foreach (Renderer r in meshsCapelinhasPVC)
                {
                    try
                    {
                        r.material.mainTexture = capelinhaPVC;
                    }
                    catch { }
                }
            }
            catch { }
        }

        //----------------PLACAS DESTINOS (Diferente do letreiro digital, agora podemos mostrar as placas 3d no onibus)

        if (usarPlaca1)
        {
            // Awake may already have cleared usarPlaca1 when plates are off globally, and then
            // this block never runs.
            try
            {
                if (usaMod)
                {
                    placa1 = CyveviaUtils.CarregaTextura(modsFolder + "placa1.png", false);
                }
                else
                {
                    placa1 = Resources.Load(s + "placa1") as Texture;
                }

                foreach (Renderer r in meshsPlacas1)
                {
                    try
                    {
                        r.material.mainTexture = placa1;
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (usarPlaca2)
        {
            try
            {
                if (usaMod)
                {
                    placa2 = CyveviaUtils.CarregaTextura(modsFolder + "placa2.png", false);
                }
                else
                {
                    placa2 = Resources.Load(s + "placa2") as Texture;
                }

                foreach (Renderer r in meshsPlacas2)
                {
                    try
                    {
                        r.material.mainTexture = placa2;
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (usarPlaca3)
        {
            try
            {
                if (usaMod)
                {
                    placa3 = CyveviaUtils.CarregaTextura(modsFolder + "placa3.png", false);
                }
                else
                {
                    placa3 = Resources.Load(s + "placa3") as Texture;
                }

                foreach (Renderer r in meshsPlacas3)
                {
                    try
                    {
                        r.material.mainTexture = placa3;
                    }
                    catch { }
                }
            }
            catch { }
        }

        //----------------SCROLL PANEL (NEW WINDOW PANEL UPDATE)

        if (useScrollPanel1)
        {
            // Same pattern for the scroll panels, named scrollPanel1 to scrollPanel3, each applied
            // to its own renderer array.
            try
            {
                if (usaMod)
                {
                    scrollPanel1 = CyveviaUtils.CarregaTextura(modsFolder + "scrollPanel1.png", false);
                }
                else
                {
                    scrollPanel1 = Resources.Load(s + "scrollPanel1") as Texture;
                }


                foreach (Renderer r in meshesScrollPanel1)
                {
                    try
                    {
                        r.material.mainTexture = scrollPanel1;
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (useScrollPanel2)
        {
            try
            {
                if (usaMod)
                {
                    scrollPanel2 = CyveviaUtils.CarregaTextura(modsFolder + "scrollPanel2.png", false);
                }
                else
                {
                    scrollPanel2 = Resources.Load(s + "scrollPanel2") as Texture;
                }


                foreach (Renderer r in meshesScrollPanel2)
                {
                    try
                    {
                        r.material.mainTexture = scrollPanel2;
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (useScrollPanel3)
        {
            try
            {
                if (usaMod)
                {
                    scrollPanel3 = CyveviaUtils.CarregaTextura(modsFolder + "scrollPanel3.png", false);
                }
                else
                {
                    scrollPanel3 = Resources.Load(s + "scrollPanel3") as Texture;
                }


                foreach (Renderer r in meshesScrollPanel3)
                {
                    try
                    {
                        r.material.mainTexture = scrollPanel3;
                    }
                    catch { }
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Loads a custom sign from persistentDataPath/dest/&lt;idLetreiroSalvo&gt;/, reading each kind
    /// from a fixed PNG name: 1.png to 3.png, lona.png, lonaDestino.png, placa1.png,
    /// scrollPanel1.png and so on. Example: id 4 reads .../dest/4/1.png for the first digital
    /// phase.
    /// </summary>
    private void ConfiguraLetreiroPersonalizado()
    {
        string caminho = Application.persistentDataPath + "/dest/" + idLetreiroSalvo.ToString() + "/";

        // The marker files sit in the same folder and set the same static flags as the built-in
        // loader.
        CyveviaMobileControls.ehLetreiroRodoviario = System.IO.File.Exists(caminho + "intercity.txt");
        CyveviaMobileControls.ehLetreiroReservado = System.IO.File.Exists(caminho + "outofservice.txt");
        //----------------NOVAS TEXTURAS DO LETREIRO DIGITAL
        if (usarLetreiroDigital)
        {
            // All three files are read and decoded before any field is set, so a missing 2.png
            // throws from ReadAllBytes and leaves all three phase fields unchanged.
            try
            {
                //PrimeiroSegmento        
                byte[] bytesTexturaPrimeiroSegmento = System.IO.File.ReadAllBytes(caminho + "1.png");
                Texture2D TexturaPrimeiroSegmento = null;
                // The 1x1 size is only a starting size; LoadImage resizes the texture to the PNG's
                // own dimensions.
                TexturaPrimeiroSegmento = new Texture2D(1, 1, TextureFormat.RGB24, false);
                TexturaPrimeiroSegmento.LoadImage(bytesTexturaPrimeiroSegmento);

                //SegundoSegmento        
                byte[] bytesTexturaSegundoSegmento = System.IO.File.ReadAllBytes(caminho + "2.png");
                Texture2D TexturaSegundoSegmento = null;
                TexturaSegundoSegmento = new Texture2D(1, 1, TextureFormat.RGB24, false);
                TexturaSegundoSegmento.LoadImage(bytesTexturaSegundoSegmento);


                //TerceiroSegmento        
                byte[] bytesTexturaTerceiroSegmento = System.IO.File.ReadAllBytes(caminho + "3.png");
                Texture2D TexturaTerceiroSegmento = null;
                TexturaTerceiroSegmento = new Texture2D(1, 1, TextureFormat.RGB24, false);
                TexturaTerceiroSegmento.LoadImage(bytesTexturaTerceiroSegmento);

                letreiroDigitalFase1 = TexturaPrimeiroSegmento;
                letreiroDigitalFase2 = TexturaSegundoSegmento;
                letreiroDigitalFase3 = TexturaTerceiroSegmento;
            }
            catch { }
        }

        //----------------NOVAS TEXTURAS DA LONA

        if (usarLetreiroLonaInteiro)
        {
            try
            {
                // A missing file throws before the field is set, so the canvas renderers keep
                // their previous texture.
                byte[] bytesLetreiroLonaUnificada = System.IO.File.ReadAllBytes(caminho + "lona.png");
                Texture2D TexturaLetreiroLonaUnificada = null;
                TexturaLetreiroLonaUnificada = new Texture2D(1, 1, TextureFormat.RGB24, false);
                TexturaLetreiroLonaUnificada.LoadImage(bytesLetreiroLonaUnificada);

                letreiroLonaUnificado = TexturaLetreiroLonaUnificada;

                foreach (Renderer r in meshsLetreirosLonasInteiros)
                {
                    try
                    {
                        r.material.mainTexture = letreiroLonaUnificado;
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (usarLetreiroLonaSoDestino)
        {
            try
            {
                byte[] bytesLetreiroLonaSoDestino = System.IO.File.ReadAllBytes(caminho + "lonaDestino.png");
                Texture2D TextureLetreiroLonaSoDestino = null;
                TextureLetreiroLonaSoDestino = new Texture2D(1, 1, TextureFormat.RGB24, false);
                TextureLetreiroLonaSoDestino.LoadImage(bytesLetreiroLonaSoDestino);

                letreiroLonaSoDestino = TextureLetreiroLonaSoDestino;

                foreach (Renderer r in meshsLetreirosLonaSoDestinos)
                {
                    try
                    {
                        r.material.mainTexture = letreiroLonaSoDestino;
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (usarLetreiroLonaSoLinha)
        {
            try
            {
                byte[] bytesLetreiroLonaSoLinha = System.IO.File.ReadAllBytes(caminho + "lonaLinha.png");
                Texture2D TextureLetreiroLonaSoLinha = null;
                TextureLetreiroLonaSoLinha = new Texture2D(1, 1, TextureFormat.RGB24, false);
                TextureLetreiroLonaSoLinha.LoadImage(bytesLetreiroLonaSoLinha);

                letreiroLonaSoLinha = TextureLetreiroLonaSoLinha;

                foreach (Renderer r in meshsLetreirosLonaSoLinha)
                {
                    try
                    {
                        r.material.mainTexture = letreiroLonaSoLinha;
                    }
                    catch { }
                }
            }
            catch { }
        }

        //----------------NOVAS TEXTURAS DA CAPELINHA

        if (usarCapelinhaDigital)
        {
            try
            {
                byte[] bytesCapelinhaDigital = System.IO.File.ReadAllBytes(caminho + "capelinhaDigital.png");
                Texture2D TextureCapelinhaDigital = null;
                TextureCapelinhaDigital = new Texture2D(1, 1, TextureFormat.RGB24, false);
                TextureCapelinhaDigital.LoadImage(bytesCapelinhaDigital);

                capelinhaDigital = TextureCapelinhaDigital;

                foreach (Renderer r in meshsCapelinhasDigitais)
                {
                    try
                    {
                        r.material.mainTexture = capelinhaDigital;
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (usarCapelinhaPVC)
        {
            try
            {
                byte[] bytesCapelinhaPVC = System.IO.File.ReadAllBytes(caminho + "capelinhaPVC.png");
                Texture2D TextureCapelinhaPVC = null;
                TextureCapelinhaPVC = new Texture2D(1, 1, TextureFormat.RGB24, false);
                TextureCapelinhaPVC.LoadImage(bytesCapelinhaPVC);

                capelinhaPVC = TextureCapelinhaPVC;

                foreach (Renderer r in meshsCapelinhasPVC)
                {
                    try
                    {
                        r.material.mainTexture = capelinhaPVC;
                    }
                    catch { }
                }
            }
            catch { }
        }

        //----------------NOVAS TEXTURAS DAS PLACAS

        if (usarPlaca1)
        {
            try
            {
                // Plate flags cleared in Awake skip these blocks here as well.
                byte[] bytesPlaca1 = System.IO.File.ReadAllBytes(caminho + "placa1.png");
                Texture2D texturePlaca1 = null;
                texturePlaca1 = new Texture2D(1, 1, TextureFormat.RGB24, false);
                texturePlaca1.LoadImage(bytesPlaca1);

                placa1 = texturePlaca1;

                foreach (Renderer r in meshsPlacas1)
                {
                    try
                    {
                        r.material.mainTexture = placa1;
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (usarPlaca2)
        {
            try
            {
                byte[] bytesPlaca2 = System.IO.File.ReadAllBytes(caminho + "placa2.png");
                Texture2D texturePlaca2 = null;
                texturePlaca2 = new Texture2D(1, 1, TextureFormat.RGB24, false);
                texturePlaca2.LoadImage(bytesPlaca2);

                placa2 = texturePlaca2;

                foreach (Renderer r in meshsPlacas2)
                {
                    try
                    {
                        r.material.mainTexture = placa2;
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (usarPlaca3)
        {
            try
            {
                byte[] bytesPlaca3 = System.IO.File.ReadAllBytes(caminho + "placa3.png");
                Texture2D texturePlaca3 = null;
                texturePlaca3 = new Texture2D(1, 1, TextureFormat.RGB24, false);
                texturePlaca3.LoadImage(bytesPlaca3);

                placa3= texturePlaca3;

                foreach (Renderer r in meshsPlacas3)
                {
                    try
                    {
                        r.material.mainTexture = placa3;
                    }
                    catch { }
                }
            }
            catch { }
        }

        //------NOVAS TEXTURAS DO SCROLL PANEL (NEW WINDOW PANELS SYSTEM UPDATE)

        if (useScrollPanel1)
        {
            try
            {
                // Same read, decode, store and apply steps as the other kinds, for scroll panel 1.
                byte[] bytesScrollPanel1 = System.IO.File.ReadAllBytes(caminho + "scrollPanel1.png");
                Texture2D textureScrollPanel1 = null;
                textureScrollPanel1 = new Texture2D(1, 1, TextureFormat.RGB24, false);
                textureScrollPanel1.LoadImage(bytesScrollPanel1);

                scrollPanel1 = textureScrollPanel1;

                foreach (Renderer r in meshesScrollPanel1)
                {
                    try
                    {
                        r.material.mainTexture = scrollPanel1;
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (useScrollPanel2)
        {
            try
            {
                byte[] bytesScrollPanel2 = System.IO.File.ReadAllBytes(caminho + "scrollPanel2.png");
                Texture2D textureScrollPanel2 = null;
                textureScrollPanel2 = new Texture2D(1, 1, TextureFormat.RGB24, false);
                textureScrollPanel2.LoadImage(bytesScrollPanel2);

                scrollPanel2 = textureScrollPanel2;

                foreach (Renderer r in meshesScrollPanel2)
                {
                    try
                    {
                        r.material.mainTexture = scrollPanel2;
                    }
                    catch { }
                }
            }
            catch { }
        }
        if (useScrollPanel3)
        {
            try
            {
                byte[] bytesScrollPanel3 = System.IO.File.ReadAllBytes(caminho + "scrollPanel3.png");
                Texture2D textureScrollPanel3 = null;
                textureScrollPanel3 = new Texture2D(1, 1, TextureFormat.RGB24, false);
                textureScrollPanel3.LoadImage(bytesScrollPanel3);

                scrollPanel3 = textureScrollPanel3;

                foreach (Renderer r in meshesScrollPanel3)
                {
                    try
                    {
                        r.material.mainTexture = scrollPanel3;
                    }
                    catch { }
                }
            }
            catch { }
        }

        // Runs after all loads so that textures no longer referenced by any field or material can
        // be released.
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Destroys every texture field so that textures created for a custom sign do not pile up
    /// across switches. It acts only while idLetreiroSalvo is 0 or more, and
    /// TrocaItinerarioAutomatico calls it before overwriting that id, so the check sees the sign
    /// being replaced. The fields are not cleared, so they refer to destroyed textures until the
    /// next load sets them.
    /// </summary>
    public void DestroyLetreiros()
    {
        try
        {
            if (idLetreiroSalvo >= 0)
            {
                Destroy(letreiroDigitalFase1);
                Destroy(letreiroDigitalFase2);
                Destroy(letreiroDigitalFase3);
                Destroy(letreiroLonaUnificado);
                Destroy(letreiroLonaSoLinha);
                Destroy(letreiroLonaSoDestino);
                Destroy(capelinhaDigital);
                Destroy(capelinhaPVC);
                Destroy(placa1);
                Destroy(placa2);
                Destroy(placa3);
                Destroy(scrollPanel1);
                Destroy(scrollPanel2);
                Destroy(scrollPanel3);

                // Runs after the destroys so the memory is reclaimed before the next load begins.
                System.GC.Collect();
                Resources.UnloadUnusedAssets();
            }
        }
        catch { }
    }

    /// <summary>
    /// Switches to the sign saved under the "letreiro" pref. The old id is copied, old textures are
    /// freed while idLetreiroSalvo still holds the old id, and only then is the new id read and
    /// loaded. Example: going from custom sign 3 to the built-in sign, the previous id becomes 3,
    /// DestroyLetreiros frees sign 3's textures, the pref gives -1 and ConfiguraLetreiroEmbutido
    /// runs.
    /// </summary>
    public void TrocaItinerarioAutomatico()
    {
        idLetreiroSalvoAnterior = idLetreiroSalvo;
        // A previous id of -1 (built-in) or 0 skips the destroy step.
        if (idLetreiroSalvoAnterior >= 1)
        {
            DestroyLetreiros();
        }

        // -1 is also the default when the pref is absent, so that case loads the built-in sign.
        idLetreiroSalvo = CyveviaPrefs.GetInt("letreiro", -1);
        if (idLetreiroSalvo == -1)
        {
            ConfiguraLetreiroEmbutido();
        }
        else
        {
            ConfiguraLetreiroPersonalizado();
        }

        // Logs the two marker flags just set by either loader, only when Zebug.Zebugar is on.
        if (Zebug.Zebugar) { Zebug.Log("Eh rota rodoviaria: " + CyveviaMobileControls.ehLetreiroRodoviario); }
        if (Zebug.Zebugar) { Zebug.Log("Eh letreiro reservado: " + CyveviaMobileControls.ehLetreiroReservado); }
    }

    /// <summary>
    /// Turns sign lighting on or off. The digital sign, scroll panel and digital capelinha
    /// renderers are shown or hidden; the three canvas kinds stay visible and switch between the
    /// self-illuminated and plain diffuse shaders. PVC capelinha and plate renderers are not
    /// touched.
    /// </summary>
    public void LigaDesligaLetreiros(bool ehPraLigar)
    {
        if (usarLetreiroDigital)
        {
            // The loop shares a single try, so a null renderer stops the rest of this array from
            // being toggled.
            try
            {
                foreach (Renderer r in meshsLetreiros)
                {
                    r.enabled = ehPraLigar;
                }
            }
            catch { }
        }

        if (useScrollPanel1)
        {
            try
            {
                foreach (Renderer r in meshesScrollPanel1)
                {
                    r.enabled = ehPraLigar;
                }
            }
            catch { }
        }

        if (useScrollPanel2)
        {
            try
            {
                foreach (Renderer r in meshesScrollPanel2)
                {
                    r.enabled = ehPraLigar;
                }
            }
            catch { }
        }

        if (useScrollPanel3)
        {
            try
            {
                foreach (Renderer r in meshesScrollPanel3)
                {
                    r.enabled = ehPraLigar;
                }
            }
            catch { }
        }

        if (usarCapelinhaDigital)
        {
            try
            {
                foreach (Renderer r in meshsCapelinhasDigitais)
                {
                    try
                    {
                        r.enabled = ehPraLigar;
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (usarLetreiroLonaInteiro)
        {
            // The whole-canvas loop wraps each renderer in its own try, while the destination-only
            // and line-only loops below share one try each, so there a single failing renderer
            // ends that loop.
            try
            {
                foreach (Renderer r in meshsLetreirosLonasInteiros)
                {
                    try
                    {
                        if (ehPraLigar)
                        {
                            // The shader is looked up by name on every call and for every
                            // renderer.
                            r.material.shader = Shader.Find("Self-Illumin/Diffuse");
                        }
                        else
                        {
                            r.material.shader = Shader.Find("Diffuse");
                        }
                    }
                    catch { }
                }
            }
            catch { }
        }

        if (usarLetreiroLonaSoDestino)
        {
            try
            {
                foreach (Renderer r in meshsLetreirosLonaSoDestinos)
                {
                    if (ehPraLigar)
                    {
                        r.material.shader = Shader.Find("Self-Illumin/Diffuse");
                    }
                    else
                    {
                        r.material.shader = Shader.Find("Diffuse");
                    }
                }
            }
            catch { }
        }

        if (usarLetreiroLonaSoLinha)
        {
            try
            {
                foreach (Renderer r in meshsLetreirosLonaSoLinha)
                {
                    if (ehPraLigar)
                    {
                        r.material.shader = Shader.Find("Self-Illumin/Diffuse");
                    }
                    else
                    {
                        r.material.shader = Shader.Find("Diffuse");
                    }
                }
            }
            catch { }
        }
    }


    /// <summary>
    /// Cycles the digital sign through its three phases. The phase comes from total play time, not
    /// from a frame count: Time.time / changeInterval is floored and taken modulo 3. Example with
    /// 2.33 s: at 5.0 s, 5.0/2.33 ≈ 2.15 gives 2, the third phase; at 7.0 s, about 3.004 gives 3 %
    /// 3 = 0, the first phase.
    /// </summary>
    void Update()
    {
        // While the internal camera is active nothing is updated; on return the phase jumps to
        // whatever the clock gives, so phases can be skipped.
        if (CyveviaMobileControls.ehCameraInterna) { return; }

        if (usarLetreiroDigital)
        {
            int newIndex = Mathf.FloorToInt(Time.time / changeInterval);
            newIndex = newIndex % 3;

            // Textures are reassigned only when the phase changes, not every frame, so a newly
            // loaded sign appears at the next phase boundary, up to changeInterval seconds later.
            if (newIndex != indexAtual)
            {
                indexAtual = newIndex;

                foreach (Renderer r in meshsLetreiros)
                {
                    try
                    {
                        switch (newIndex)
                        {
                            case 0:
                                r.material.mainTexture = letreiroDigitalFase1;
                                break;

                            case 1:
                                r.material.mainTexture = letreiroDigitalFase2;
                                break;

                            case 2:
                                r.material.mainTexture = letreiroDigitalFase3;
                                break;
                        }
                    }
                    catch { }
                }
            }
        }
    }
}
