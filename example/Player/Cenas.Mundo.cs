// The player's scene table, what the map scenes hold of the world (weather, water, signs, GPS, cameras, tiles, scenery, lines): see Cenas.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Cenas
{
    // the lines of each map as the line chooser names them, with the tile each starts on (cenaEscolhaLinha; a mod map's come from its files)
    static readonly Dictionary<string, string> linhasDosMapas = new Dictionary<string, string>
    {
        ["Aricanduva"] = "101C-10 TP:0x0|101C-10 TS:0x1|1022-10 TP:-1x0|1022-10 TS:0x1|407B-10 TP:0x0|407B-10 TS:0x4|407U-10 TP:-1x0|407U-10 TS:0x4|"
            + "123TRO TP:-1x4|123TRO TS:-1x0|767 TP:-1x4|768 TP:-1x4|2027-10 TP:0x0|2027-10 TS:-4x0|407U-51 TP:-4x0|407U-51 TS:0x4|127TRO TP:-1x4|"
            + "127TRO TS:-4x0|880 TP:-3x2|880 TS:-4x0|3207-10 TP:-7x-6|3209-10 TP:-7x-6|4520-10 TP:-7x-6|4520-10 TS:-7x-2|5367-10 TP:-6x-1|"
            + "5367-10 TS:-7x-2|515W-10 TP:-6x0|575Y-10 TP:-6x0|575Y-10 TS:-1x0|7700-10 TP:-7x-6|7700-10 TS:-4x0|7700-51 TP:-7x-6|7700-51 TS:0x4|"
            + "129I-10 TP:-2x0|129I-10 TS:-5x0|3005-10 TP:-7x-6|3005-10 TS:-5x-6|Garagem 1:-1x0",
        ["Fiktivdorf"] = "100-01:0x0|100-02:0x1",
        ["Uipe"] = "275-01:0x0|276-01:0x0|77-01:0x0|77-02:0x0",
        ["Longeee"] = "1:0x0|2:0x0",
        ["Polo Industrial"] = "1 TP:0x0|1 TS:0x0|2 TP:0x0|2 TS:0x0|3 TP:0x0|3 TS:0x0|4 TP:0x0|4 TS:0x0|5 TP:0x0|6 TP:0x0",
    };

    static (string linha, string tile)[] Linhas(string mapa) =>
        (linhasDosMapas.TryGetValue(mapa, out var l) ? l : "TREINAMENTO:0x0").Split('|').Select(s => s.Split(':')).Select(p => (p[0], p[1])).ToArray();

    // the tiles of a tiled map: Aricanduva's reach those its lines start on
    static IEnumerable<(int x, int y)> TilesDoMapa(string mapa) =>
        from x in Enumerable.Range(mapa == "Aricanduva" ? -7 : -1, mapa == "Aricanduva" ? 9 : 3)
        from y in Enumerable.Range(mapa == "Aricanduva" ? -6 : -1, mapa == "Aricanduva" ? 11 : 3)
        select (x, y);

    static IEnumerable<ObjectSpec> ObjsMundo(string mapa)
    {
        var linhas = Linhas(mapa);
        // the rain around the camera, its sound gone with Enviro
        yield return new ObjectSpec("CyveviaChuva", typeof(CyveviaChuva)) { init = Aponta<CyveviaChuva>(c => c.somDesativarComEnviro = new[] { c.transform.Find("somChuva").gameObject }) }
            .With(new ObjectSpec("chuvaLeve", typeof(ParticleSystem)) { active = false }, new ObjectSpec("chuvaMedia", typeof(ParticleSystem)) { active = false },
                new ObjectSpec("chuvaPesada", typeof(ParticleSystem)) { active = false }, new ObjectSpec("somChuva", typeof(AudioSource)));
        yield return new ObjectSpec("SolELua", typeof(SolELua));
        // Enviro's sky and weather, which the game reads when the options choose the Enviro ambience
        yield return new ObjectSpec("Enviro Sky Manager", typeof(EnviroSky));
        yield return new ObjectSpec("load_det1", typeof(load_det1));
        // the lake: the PC water, the simple water and the simple water that stays
        yield return new ObjectSpec("lago").With(new ObjectSpec("aguaPC", typeof(MeshRenderer), typeof(CyveviaDesativaAguaPC)),
            Agua("aguaSimples", typeof(CyveviaDesativaAguaSimples)), Agua("aguaSimples2", typeof(CyveviaDesativaAguaSimples2)));
        // the lines: the hub's list (a mod map's filled by GerenciaModMapa1), the entry points of a built-in map, the GPS route of each
        yield return new ObjectSpec("LISTADELINHAS", typeof(rootListaDeLinhas))
        {
            init = g => { var l = g.GetComponent<rootListaDeLinhas>(); if (mapa == "ModMap") return; l.tdsAsLinhas = linhas.Select(x => x.linha).ToArray(); l.tdsOsTilesDasLinhas = linhas.Select(x => x.tile).ToArray(); }
        };
        if (mapa != "ModMap")
            yield return new ObjectSpec("Entrypoints", typeof(rootEntrypoints)) { init = g => g.GetComponent<rootEntrypoints>().entrypointsFilhos = Filhos(g) }
                .With(linhas.Select((l, i) => new ObjectSpec(l.linha, typeof(MeshRenderer), typeof(CYVEVIABus_EntryPoint)) { init = g => g.transform.localPosition = new Vector3(0, 0, 40 * i) }).ToArray());
        yield return new ObjectSpec("rootGPS", typeof(rootGPS)) { init = g => g.GetComponent<rootGPS>().tdsAsLinhas = Filhos(g) }
            .With(linhas.Select((l, i) => new ObjectSpec(l.linha, typeof(LineRendererGPS)).With(Pontos(new Vector3(0, 0, 40 * i), new Vector3(0, 0, 40 * i + 300), new Vector3(300, 0, 40 * i + 300)))).ToArray());
        // the GPS camera above the main camera (the shadow of it on the ground), zooming out over a "ZoomGPS" area
        yield return new ObjectSpec("segueCamera", typeof(SegueCameraExcetoNoY)).With(new ObjectSpec("camGPS", typeof(Camera), typeof(camGPSsemFog))
        {
            init = g => { g.transform.localPosition = new Vector3(0, 250, 0); g.transform.localRotation = Quaternion.Euler(90, 0, 0); g.GetComponent<Camera>().orthographicSize = 100; }
        });
        // the camera of the screen's overlay, where the main camera is
        yield return new ObjectSpec("camOverlay", typeof(Camera), typeof(AcompanhaCamera)) { init = g => g.GetComponent<AcompanhaCamera>().objCamPraAcompanhar = GameObject.Find("Main Camera").transform };
        if (mapa == "ModMap")
            yield return new ObjectSpec("rootMateriaisDebug", typeof(rootMateriaisDebug))
            {
                init = g => { foreach (var f in typeof(rootMateriaisDebug).GetFields().Where(f => f.FieldType == typeof(Material))) f.SetValue(g.GetComponent<rootMateriaisDebug>(), new Material(Shader.Find("Unlit/Color")) { name = f.Name }); }
            };
        if (mapa == "Longeee")
            foreach (var o in LongeeeAleatorio()) yield return o;
        if (mapa == "empty_test_bus_fps")
            foreach (var o in OnibusDeTeste()) yield return o;
    }

    // what the main camera holds beyond the game's camera: the floating origin; in the bus test map the vehicle switcher (Backspace)
    static Type[] ComponentesDaCamera(string mapa) =>
        mapa == "empty_test_bus_fps" ? new[] { typeof(FloatingOrigin), typeof(CYVEVIACameraTrocaVeiculo) } : new[] { typeof(FloatingOrigin) };

    // Longeee: tiles loaded by the radial roots around the start tile, an endless road of random pieces and a random block of houses
    static IEnumerable<ObjectSpec> LongeeeAleatorio()
    {
        foreach (var (x, y) in TilesDoMapa("Longeee").Where(t => t != (0, 0)))
            yield return new ObjectSpec("raiz" + x + "x" + y, typeof(CyveviaTileRoot2))
            {
                init = g => { g.transform.position = new Vector3(3000 * x, 0, 3000 * y); var r = g.GetComponent<CyveviaTileRoot2>(); r.nameX = x; r.nameY = y; }
            };
        yield return new ObjectSpec("RandoControladora", typeof(RandoControladora))
        {
            init = g =>
            {
                var c = g.GetComponent<RandoControladora>();
                c.pecasPraSpawnAqui = new[] { Prefab("rando/pecaEstrada") };
                c.objPrediosAltosAqui = new[] { Prefab("rando/predioAlto") };
                c.objPrediosNYCAqui = new[] { Prefab("rando/predioNYC") };
            }
        };
        yield return PecaEstrada();
        yield return new ObjectSpec("areaCasas", typeof(RandoSpawnCasasArea)) { init = g => { var a = g.GetComponent<RandoSpawnCasasArea>(); a.mapWidth = a.mapHeight = 10; g.transform.position = new Vector3(100, 0, 0); } };
    }

    // a piece of the endless road: its start and end points
    static ObjectSpec PecaEstrada() =>
        new ObjectSpec("pecaEstrada", typeof(RandoBaseCenario)) { init = Aponta<RandoBaseCenario>() }
            .With(new ObjectSpec("pontoInicio"), new ObjectSpec("pontoFinal") { init = g => g.transform.localPosition = new Vector3(0, 0, 1000) });

    // the bus test map: two buses of the old kind (Edy's physics, the old sign) that Backspace switches between, and the cameras around them
    static IEnumerable<ObjectSpec> OnibusDeTeste()
    {
        foreach (string nome in new[] { "onibusTeste1", "onibusTeste2" })
            yield return new ObjectSpec(nome, typeof(Rigidbody), typeof(EVP.VehicleController), typeof(EVP.VehicleStandardInputCyvevia), typeof(TrocaItinerarioOld))
            {
                init = g =>
                {
                    var t = g.GetComponent<TrocaItinerarioOld>();
                    t.meshsLetreiros = new Renderer[] { g.transform.Find("letreiro").GetComponent<MeshRenderer>() };
                    t.destinosLetreiro = new[] { new TrocaItinerarioOld.DestinoLetreiro { texturasLetreiro = new Texture[] { new Texture2D(1, 1), new Texture2D(2, 2), new Texture2D(3, 3) } } };
                    g.transform.Find("camInclina").GetComponent<BusgirarCameraQdVira>().scriptInput = g.GetComponent<EVP.VehicleStandardInputCyvevia>();
                }
            }.With(new ObjectSpec("CamPos").With(new ObjectSpec("CabecaMotorista").With(new ObjectSpec("Motorista"))),
                new ObjectSpec("letreiro", typeof(MeshFilter), typeof(MeshRenderer)), new ObjectSpec("camInclina", typeof(BusgirarCameraQdVira)));
        yield return new ObjectSpec("cameras", typeof(loadAsync))
        {
            init = g =>
            {
                var t = GameObject.Find("Main Camera").GetComponent<CYVEVIACameraTrocaVeiculo>();
                t.ListaDeOnibus = new[] { GameObject.Find("onibusTeste1"), GameObject.Find("onibusTeste2") };
                t.ListaDePartesExtras = new GameObject[2];
                var alvo = GameObject.Find("onibusTeste1");
                g.transform.Find("camOrbita").GetComponent<CyveviaCamera>().target = alvo;
                g.transform.Find("camSegue").GetComponent<SmoothFollow2>().target = alvo.transform;
                g.transform.Find("camMouse").GetComponent<SimpleSmoothMouseLook>().target = alvo;
            }
        }.With(new ObjectSpec("camOrbita", typeof(Camera), typeof(CyveviaCamera)) { init = g => g.transform.position = new Vector3(0, 5, -20) },
            new ObjectSpec("camSegue", typeof(Camera), typeof(SmoothFollow2)), new ObjectSpec("camMouse", typeof(Camera), typeof(SimpleSmoothMouseLook)));
        // the legacy walker that goes to the bus the camera follows (the camera's Target, which the vehicle switcher gives at its start)
        yield return Em("pedAnda", -10, 0, -20, typeof(Animator), typeof(UnityEngine.AI.NavMeshAgent), typeof(PedsAndam));
    }

    // the player's bus (tagged Player in PecasDoOnibusTrafego, what the world's triggers and the windscreen rain look for): its rain on the windscreen, its mirrors
    static ObjectSpec PecasDoOnibusMundo(ObjectSpec bus)
    {
        return bus.With(new ObjectSpec("chuvaVidros", typeof(CyveviaChuvaVidrosJogadorUltra))
            {
                init = g =>
                {
                    var c = g.GetComponent<CyveviaChuvaVidrosJogadorUltra>();
                    c._mat = new Material(Shader.Find("Cyvevia/VidroMolhado")) { name = "vidroMolhado" };
                    c._texture = Enumerable.Range(1, 8).Select(i => (Texture)new Texture2D(i, i) { name = "gotas" + i }).ToArray();
                    c.textureName = "_MainTex";
                }
            },
            new ObjectSpec("espelhoEsq", typeof(MeshFilter), typeof(MeshRenderer), typeof(AtivaDesativaEspelhoAutomatico)) { init = Aponta<AtivaDesativaEspelhoAutomatico>(e => e.cameraToDisable = e.transform.GetChild(0).GetComponent<Camera>()) }
                .With(new ObjectSpec("camEspelhoEsq", typeof(Camera), typeof(ativadorCamEspelho)) { init = g => { g.GetComponent<Camera>().enabled = false; g.GetComponent<ativadorCamEspelho>().ehEspelhoImportante = true; } }));
    }

    // what each tile of a built-in map holds of the scenery (its root carries CYVEVIATile)
    static ObjectSpec[] CenarioDaTile() => new[]
    {
        new ObjectSpec("rua", typeof(MeshFilter), typeof(MeshRenderer), typeof(AplicaShaderChuvaRuaTipo1))
        {
            init = g => g.GetComponent<MeshRenderer>().sharedMaterials = new[] { new Material(Shader.Find("Standard")) { name = "asfalto" }, new Material(Shader.Find("Standard")) { name = "calcada" } }
        },
        new ObjectSpec("terminal", typeof(BoxCollider), typeof(CyveviaStaticBatching)) { tag = "ZoomGPS", init = g => g.GetComponent<BoxCollider>().size = new Vector3(400, 1, 400) },
        new ObjectSpec("poste", typeof(LineRenderer), typeof(LineRendererPoste)) { init = g => g.GetComponent<LineRendererPoste>().material = new Material(Shader.Find("Unlit/Color")) { name = "fio" } }
            .With(Pontos(new Vector3(10, 8, 0), new Vector3(10, 8, 50))).With(new ObjectSpec("flare", typeof(FlareLookAt))),
        new ObjectSpec("pontoDeOnibus").With(new ObjectSpec("painelAnuncio", typeof(MeshFilter), typeof(MeshRenderer), typeof(scriptTrocaTexPonto))),
        new ObjectSpec("pocas", typeof(SoAtivarNaChuva)) { init = Aponta<SoAtivarNaChuva>() }.With(new ObjectSpec("objeto", typeof(MeshRenderer)) { active = false }),
        new ObjectSpec("lixos", typeof(LixosDaRua)) { init = g => g.GetComponent<LixosDaRua>().lixos = Filhos(g) }
            .With(new ObjectSpec("saco", typeof(MeshRenderer)) { active = false }, new ObjectSpec("caixa", typeof(MeshRenderer)) { active = false }),
        new ObjectSpec("motoboy", typeof(MeshFilter), typeof(MeshRenderer), typeof(TrocaMaterialMotoboy))
        {
            init = g => g.GetComponent<TrocaMaterialMotoboy>().mat = new[] { new Material(Shader.Find("Standard")) { name = "bauVermelho" }, new Material(Shader.Find("Standard")) { name = "bauAzul" } }
        },
        new ObjectSpec("raridade", typeof(ApareceDeVezEmNunca)),
        // the tile's trees, turned into 3D ones when the player wants them
        new ObjectSpec("arvore") { tag = "Arvores1Medias" }, new ObjectSpec("arvoreGrande") { tag = "Arvores2Medias" },
        new ObjectSpec("CyveviaArvoreSubstituidor", typeof(CyveviaArvoreSubstituidor))
        {
            init = g => { var a = g.GetComponent<CyveviaArvoreSubstituidor>(); a.arvores1Medias = new[] { Prefab("cenario/arvore1") }; a.arvores2Medias = new[] { Prefab("cenario/arvore2") }; }
        },
        new ObjectSpec("torre", typeof(AtivaDesativaFilhoLonge)) { init = g => g.GetComponent<AtivaDesativaFilhoLonge>().filhoPraDesativar = Filhos(g)[0] }.With(new ObjectSpec("torreModelo", typeof(MeshRenderer))),
        new ObjectSpec("praca", typeof(CYVEVIAAtivaCenarioPerto)) { init = g => { var p = g.GetComponent<CYVEVIAAtivaCenarioPerto>(); p.objPraAtivar = Filhos(g)[0]; p.distanciaPraChecar = 500; } }
            .With(new ObjectSpec("pracaModelo", typeof(MeshRenderer))),
        // the blocks hidden while the bus is in the tunnel, the station shown while it is near (trigger colliders, on Ignore Raycast as the map's)
        new ObjectSpec("tunel", typeof(BoxCollider), typeof(CYVEVIABlocos))
        {
            init = g =>
            {
                Gatilho(g); g.GetComponent<BoxCollider>().size = new Vector3(20, 10, 200);
                g.GetComponent<CYVEVIABlocos>().objetoPraAtivarOuDesativar = Filhos(g)[0];
                g.transform.localPosition = new Vector3(0, 0, -400);
            }
        }.With(new ObjectSpec("predios", typeof(MeshRenderer))),
        new ObjectSpec("estacao", typeof(SphereCollider), typeof(AtivaDesativaObjetoViaTrigger))
        {
            init = g =>
            {
                var t = g.GetComponent<AtivaDesativaObjetoViaTrigger>();
                Gatilho(g); t.c = g.GetComponent<SphereCollider>(); t.c.radius = t.distanciaPraChecar = 300; t.objPraDesativar = Filhos(g)[0];
                g.transform.localPosition = new Vector3(0, 0, 800);
            }
        }.With(new ObjectSpec("estacaoModelo", typeof(MeshRenderer)) { active = false }),
        new ObjectSpec("arvoreAsync", typeof(InstanciaObjAsync)) { init = g => { g.GetComponent<InstanciaObjAsync>().resourcePath = "cenario/arvore1"; g.transform.localPosition = new Vector3(30, 0, 30); } },
        new ObjectSpec("preparador", typeof(AtivaOuDesativaViaTriggerPREPARADOR)),
    };

    // the prefabs the scenery loads by name; the wet-road manager with its shader
    static void RegistraCenario()
    {
        Host.RegisterPrefab("CyveviaChuvaMaterialsPrefab", new ObjectSpec("CyveviaChuvaMaterialsPrefab", typeof(CyveviaChuvaMaterialsManager))
        {
            init = g =>
            {
                var m = g.GetComponent<CyveviaChuvaMaterialsManager>();
                m.shaderChuvaTipo1 = Shader.Find("Cyvevia/AsfaltoMolhado");
                foreach (var f in typeof(CyveviaChuvaMaterialsManager).GetFields().Where(f => f.FieldType == typeof(Texture2D))) f.SetValue(m, new Texture2D(4, 4) { name = f.Name });
            }
        });
        Host.RegisterPrefab("cenario/arvore1", new ObjectSpec("arvore1", typeof(MeshFilter), typeof(MeshRenderer)));
        Host.RegisterPrefab("cenario/arvore2", new ObjectSpec("arvore2", typeof(MeshFilter), typeof(MeshRenderer)));
        Host.RegisterPrefab("rando/pecaEstrada", PecaEstrada());
        Host.RegisterPrefab("rando/predioAlto", new ObjectSpec("predioAlto", typeof(MeshFilter), typeof(MeshRenderer)));
        Host.RegisterPrefab("rando/predioNYC", new ObjectSpec("predioNYC", typeof(MeshFilter), typeof(MeshRenderer)));
        Host.RegisterPrefab("onibus/pbcDesativado", new ObjectSpec("pbcDesativado", typeof(MeshFilter), typeof(MeshRenderer)));
        Host.RegisterPrefab("pedsAI/guardaChuva", new ObjectSpec("guardaChuva", typeof(MeshFilter), typeof(MeshRenderer)));
    }

    static ObjectSpec Agua(string nome, Type desativa) =>
        new ObjectSpec(nome, typeof(MeshFilter), typeof(MeshRenderer), desativa, typeof(WaterBasicCYVEVIA)) { init = g => g.GetComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard")) { name = nome } };

    static ObjectSpec[] Pontos(params Vector3[] pos) =>
        pos.Select((p, i) => new ObjectSpec("p" + i) { init = g => g.transform.localPosition = p }).ToArray();

    static GameObject[] Filhos(GameObject g) => Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).gameObject).ToArray();

    // the fields that point to the object's children, as the scene file wires them (each child named after its field)
    static Action<GameObject> Aponta<T>(Action<T> mais = null) where T : Component => g =>
    {
        var c = g.GetComponent<T>();
        foreach (var f in typeof(T).GetFields())
        {
            var filho = g.transform.Find(f.Name);
            if (filho == null) continue;
            if (f.FieldType == typeof(GameObject)) f.SetValue(c, filho.gameObject);
            else if (f.FieldType == typeof(Transform)) f.SetValue(c, filho);
        }
        mais?.Invoke(c);
    };
}
