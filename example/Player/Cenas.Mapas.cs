// The player's scene table, the map tiles and the scenes loaded into a map: see Cenas.cs.
using System;
using System.Linq;
using UnityEngine;

public static partial class Cenas
{
    // the maps of the map list that are cut into 3000 m tiles, {X}x{Y} (Cenas.Mundo TilesDoMapa)
    static readonly string[] mapasEmTiles = { "Aricanduva", "Uipe", "Fiktivdorf", "Polo Industrial", "Longeee" };

    static void RegistraMapas()
    {
        int i = UnityEngine.SceneManagement.SceneManager.sceneCountInBuildSettings;   // build indices follow on, without gaps
        foreach (string mapa in mapasEmTiles)
        {
            foreach (var (x, y) in TilesDoMapa(mapa))
            {
                Host.RegisterScene(mapa + "_" + x + "x" + y, i++, Tile(x, y, false, mapa != "Longeee"));
                Host.RegisterScene(mapa + "_" + x + "x" + y + "_det1", i++, Tile(x, y, true, false));
            }
            Host.RegisterScene(mapa + "_det1", i++, new ObjectSpec(mapa + "_det1"));
            Host.RegisterScene(mapa + "_det2", i++, new ObjectSpec(mapa + "_det2"));
            foreach (string q in new[] { "low", "mid", "high" })
                Host.RegisterScene(mapa + "_skins_" + q, i++, new ObjectSpec(mapa + "_skins_" + q, typeof(CyveviaSkinManagerV2)) { init = SkinsDoMapa });
            Host.RegisterScene(mapa + "_ads_high", i++, new ObjectSpec(mapa + "_ads_high", typeof(anunciosCyveviaPontos)));
        }
        // the skin scenes of the other maps of the list and of a mod map (the hub loads one for every map)
        foreach (string mapa in mapas.Append("ModMap").Except(mapasEmTiles))
            foreach (string q in new[] { "low", "mid", "high" })
                Host.RegisterScene(mapa + "_skins_" + q, i++, new ObjectSpec(mapa + "_skins_" + q, typeof(CyveviaSkinManagerV2)) { init = SkinsDoMapa });
        Host.RegisterScene("pool_umbrellas_high", i++, new ObjectSpec("pool_umbrellas_high", typeof(PoolUmbrellas))
        {
            init = g => g.GetComponent<PoolUmbrellas>().umbrellasMale = new[] { Prefab("pedsAI/guardaChuva") }
        });
        // the static skies (day 0-17, night 0-2, rainy day 0-4)
        foreach (var (pasta, max) in new[] { ("imgsSkyBoxDia", 17), ("imgsSkyBoxNoite", 2), ("imgsSkyBoxDiaChuva", 4) })
            for (int c = 0; c <= max; c++)
                Host.RegisterResource(pasta + "/" + c, new Material(Shader.Find("Skybox/6 Sided")) { name = pasta + "/" + c });
        // the sign folders of the built-in maps' lines hold no out-of-service or intercity mark (TrocaItinerario)
        foreach (string mapa in mapas)
            foreach (var (linha, _) in Linhas(mapa))
                foreach (string marca in new[] { "outofservice", "intercity" })
                    Host.RegisterResource("imgsLetreiros/" + mapa + "/" + linha + "/" + marca, null);
        // the console's post-processing presets (e1-e3, eu/eca/ec/el/er/ev 1-3)
        foreach (string efeito in new[] { "Cyvevia1", "UE", "Camera1", "Cry", "Lomo", "Realistic", "Vice" })
            foreach (string q in efeito == "Cyvevia1" ? new[] { "" } : new[] { "_Low", "_Med", "_High" })
                Host.RegisterResource("XXPCEfeitosV2/" + efeito + q, new UnityEngine.Rendering.PostProcessing.PostProcessProfile { name = efeito + q });
        Host.RegisterPrefab("trafego/onibusAIMapa", OnibusAIDoMapa());
        Host.RegisterPrefab("CyveviaChuvaMaterialsPrefab", new ObjectSpec("CyveviaChuvaMaterialsPrefab", typeof(CyveviaChuvaMaterialsManager)));
        RegistraCenario();
    }

    // the bus of the map's traffic whose skins the map's skin scenes hold (one group per sector, each with the map's own skin)
    const string onibusDasSkins = "pbc";
    static void SkinsDoMapa(GameObject g)
    {
        var m = g.GetComponent<CyveviaSkinManagerV2>();
        m.nomeDoBus = onibusDasSkins;
        m.grupoDeSkins = Enumerable.Range(0, 3).Select(i => new CyveviaSkinManagerV2.skinsDoBusao { skins = new Texture[] { new Texture2D(4, 4) { name = g.name + i } } }).ToArray();
    }

    static ObjectSpec OnibusAIDoMapa()
    {
        var bus = CarroAI("onibusAI", typeof(MEPAI_Bus), typeof(TrocaSkin_AI)).With(new ObjectSpec("carroceria", typeof(MeshFilter), typeof(MeshRenderer)));
        var raycast = bus.init;
        bus.init = g =>
        {
            raycast(g);
            var t = g.GetComponent<TrocaSkin_AI>();
            t.nomeDoBus = onibusDasSkins;
            t.pecasPraMudarSkin = new Renderer[] { g.transform.Find("carroceria").GetComponent<MeshRenderer>() };
        };
        return bus;
    }

    // a tile root "{X}x{Y}" (detail: "{X}x{Y}_det1") with CYVEVIATile; a tile has a trigger on each side for its neighbours
    static ObjectSpec Tile(int x, int y, bool detalhes, bool gatilhos)   // (no triggers where radial roots load the tiles; the scenery: CenarioDaTile)
    {
        string nome = x + "x" + y + (detalhes ? "_det1" : "");
        var raiz = new ObjectSpec(nome, typeof(CYVEVIATile), typeof(AplicaCyveviaOtimiSeAtivado))
        {
            init = g => { var t = g.GetComponent<CYVEVIATile>(); t.coordX = x; t.coordY = y; t.ehCenaDeDetalhes = detalhes; }
        };
        if (!detalhes)
            raiz.With(CenarioDaTile());
        if (gatilhos)
            foreach (int lado in new[] { 4, 6, 8, 2 })
                raiz.With(new ObjectSpec("trigger" + lado, typeof(CYVEVIATile_Trigger))
                {
                    init = g => { var t = g.GetComponent<CYVEVIATile_Trigger>(); t.tipoTile = lado; t.scriptTile = g.transform.parent.GetComponent<CYVEVIATile>(); }
                });
        if (!detalhes) raiz.With(VagasDoTile());
        return raiz;
    }
}
