// the chosen skin put on the bus in the map, and the AI buses' skins from the skinsAI folders,
// on objects the test lays out (the map scenes belong to another area).
using UnityEngine;
using Xunit;

public class SkinNoMapaTests : MenusTeste
{
    /// <summary>
    /// Creates a fresh GameObject named after the component type and sets its active state before
    /// adding the component. With ativo false, the component's fields can be filled in before the
    /// object is switched on, as done for the skin managers below.
    /// </summary>
    static T Objeto<T>(bool ativo = true) where T : Component
    {
        var g = new GameObject(typeof(T).Name);
        g.SetActive(ativo);
        return g.AddComponent<T>();
    }

    [Fact]
    public void SkinEscolhidaVaiProOnibus()
    {
        var embutida = new Texture2D(8, 8);
        Host.RegisterResource("onibus/t14/skins/Porto", embutida);
        // The folder PNG is 50 wide, so the width check after AlteraSkinDoBusao tells it apart
        // from the 8x8 bundled texture.
        Png(Pdp + "/skins/t14/minha.png", 50, 25);
        CyveviaPrefs.SetString("bus", "t14");
        CyveviaPrefs.SetString("skin", "Porto");
        CyveviaPrefs.SetString("skinDaPasta", "minha.png");
        Inicia();
        var lataria = Objeto<MeshRenderer>();
        var skin = Objeto<carregaSkin>();
        skin.pecasPraMudarSkin = new Renderer[] { lataria };
        Frames(1);
        Assert.Same(embutida, lataria.material.mainTexture);

        // Once usarSkinEmbutida is 0, the same component is called again by hand, and the skin is
        // expected to come from skinDaPasta "minha.png" instead.
        CyveviaPrefs.SetInt("usarSkinEmbutida", 0);
        skin.AlteraSkinDoBusao();
        Assert.Equal(50, lataria.material.mainTexture.width);
    }

    [Fact] // AI buses get a skin of their sector from skinsAI/<map>/<sector>/<bus>
    public void OnibusDaIAPegamSkinsDaPastaDoMapa()
    {
        CyveviaPrefs.SetString("mapa", "Uipe");
        // The widths 12 and 14 show which sector folder each bus drew from. pbc keeps the default
        // sector and model and takes folder 0; citmax is set to model citmax and sector 1.
        Png(Pdp + "/skinsAI/Uipe/0/pbc/a.png", 12, 6);
        Png(Pdp + "/skinsAI/Uipe/1/citmax/b.png", 14, 7);
        Inicia();
        var pbc = Objeto<TrocaSkin_AI>();
        var citmax = Objeto<TrocaSkin_AI>();
        var r1 = Objeto<MeshRenderer>();
        var r2 = Objeto<MeshRenderer>();
        pbc.pecasPraMudarSkin = new Renderer[] { r1 };
        citmax.pecasPraMudarSkin = new Renderer[] { r2 };
        citmax.modeloBus = TrocaSkin_AI.ModelosBus.citmax;
        citmax.setorDesteBus = 1;
        // The manager starts inactive so that grupoDeSkins, one entry per sector, is in place
        // before activation. The asserts follow SetActive with no frames, so the skins are
        // expected to be applied during activation itself.
        var gerente = Objeto<CyveviaSkinManager>(false);
        gerente.grupoDeSkins = new[] { new CyveviaSkinManager.skinsDoBusao(), new CyveviaSkinManager.skinsDoBusao() };
        gerente.gameObject.SetActive(true);
        Assert.Equal(12, r1.material.mainTexture.width);
        Assert.Equal(14, r2.material.mainTexture.width);

        // This bus is matched by nomeDoBus "MiBRTS" rather than by a modeloBus value, and the V2
        // manager is given the same name.
        Png(Pdp + "/skinsAI/Uipe/0/MiBRTS/c.png", 16, 8);
        var brt = Objeto<TrocaSkin_AI>();
        var r3 = Objeto<MeshRenderer>();
        brt.nomeDoBus = "MiBRTS";
        brt.pecasPraMudarSkin = new Renderer[] { r3 };
        // The static flag is on only while the V2 manager activates, and the finally block turns
        // it off even if activation throws, so it does not carry into other tests.
        CyveviaMobileControls.usarModsDeSkinsNoTrafego = true;
        try
        {
            var v2 = Objeto<CyveviaSkinManagerV2>(false);
            v2.nomeDoBus = "MiBRTS";
            v2.grupoDeSkins = new[] { new CyveviaSkinManagerV2.skinsDoBusao() };
            v2.gameObject.SetActive(true);
        }
        finally { CyveviaMobileControls.usarModsDeSkinsNoTrafego = false; }
        Assert.Equal(16, r3.material.mainTexture.width);
    }

    [Fact] // carregaSkinPC takes skins/<nomeDaTextura>, PageUp/PageDown go through the bundled ones
    public void SkinDoPCEAsEmbutidasPorTecla()
    {
        // The file name matches the nomeDaTextura that carregaSkinPC uses here, and its width of
        // 20 sets it apart from the 2x2 bundled textures.
        Png(Pdp + "/skins/millenniumpbc.jpg", 20, 10);
        Inicia();
        var lataria = Objeto<MeshRenderer>();
        var pc = Objeto<carregaSkinPC>();
        pc.pecasPraMudarSkin = new Renderer[] { lataria };
        var t0 = new Texture2D(2, 2);
        var t1 = new Texture2D(2, 2);
        pc.texturasEmbutidas = new Texture[] { t0, t1 };
        Frames(1);
        Assert.Equal(20, lataria.material.mainTexture.width);
        // Starting from the folder skin, the first PageUp lands on t1 and the second lands back on
        // t0 in the two-texture array.
        Tecla(KeyCode.PageUp);
        Assert.Same(t1, lataria.material.mainTexture);
        Tecla(KeyCode.PageUp);
        Assert.Same(t0, lataria.material.mainTexture);
    }
}
