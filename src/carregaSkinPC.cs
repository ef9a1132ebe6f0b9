/*
 * Applies a skin texture to a set of renderers. At start it loads an image file from the skins
 * folder under persistent data, if that file exists. After that, releasing PageUp or PageDown
 * cycles the renderers through built-in textures. A static helper loads any image file into a new
 * texture.
 */
using System.IO;
using UnityEngine;


public class carregaSkinPC : MonoBehaviour {

    public Renderer[] pecasPraMudarSkin;
    public Texture[] texturasEmbutidas;
    private int texturaEmbutidaAtual = 0;
    public string nomeDaTextura = "millenniumpbc.jpg";
    private string caminhoDaTexturaCompleta;



    // Use this for initialization
    void Start () {

        // With no file at this path, Start leaves every renderer unchanged.
        caminhoDaTexturaCompleta = Application.persistentDataPath + "/skins/" + nomeDaTextura;

        if (File.Exists(caminhoDaTexturaCompleta))
        {
            Texture2D skinHolder = new Texture2D(4, 4, TextureFormat.DXT1, false);
            string url = "file://" + caminhoDaTexturaCompleta;
            WWW www = new WWW(url);
            // Busy-waits on the main thread until the request finishes, so the frame stalls for
            // the whole read.
            while (!www.isDone) { }
            www.LoadImageIntoTexture(skinHolder);


            for (int i = 0; i < pecasPraMudarSkin.Length; i++)
            {
                // Reading .material gives each renderer its own material instance, so the shared
                // material asset keeps its texture.
                pecasPraMudarSkin[i].material.mainTexture = skinHolder;
            }
        }

    }

	// Update is called once per frame
	void Update () {

        if (Input.GetKeyUp(KeyCode.PageUp))
        {
            AlteraTexturaEmbutida(1);
        }
        else if (Input.GetKeyUp(KeyCode.PageDown))
        {
            AlteraTexturaEmbutida(-1);
        }
    }

    void AlteraTexturaEmbutida(int maisOuMenos = 1)
    {
        texturaEmbutidaAtual += maisOuMenos;
        // Both ends reset to 0. With 3 textures, index 2 plus 1 gives 3, which resets to 0; index
        // 0 minus 1 gives -1, which also resets to 0 rather than 2. With an empty array, the index
        // becomes 0 and the read below throws once any renderer is listed.
        if (texturaEmbutidaAtual >= texturasEmbutidas.Length || texturaEmbutidaAtual < 0)
        {
            texturaEmbutidaAtual = 0;
        }

        foreach (Renderer r in pecasPraMudarSkin)
        {
            r.material.mainTexture = texturasEmbutidas[texturaEmbutidaAtual];
        }
    }

    public static Texture2D CarregaTextura(string filePath)
    {
        Texture2D tex = null;

        if (File.Exists(filePath))
        {
            byte[] fileData = File.ReadAllBytes(filePath);
            // The 2x2 size is a placeholder, since LoadImage resizes the texture to the image. A
            // missing file returns null.
            tex = new Texture2D(2, 2);
            tex.LoadImage(fileData);
        }

        return tex;
    }
}
