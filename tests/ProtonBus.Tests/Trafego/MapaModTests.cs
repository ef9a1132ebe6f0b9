/*
 * Tests that GerenciaModMapa1 reads route text files from a map mod's tile and builds car,
 * pedestrian and train routes from them. Mapa writes the files and selects the map in the prefs,
 * so it has to run before the GerenciaModMapa1 component is added. Objeto3D creates named mesh
 * objects whose bounds are centred on a point, which the readFrom3D routes use as waypoint
 * positions. Cars are drawn from MEPAI_Traffic_System_Controller.poolCar and go back to it at the
 * end of a route.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// routes of a map mod that GerenciaModMapa1 builds from the tile's files, points taken from the tile's 3D objects
public class MapaModTests : TrafegoTeste
{
    // a map mod "teste.map" whose starting tile 0x0 holds the given route files (folder, text), chosen in the prefs
    static void Mapa(params (string pasta, string texto)[] rotas)
    {
        ProtonPaths.AssociaPastaMods();
        var tile = Path.Combine(ProtonPaths.pastaModsMapas, "Teste", "tiles", "0x0");
        foreach (var r in rotas)
        {
            Directory.CreateDirectory(Path.Combine(tile, r.pasta));
            File.WriteAllText(Path.Combine(tile, r.pasta, "rota.txt"), r.texto);
        }
        // The INI-style .map names baseDir "Teste", the folder the route files were just written
        // under, and modelsDir 0x0.
        File.WriteAllText(ProtonPaths.pastaModsMapas + "teste.map", "[map]\nbaseDir=Teste\nmodelsDir=0x0\n");
        CyveviaPrefs.SetString("mapamod", "teste.map");
    }

    static void Objeto3D(string nome, Vector3 centro)
    {
        var g = Obj(nome, Vector3.zero);
        // Two corners symmetric about centro put the bounds centre exactly at centro. So
        // calcada.002, built at 4 * 2, becomes a waypoint at (0, 0, 8) even though its object sits
        // at the origin.
        g.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { centro - Vector3.one, centro + Vector3.one } };
        g.AddComponent<MeshRenderer>();
    }

    [Fact]
    public void RotaDeUmMapaModSoltaCarrosNaOrdemDosPontos()
    {
        // [defaults] turns spawning off. Only point 1 at z = 300 spawns, and the car then drives
        // to point 2 (0, 0, 320) and on to point 3 (20, 0, 320).
        Mapa(("aivehicles", "[defaults]\nisSpawner=false\n[1]\nposZ=300\nisSpawner=true\n[2]\nposZ=320\n[3]\nposX=20\nposZ=320\n"));
        var carro = CarroNoPool();
        Obj("mapa", Vector3.zero).AddComponent<GerenciaModMapa1>();
        Frames(2);
        // The single pooled car is used by the spawner, leaving the pool empty with the car
        // heading for point 2.
        Assert.Empty(MEPAI_Traffic_System_Controller.poolCar);
        Assert.Equal(V(0, 0, 320), carro.waypoint.position);
        Vector3 ultima = default;
        // Keeps the last position before deactivation, for up to 300 frames. The car must vanish
        // within 2.5 m of point 3 and return to the pool.
        for (int i = 0; i < 300 && carro.gameObject.activeSelf; i++) { ultima = carro.transform.position; Frames(1); }
        Assert.False(carro.gameObject.activeSelf);
        Assert.InRange(Vector3.Distance(ultima, V(20, 0, 320)), 0f, 2.5f);
        Assert.Single(MEPAI_Traffic_System_Controller.poolCar);
    }

    [Fact]
    public void J9_RotasDePedestresETremVindasDo3DDoMapa()
    {
        // Both routes read their points from 3D objects by prefix, checking at most 5. Only train
        // section 000 spawns, with no random delay and a 1 s wait.
        Mapa(("aipeople", "[defaults]\nisSpawner=0\n[from_3d]\nreadFrom3D=1\nprefix=calcada\nmaxPathsToCheck=5\n"),
            ("aitrains", "[defaults]\nisSpawner=0\n[from_3d]\nreadFrom3D=1\nprefix=trilho\nmaxPathsToCheck=5\n[000]\nisSpawner=1\nrandomTimeToWaitAtStart=0\nspawnTimeToWaitAtStart=1\n"));
        for (int i = 0; i < 3; i++) Objeto3D("calcada.00" + i, V(0, 0, 4 * i));
        for (int i = 0; i < 2; i++) Objeto3D("trilho.00" + i, V(50, 0, 500 + 100 * i));
        Pessoas();
        Novo<CyveviaTrem1Pool>("trens", Vector3.zero, p => p.trensSuburbio = new[] { TrensTests.PrefabTrem() });
        Obj("mapa", Vector3.zero).AddComponent<GerenciaModMapa1>();

        var calcada = Enumerable.Range(0, 3).Select(i => GameObject.Find("calcada.00" + i).GetComponent<WaiPointPeds>()).ToArray();
        Assert.Equal(V(0, 0, 8), calcada[2].transform.position);
        var ped = MEPAI_Traffic_System_Controller.ReturnRandomPeopleNovo(MEPAI_Traffic_System_Controller.TipoPessoaASpawn.pedestre);
        MEPAI_Traffic_System_Controller.poolPeople.Add(ped);
        var prox = calcada[0].nextWayPoint;
        // The pedestrian starts at the first sidewalk point and must disappear near the last one,
        // at z between 6 and 10. The first and last points are flagged as start and end.
        MEPAI_Traffic_System_Controller.CYVEVIASpawnPedAgora(calcada[0].transform.position, Quaternion.identity, ref prox);
        Frames(100);
        // The one locomotive spawned at section 000 is expected to be heading for the second rail
        // object.
        var loco = Object.FindObjectsOfType<NovoAI_SegueWaypointTrem>().Single();
        Assert.Equal("trilho.001", loco.waypoint.name);
        float z = 0;
        for (int i = 0; i < 700 && ped.activeSelf; i++) { z = ped.transform.position.z; Frames(1); }
        Assert.False(ped.activeSelf);
        Assert.InRange(z, 6f, 10f);
        Assert.True(calcada[2].ehFinal && calcada[0].ehInicio);
    }
}
