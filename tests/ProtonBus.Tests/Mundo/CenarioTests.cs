/*
 * Builds small scenes and checks the components that show, hide, replace or build scenery. Several
 * of them key off how far the camera is, so each test moves Camera.main and then runs a number of
 * frames before asserting. The other tests cover replacing trees with 3D ones, a random
 * keep-or-remove draw, and the random city's buildings, road piece and litter. Scene helpers,
 * prefab registration and frame stepping come from MundoTeste.
 */
using UnityEngine;
using Xunit;

public class CenarioTests : MundoTeste
{
    [Fact]
    public void CenarioPertoAtivaPelaDistanciaDaCamera()
    {
        // The camera starts at x 150 against a check distance of 100, so the "perto" target must
        // be off. Moving the camera to x 50 brings it within range.
        CenaDeTeste(Obj("Main Camera", g => g.transform.position = new Vector3(150, 0, 0), typeof(Camera)),
            Obj("perto", g => g.GetComponent<CYVEVIAAtivaCenarioPerto>().distanciaPraChecar = 100, typeof(CYVEVIAAtivaCenarioPerto)),
            new ObjectSpec("longe", typeof(AtivaDesativaFilhoLonge)));
        var perto = Ache<CYVEVIAAtivaCenarioPerto>().objPraAtivar;
        var filho = Ache<AtivaDesativaFilhoLonge>().filhoPraDesativar;
        Frames(20);
        Assert.False(perto.activeSelf);
        Camera.main.transform.position = new Vector3(50, 0, 0);
        Frames(15);
        Assert.True(perto.activeSelf);
        // The child of "longe" is expected on after 200 frames near the camera and off again 200
        // frames after the camera moves to x 5000. The "perto" target is also off by then.
        Frames(200);
        Assert.True(filho.activeSelf);
        Camera.main.transform.position = new Vector3(5000, 0, 0);
        Frames(200);
        Assert.False(filho.activeSelf);
        Assert.False(perto.activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ArvoresMediasViramArvores3DSorteadas(bool arvores3D)
    {
        Comeca();
        Host.RegisterPrefab("arvoreTeste", new ObjectSpec("ipe"));
        // The static usarArvores3D decides the outcome. When true, the tree tagged Arvores1Medias
        // is replaced by an "ipe" clone and the substituidor object remains. When false, the
        // medium tree stays and the substituidor object is gone.
        CyveviaMobileControls.usarArvores3D = arvores3D;
        CenaDeTeste(Cam(),
            Obj("substituidor", g => g.GetComponent<CyveviaArvoreSubstituidor>().arvores1Medias = new[] { Resources.Load<GameObject>("arvoreTeste") }, typeof(CyveviaArvoreSubstituidor)),
            new ObjectSpec("arvoreMedia") { tag = "Arvores1Medias", init = g => { g.transform.position = new Vector3(5, 0, 5); g.transform.localScale = new Vector3(2, 2, 2); } });
        Frames(3);
        var nova = GameObject.Find("ipe(Clone)");
        Assert.Equal(arvores3D, nova != null);
        Assert.Equal(!arvores3D, GameObject.Find("arvoreMedia") != null);
        Assert.Equal(arvores3D, GameObject.Find("substituidor") != null);
        if (arvores3D)
        {
            Assert.Equal(new Vector3(5, 0, 5), nova.transform.position);
            Assert.Equal(new Vector3(2, 2, 2), nova.transform.localScale);
        }
    }

    [Fact] // objects made near the camera, from Resources, and dropped far from it
    public void ObjetoAsyncApareceSoPertoDaCamera()
    {
        Comeca();
        Host.RegisterPrefab("posteTeste", new ObjectSpec("poste"));
        // After 60 frames, the clone of the registered prefab is expected as a child of the
        // placeholder at the placeholder's x 100. After the camera moves to x 1000, it is expected
        // gone within 350 frames.
        CenaDeTeste(Cam(), Obj("lugarDoPoste", g => { g.transform.position = new Vector3(100, 0, 0); g.GetComponent<InstanciaObjAsync>().resourcePath = "posteTeste"; }, typeof(InstanciaObjAsync)));
        Frames(60);
        var poste = GameObject.Find("lugarDoPoste/poste(Clone)");
        Assert.Equal(new Vector3(100, 0, 0), poste.transform.position);
        Camera.main.transform.position = new Vector3(1000, 0, 0);
        Frames(350);
        Assert.Null(GameObject.Find("lugarDoPoste/poste(Clone)"));
    }

    [Theory]
    [InlineData(10000, true)]
    [InlineData(-1, false)]
    public void ApareceDeVezEmNuncaPeloSorteio(int soFicaSeForMenorQue, bool fica)
    {
        // The threshold decides the random draw in these two cases: 10000 keeps the object and -1
        // removes it, both after one frame.
        CenaDeTeste(Cam(), Obj("raro", g => g.GetComponent<ApareceDeVezEmNunca>().soFicaSeForMenorQue = soFicaSeForMenorQue, typeof(ApareceDeVezEmNunca)));
        Frames(1);
        Assert.Equal(fica, GameObject.Find("raro") != null);
    }

    [Fact] // the random city: a grid of buildings, the next road piece, street litter
    public void CidadeAleatoriaSeMontaPertoDaCamera()
    {
        Comeca();
        Host.RegisterPrefab("predioAlto", new ObjectSpec("predioAlto"));
        Host.RegisterPrefab("predioNYC", new ObjectSpec("predioNYC"));
        Host.RegisterPrefab("pecaRua", new ObjectSpec("pecaRua"));
        CenaDeTeste(Cam(),
            Obj("controladora", g =>
            {
                var c = g.GetComponent<RandoControladora>();
                c.objPrediosAltosAqui = new[] { Resources.Load<GameObject>("predioAlto") };
                c.objPrediosNYCAqui = new[] { Resources.Load<GameObject>("predioNYC") };
                c.pecasPraSpawnAqui = new[] { Resources.Load<GameObject>("pecaRua") };
            }, typeof(RandoControladora)),
            new ObjectSpec("bairro").With(Obj("area", g => { var a = g.GetComponent<RandoSpawnCasasArea>(); a.mapWidth = 3; a.mapHeight = 2; }, typeof(RandoSpawnCasasArea))),
            Obj("trecho", g => { var r = g.GetComponent<RandoBaseCenario>(); r.pontoInicio = g.transform.GetChild(0); r.pontoFinal = g.transform.GetChild(1); }, typeof(RandoBaseCenario))
                .With(new ObjectSpec("inicio"), new ObjectSpec("fim") { init = g => g.transform.localPosition = new Vector3(0, 0, 1000) }),
            Obj("lixeira", g => { var l = g.GetComponent<LixosDaRua>(); l.chanceMostrarLixoEm100 = 100; l.lixos = new[] { g.transform.GetChild(0).gameObject }; }, typeof(LixosDaRua))
                .With(new ObjectSpec("saco") { active = false }));
        Frames(2);
        var predios = GameObject.Find("bairro").transform;
        Assert.Equal(7, predios.childCount);   // the area and its 3 x 2 buildings
        Assert.Equal(new Vector3(60, 0, 30), predios.GetChild(6).position);
        Assert.StartsWith("predio", predios.GetChild(6).name);
        Assert.Equal(new Vector3(0, 0, 1000), GameObject.Find("pecaRua(Clone)").transform.position);
        Assert.True(GameObject.Find("lixeira").transform.GetChild(0).gameObject.activeSelf);
        // With the camera 2000 back along z, the road stretch "trecho" is expected removed within
        // two frames.
        Camera.main.transform.position = new Vector3(0, 0, -2000);
        Frames(2);
        Assert.Null(GameObject.Find("trecho"));
    }
}
