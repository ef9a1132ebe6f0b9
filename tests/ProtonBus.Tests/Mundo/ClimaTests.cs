/*
 * Checks the weather and water components against the static state on CyveviaMobileControls. That
 * state includes TahChovendo, TipoChuva, the ambience type and the GPU flag, and each test sets it
 * before building its scene. Rain and wet-road changes happen over many frames, so the asserts
 * come after long frame runs. The EnviroSky tests load the map through NoMapa and drive the game's
 * night and rain from the sky's hour and weather preset. The water test reads the "agua" pref, and
 * the windscreen test checks that only the player's wet glass gets the drop material.
 */
using UnityEngine;
using Xunit;

public class ClimaTests : MundoTeste
{
    [Fact]
    public void ChuvaSegueACameraEMostraSoOTipoAtual()
    {
        // TipoChuva 2 is expected to show chuvaMedia only, leaving the light and heavy systems
        // off.
        CyveviaMobileControls.TahChovendo = true;
        CyveviaMobileControls.TipoChuva = 2;
        CenaDeTeste(Obj("Main Camera", g => g.transform.position = new Vector3(1, 2, 3), typeof(Camera)), new ObjectSpec("chuva", typeof(CyveviaChuva)));
        var chuva = Ache<CyveviaChuva>();
        Frames(1);
        // The rain object follows the camera, which was placed at (1,2,3).
        Assert.Equal(new Vector3(1, 2, 3), chuva.transform.position);
        Assert.True(chuva.chuvaMedia.activeSelf);
        Assert.False(chuva.chuvaLeve.activeSelf || chuva.chuvaPesada.activeSelf);
        CyveviaMobileControls.TahChovendo = false;
        Frames(1);
        Assert.False(chuva.chuvaMedia.activeSelf);
    }

    [Fact] // with the options' Enviro ambience: the game reads the hour of the map's sky
    public void AmbienteEnviroLeAHoraDoCeuDoMapa()
    {
        Comeca();
        // tipoAmbiente 1 is the EnviroSky ambience. With the sky's hour set to 20, EhNoite is
        // expected after one frame.
        CyveviaPrefs.SetInt("tipoAmbiente", 1);
        NoMapa("Uipe");
        Ache<EnviroSky>().GameTime.Hours = 20;
        Frames(1);
        Assert.True(CyveviaMobileControls.EhNoite);
    }

    [Fact] // with the Enviro ambience: a rain preset of the map's sky makes the game's rain fall
    public void PresetDeChuvaDoCeuEnviroFazChover()
    {
        Comeca();
        CyveviaPrefs.SetInt("tipoAmbiente", 1);
        NoMapa("Uipe");
        // A preset named "Heavy Rain" is expected to turn on chuvaMedia. The rain is given 510
        // frames to come on.
        Ache<EnviroSky>().Weather.currentActiveWeatherPreset.Name = "Heavy Rain";
        Frames(510);
        Assert.True(Ache<CyveviaChuva>().chuvaMedia.activeInHierarchy);
    }

    [Fact]
    public void RuaMolhadaTrocaOShaderNaChuvaEVoltaNoSeco()
    {
        CyveviaMobileControls.molharAsfalto = true;
        CyveviaMobileControls.gpusIntelIntegradas = false;
        CyveviaMobileControls.tipoAmbiente = CyveviaMobileControls.TipoDataHoraClima.SimplesStaticSkybox;
        CyveviaMobileControls.TahChovendo = false;
        // Shader "A" is the dry shader both road materials start with. After 850 rainy frames,
        // every material must use shaderChuvaTipo1. After 600 dry frames, they must be back on
        // "A".
        var a = Shader.Find("A");
        CenaDeTeste(Cam(), new ObjectSpec("CyveviaChuvaMaterialsPrefab", typeof(CyveviaChuvaMaterialsManager)),
            Obj("rua", g => g.GetComponent<MeshRenderer>().sharedMaterials = new[] { new Material(a), new Material(a) }, typeof(MeshRenderer), typeof(AplicaShaderChuvaRuaTipo1)));
        var s = CyveviaChuvaMaterialsManager.instance.shaderChuvaTipo1;
        var rua = GameObject.Find("rua").GetComponent<MeshRenderer>();
        CyveviaMobileControls.TahChovendo = true;
        Frames(850);
        Assert.All(rua.sharedMaterials, m => Assert.Same(s, m.shader));
        CyveviaMobileControls.TahChovendo = false;
        Frames(600);
        Assert.All(rua.sharedMaterials, m => Assert.Same(a, m.shader));
    }

