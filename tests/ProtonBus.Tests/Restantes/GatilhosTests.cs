using UnityEngine;
using Xunit;

// triggers, visibility and the GPS camera's ray: the contacts made by the engine's physics step as objects move in
// and out of a trigger; a visibility change is the component's own message called, as the engine would
public class GatilhosTests : MundoTeste
{
    // a body with a collider, 50 m away
    static ObjectSpec Colisor(string nome, string tag) =>
        new ObjectSpec(nome, typeof(Rigidbody), typeof(BoxCollider)) { tag = tag, init = g => g.transform.position = new Vector3(0, 0, 50) };
    /// <summary>
    /// One frame after the move lets the physics step report the trigger contacts.
    /// </summary>
    static void Move(string nome, float z) { GameObject.Find(nome).transform.position = new Vector3(0, 0, z); Frames(1); }

    [Fact]
    public void BlocoSomeQuandoOJogadorEntraEVoltaQuandoSai()
    {
        CenaDeTeste(Cam(), Obj("bloco", g =>
        {
            g.GetComponent<CYVEVIABlocos>().objetoPraAtivarOuDesativar = g.transform.GetChild(0).gameObject;
            g.GetComponent<BoxCollider>().isTrigger = true;
        }, typeof(BoxCollider), typeof(CYVEVIABlocos)).With(new ObjectSpec("predios")), Colisor("busJogador", "Player"), Colisor("carroAI", "AIBus"));
        var predios = Ache<CYVEVIABlocos>().objetoPraAtivarOuDesativar;
        // An AIBus inside the block must not hide the buildings. Only the Player tag does.
        Move("carroAI", 0);
        Assert.True(predios.activeSelf);
        Move("busJogador", 0);
        Assert.False(predios.activeSelf);
        Move("busJogador", 50);
        Assert.True(predios.activeSelf);
    }

    [Fact] // shown while the player is inside the sphere; Z/X widen or narrow it by 100 m
    public void ObjetoViaTriggerApareceComOJogadorDentroETeclasMudamORaio()
    {
        CenaDeTeste(Cam(), Obj("area", g =>
        {
            var a = g.GetComponent<AtivaDesativaObjetoViaTrigger>();
            a.objPraDesativar = g.transform.GetChild(0).gameObject;
            a.c = g.GetComponent<SphereCollider>();
            a.c.isTrigger = true;
            // 300 is the starting radius. Z and X move it to 400 and back to 300.
            a.distanciaPraChecar = 300;
        }, typeof(SphereCollider), typeof(AtivaDesativaObjetoViaTrigger)).With(new ObjectSpec("estacao") { active = false }), Colisor("busJogador", "Player"));
        var area = Ache<AtivaDesativaObjetoViaTrigger>();
        Move("busJogador", 0);
        Assert.True(area.objPraDesativar.activeSelf);
        Move("busJogador", 50);
        Assert.False(area.objPraDesativar.activeSelf);
        Host.PressKey(KeyCode.Z);
        Frames(3);
        Assert.Equal(400f, area.c.radius);
        Host.PressKey(KeyCode.X);
        Frames(3);
        Assert.Equal(300f, area.c.radius);
    }

    [Fact] // the mirror's camera renders only while the mirror is seen
    public void EspelhoLigaACameraSoQuandoVisivel()
    {
        CenaDeTeste(Cam(), Obj("espelho", g => g.GetComponent<AtivaDesativaEspelhoAutomatico>().cameraToDisable = g.transform.GetChild(0).GetComponent<Camera>(), typeof(AtivaDesativaEspelhoAutomatico))
            .With(new ObjectSpec("camEspelho", typeof(Camera))));
        var espelho = GameObject.Find("espelho").GetComponent<AtivaDesativaEspelhoAutomatico>();
        // Toca calls the message directly, where the engine would call it on a change of
        // visibility.
        Toca(espelho, "OnBecameInvisible");
        Assert.False(espelho.cameraToDisable.enabled);
        Toca(espelho, "OnBecameVisible");
        Assert.True(espelho.cameraToDisable.enabled);
    }

    [Fact]
    public void EntryPointDoBusFicaInvisivel()
    {
        CenaDeTeste(Cam(), new ObjectSpec("entryPoint", typeof(MeshRenderer), typeof(CYVEVIABus_EntryPoint)));
        // The entry point's renderer is switched off at start, so it is never drawn.
        Assert.False(GameObject.Find("entryPoint").GetComponent<Renderer>().enabled);
    }

    [Fact] // from 10 s, every 5 s, a ray 300 m down the GPS camera's view: a hit on a "ZoomGPS" object widens the view three times, on another sets it back, no hit leaves it
    public void CameraDoGpsAbreOZoomSobreAreaZoomGPS()
    {
        CenaDeTeste(Cam(), Obj("camGPS", g =>
        {
            g.GetComponent<Camera>().orthographicSize = 100;
            g.transform.position = new Vector3(0, 200, 0);
            g.transform.rotation = Quaternion.Euler(90, 0, 0);
        }, typeof(Camera), typeof(camGPSsemFog)),
            Obj("zonaZoom", g => g.GetComponent<BoxCollider>().size = new Vector3(50, 1, 50), typeof(BoxCollider)));
        var cam = GameObject.Find("camGPS").GetComponent<Camera>();
        var zona = GameObject.Find("zonaZoom");
        // The tag is set after the scene is built, so the first check already sees a "ZoomGPS"
        // hit.
        zona.tag = "ZoomGPS";
        // 480 frames stay short of the first check at 10 s. The next 40 frames cross it, and 100
        // becomes 300.
        Frames(480);
        Assert.Equal(100f, cam.orthographicSize);
        Frames(40);
        Assert.Equal(300f, cam.orthographicSize);
        // At y -150 the zone is 350 m below the camera, beyond the 300 m ray. Nothing is hit, so
        // the size stays.
        zona.transform.position = new Vector3(0, -150, 0);
        Frames(250);
        Assert.Equal(300f, cam.orthographicSize);
        zona.transform.position = Vector3.zero;
        // An untagged hit sets the size back to 100.
        zona.tag = "Untagged";
        Frames(250);
        Assert.Equal(100f, cam.orthographicSize);
    }
}