    [Fact]
    public void ObjetoSoAtivoNaChuva()
    {
        CyveviaMobileControls.TahChovendo = true;
        CenaDeTeste(Cam(), new ObjectSpec("poca", typeof(SoAtivarNaChuva)));
        var poca = Ache<SoAtivarNaChuva>();
        // The object is forced off first, so the check after 251 rainy frames shows the component
        // turning it on. It then gets 750 dry frames to turn off.
        poca.objeto.SetActive(false);
        Frames(251);
        Assert.True(poca.objeto.activeSelf);
        CyveviaMobileControls.TahChovendo = false;
        Frames(750);
        Assert.False(poca.objeto.activeSelf);
    }

    [Theory]
    [InlineData(0, false, true, false)]
    [InlineData(1, false, true, true)]
    [InlineData(2, true, false, true)]
    public void QualidadeDaAguaPelaPreferencia(int agua, bool pc, bool simples, bool aguaBasica)
    {
        Comeca();
        CyveviaPrefs.SetInt("agua", agua);
        CenaDeTeste(Cam(), new ObjectSpec("aguaPC", typeof(CyveviaDesativaAguaPC)),
            new ObjectSpec("aguaSimples", typeof(CyveviaDesativaAguaSimples), typeof(WaterBasicCYVEVIA)),
            new ObjectSpec("aguaSimples2", typeof(CyveviaDesativaAguaSimples2), typeof(WaterBasicCYVEVIA)));
        Frames(1);
        Assert.Equal(pc, GameObject.Find("aguaPC") != null);
        Assert.Equal(simples, GameObject.Find("aguaSimples") != null);
        Assert.Equal(aguaBasica, GameObject.Find("aguaSimples2").GetComponent<WaterBasicCYVEVIA>() != null);
        Assert.Null(GameObject.Find("aguaSimples2").GetComponent<CyveviaDesativaAguaSimples2>());
    }

    [Fact]
    public void ChuvaEscorreNoParaBrisaDoJogador()
    {
        // Three drop textures of different sizes, so the asserts can tell which one the shared
        // glass material holds.
        var gotas = new Texture[] { new Texture2D(1, 1), new Texture2D(2, 2), new Texture2D(3, 3) };
        var mat = new Material(Shader.Find("Vidro"));
        CyveviaMobileControls.TahChovendo = false;
        CyveviaMobileControls.TipoChuva = 3;
        // Only the player's child named parabrisa_windows_wet_ is expected to get the material;
        // "lataria" must keep its own.
        CenaDeTeste(Cam(), new ObjectSpec("busao") { tag = "Player" }.With(new ObjectSpec("parabrisa_windows_wet_", typeof(MeshRenderer)), new ObjectSpec("lataria", typeof(MeshRenderer))),
            Obj("chuvaVidros", g => { var c = g.GetComponent<CyveviaChuvaVidrosJogadorUltra>(); c._mat = mat; c._texture = gotas; c.textureName = "_MainTex"; }, typeof(CyveviaChuvaVidrosJogadorUltra)));
        Frames(3);
        var vidro = GameObject.Find("parabrisa_windows_wet_").GetComponent<MeshRenderer>();
        Assert.Same(mat, vidro.sharedMaterial);
        Assert.NotSame(mat, GameObject.Find("lataria").GetComponent<MeshRenderer>().sharedMaterial);
        Assert.Null(mat.mainTexture);
        // The material has no texture while dry. Once rain starts with TipoChuva 3, it shows
        // gotas[1] after two frames and gotas[0] two frames later.
        CyveviaMobileControls.TahChovendo = true;
        Frames(2);
        Assert.Same(gotas[1], mat.mainTexture);
        Frames(2);
        Assert.Same(gotas[0], mat.mainTexture);
    }
}
