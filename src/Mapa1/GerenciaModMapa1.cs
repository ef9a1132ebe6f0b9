/*
 * Builds a map mod's starting tile in the scene from files on disk. Awake reads the chosen map's
 * INI config, rejects missing or newer-version maps by returning to scene 0, then fills the static
 * folder paths and loader settings before calling CarregaTile. CarregaTile imports every .3ds and
 * .obj in the tile folder under one root node and turns specially named objects into colliders and
 * trigger zones. It then reads entrypoints, bus stops and car, pedestrian and train route files,
 * several of which locate the just-imported meshes by name with GameObject.Find, so mesh import
 * must come first. The static fields expose the loaded map's folders and flags to other code, and
 * Start marks the initial scene as loaded.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Dummiesman;
using System.IO;

/// <summary>
/// All loading happens synchronously inside Awake, so by the time Start runs the tile meshes, stops
/// and every route already exist in the scene.
/// </summary>
public class GerenciaModMapa1 : MonoBehaviour {
    /// <summary>
    /// These starting values are replaced in Awake from prefs and the map INI; being static, they
    /// keep the last loaded map's values across scene loads.
    /// </summary>
    public static string nomeDoMapa = "Teste 1";
    public static string tileInicial = "0x0";
    public static string entrypoint = "DEFAULT";
    public static string pastaBaseDoMapa = "Sample";
    public static string pastaBaseDosLetreiros = "dest";
    public static string pastaBaseDasSkins = "skins";
    /// <summary>
    /// Set in Awake from the INI key useStandardShader, where 1 means true, and copied into
    /// MTLLoader.useStandardShader before any OBJ is imported.
    /// </summary>
    public static bool useStandardShader = false; //wth o que é isso hj eu de novo

    /// <summary>
    /// Set to true just before Awake falls back to scene 0 for a map whose version is too new, and
    /// reset to false once the check passes; being static, it survives that scene change.
    /// </summary>
    public static bool mostrarAvisoModIncompativel = false;
    /// <summary>
    /// Highest mapModVersion this code accepts; a map declaring 3 is rejected, while 1 or 2 loads.
    /// </summary>
    public static int currentMapBaseVersion = 2;

    /// <summary>
    /// Read from the debugMapa pref in Awake; when on, coloured marker primitives are spawned at
    /// entrypoints, waypoints and passenger spots, and trigger zones get a collider-rendering
    /// component.
    /// </summary>
    private bool debugarColisores = false;

    /// <summary>
    /// Picks the debug material and scale applied by CriaObjTemporario; the route loaders use the
    /// same category for both spawner and plain points and tell them apart by shape.
    /// </summary>
    public enum categoriasObjsDebugMapas {
        entrypoint, pathCarro, pathCarroCustomSpawner, pathPedestre, pathTrem, spawnPassageiro
    }
    /// <summary>
    /// Picks the primitive CriaObjTemporario creates; the route loaders use capsules for spawner
    /// points and spheres for ordinary points.
    /// </summary>
    public enum tiposObjsDebugMapas {
        tipoCubo, tipoEsfera, tipoCapsula
    }

    //shaders
    private Shader shaderDiffuse;
    /// <summary>
    /// Filled by Shader.Find in Awake; CarregaTile assigns the transparent and emissive ones to
    /// materials of objects whose names carry the matching tags.
    /// </summary>
    private Shader shaderTransparentDiffuse;
    private Shader shaderStandard;
    private Shader shaderEmissive;
    //default settings
    const string busstop = "busstop";
    const string standing = "standing_";
    const string stringentrypoint = "entrypoint_";
    const string defaults = "defaults";
    
    

    /// <summary>
    /// Builds one tile under a new root named after the tile: imports all meshes, applies name-tag
    /// rules to them, then creates entrypoints, stops and AI routes from files in the same folder.
    /// Each stage has its own try/catch, so a failure in one stage leaves the others running.
    /// </summary>
    private void CarregaTile(string nomeTile) {
        //cria o gameobject
        GameObject _nodePrincipal = new GameObject(nomeTile);
        Transform _transformPrincipal = _nodePrincipal.transform;
        // The root sits at the world origin, and imported objects keep their world pose when
        // parented, so file coordinates become scene coordinates unchanged.
        _transformPrincipal.transform.position = Vector3.zero;

        // Files ending in _det1 are only imported when the usarDetalhesExtras1 pref equals 1.
        bool carregarDetalhesExtras = CyveviaPrefs.GetInt("usarDetalhesExtras1", 0) == 1;

        //agora precisa encontrar os arquivos na pasta, pelo visto nao dá muito pra facilitar pela lista
        string caminhoDoMapa = ProtonPaths.pastaModsMapas + pastaBaseDoMapa + "/tiles/" + nomeTile + "/";
        //primeiro verifica se tem 3ds ou obj
        try {
            // GetFiles throws when the tile folder is missing; the empty catch then skips all 3DS
            // loading, and the OBJ pass below hits the same throw on its own.
            List<string> caminhosDos3ds = PegaTodos3DSDaPasta(caminhoDoMapa);
            foreach (string caminhoParaCriarOMapa in caminhosDos3ds) {
                //se o path existe, carrega e poe no nodeprincipal
                if (File.Exists(caminhoParaCriarOMapa)) {
                    //significa que é um arquivo de detalhes extras que precisa habilitar nas opções
                    bool carregarECriarMapa = true;
                    // The suffix test is case-sensitive, so a file named with _DET1.3ds is treated
                    // as a normal file and always imported.
                    if (caminhoParaCriarOMapa.EndsWith("_det1.3ds") && !carregarDetalhesExtras) {
                        carregarECriarMapa = false;
                    }
                    if (carregarECriarMapa) {
                        if (Zebug.Zebugar) { Zebug.Log("Carregando arquivo do mapa: " + caminhoParaCriarOMapa); }
                        GameObject objetoParaTileAtual = null;
                        // A failed import is only logged; the object stays null and nothing is
                        // parented for that file.
                        try {
                            objetoParaTileAtual = _3DSReader.Import3DS(caminhoParaCriarOMapa);
                        }
                        catch {
                            if (Zebug.Zebugar) { Zebug.LogError("Falhou ao carregar o 3d do mapa " + caminhoParaCriarOMapa); }
                        }
                        if (objetoParaTileAtual == null) {
                            Destroy(objetoParaTileAtual);
                        } else {
                            // SetParent keeps the world pose by default, so the imported object
                            // stays where the file put it.
                            objetoParaTileAtual.transform.SetParent(_transformPrincipal);
                        }
                    }
                }
            }
        }
        catch { }

        // Same rules as the 3DS pass, for .obj files through OBJLoader, whose material handling
        // follows the MTLLoader.useStandardShader value set in Awake.
        try {
            List<string> caminhosDosOBJs = PegaTodosOBJDaPasta(caminhoDoMapa);
            foreach (string caminhoParaCriarOMapa in caminhosDosOBJs) {
                //se o path existe, carrega e poe no nodeprincipal
                if (File.Exists(caminhoParaCriarOMapa)) {
                    //significa que é um arquivo de detalhes extras que precisa habilitar nas opções
                    bool carregarECriarMapa = true;
                    if (caminhoParaCriarOMapa.EndsWith("_det1.obj") && !carregarDetalhesExtras) {
                        carregarECriarMapa = false;
                    }
                    if (carregarECriarMapa) {
                        if (Zebug.Zebugar) { Zebug.Log("Carregando arquivo do mapa: " + caminhoParaCriarOMapa); }
                        GameObject objetoParaTileAtual = null;
                        try {
                            objetoParaTileAtual = new OBJLoader().Load(caminhoParaCriarOMapa);
                        }
                        catch {
                            if (Zebug.Zebugar) { Zebug.LogError("Falhou ao carregar o 3d do mapa " + caminhoParaCriarOMapa); }
                        }
                        if (objetoParaTileAtual == null) {
                            Destroy(objetoParaTileAtual);
                        } else {
                            objetoParaTileAtual.transform.SetParent(_transformPrincipal);
                        }
                    }
                }
            }
        }
        catch { }

        //agora arruma os shaders
        foreach (MeshRenderer r3dsAtual in _transformPrincipal.GetComponentsInChildren<MeshRenderer>()) {
            // The try wraps one renderer at a time, so an exception stops only the remaining rules
            // for that object; the loop moves on to the next one.
            try {
                //se for transparente coloca o shader diffuse
                if(r3dsAtual.gameObject.name.Contains("_transparent_")) {
                    // Renderer.materials hands back this renderer's own material instances, so the
                    // shader swap does not reach other objects sharing the source material.
                    foreach (Material mAtual in r3dsAtual.materials) {
                        mAtual.shader = shaderTransparentDiffuse;
                    }
                }
                //se for emissive color coloca o shader de emissive
                if(r3dsAtual.gameObject.name.Contains("_emissive_")) {
                    foreach (Material mAtual in r3dsAtual.materials) {
                        mAtual.shader = shaderEmissive;
                    }
                }

                //se tiver com tag gencol, coloca o collider e remove o mesh render (caso seja mesh)
                if(r3dsAtual.gameObject.name.Contains("_gencol_")) {
                    // An existing MeshCollider is left as is, and objects with no MeshFilter get
                    // no collider at all.
                    if(r3dsAtual.gameObject.GetComponent<MeshCollider>() == null) {
                        //é um mesh, return null se n for
                        MeshFilter meshfC = r3dsAtual.gameObject.GetComponent<MeshFilter>();
                        if(meshfC != null) {
                            MeshCollider mcolNovo4 = r3dsAtual.gameObject.AddComponent<MeshCollider>();
                            mcolNovo4.sharedMesh = meshfC.sharedMesh;
                        }
                    }
                    // The _invisible_ tag is only honoured inside the _gencol_ block, giving a
                    // solid but unseen collider; without _gencol_ it has no effect here. Destroy
                    // is deferred to the end of the frame, so later checks in this iteration still
                    // see the renderer.
                    if(r3dsAtual.gameObject.name.Contains("_invisible_")) {
                        //é pra destruir o renderizador do mesh
                        MeshRenderer rendNovo5 = r3dsAtual.gameObject.GetComponent<MeshRenderer>();
                        if(rendNovo5 != null) {
                            Destroy(rendNovo5);
                        }
                    }
                }
                //é uma zona de redução de velocidade no meio da rua, se reduzir de mais reclama
                if(r3dsAtual.gameObject.name.Contains("_low_speed_zone_")) {
                    if(r3dsAtual.gameObject.GetComponent<MeshCollider>() == null) {
                        //é um mesh, return null se n for
                        MeshFilter meshfC = r3dsAtual.gameObject.GetComponent<MeshFilter>();
                        if(meshfC != null) {
                            MeshCollider mcolNovo4 = r3dsAtual.gameObject.AddComponent<MeshCollider>();
                            mcolNovo4.sharedMesh = meshfC.sharedMesh;
                            // Unity only lets a MeshCollider be a trigger when it is convex, so a
                            // concave zone mesh is replaced by its convex hull for overlap tests.
                            mcolNovo4.convex = true;
                            mcolNovo4.isTrigger = true;
                            // A kinematic Rigidbody keeps the zone fixed while still letting it
                            // take part in trigger events with vehicles.
                            Rigidbody rigiNovo1 = r3dsAtual.gameObject.AddComponent<Rigidbody>();
                            rigiNovo1.isKinematic = true;
                            r3dsAtual.gameObject.AddComponent<NaoReclamaDaVelocidadeBaixa>();
                            //destroi o mesh buceta
                            Destroy(r3dsAtual.GetComponent<MeshRenderer>());
                        }
                    }
                }

                //é uma zona onde todos os passageiros desembarcam
                if(r3dsAtual.gameObject.name.Contains("_force_exit_")) {
                    if(r3dsAtual.gameObject.GetComponent<MeshCollider>() == null) {
                        //é um mesh, return null se n for
                        MeshFilter meshfC = r3dsAtual.gameObject.GetComponent<MeshFilter>();
                        if(meshfC != null) {
                            MeshCollider mcolNovo4 = r3dsAtual.gameObject.AddComponent<MeshCollider>();
                            mcolNovo4.sharedMesh = meshfC.sharedMesh;
                            mcolNovo4.convex = true;
                            mcolNovo4.isTrigger = true;
                            Rigidbody rigiNovo1 = r3dsAtual.gameObject.AddComponent<Rigidbody>();
                            rigiNovo1.isKinematic = true;
                            r3dsAtual.gameObject.AddComponent<TodosDesembarcam>();
                            //coloca o material se estiver habilitado
                            if(debugarColisores && (rootMateriaisDebug.instance != null)) {
                                r3dsAtual.gameObject.AddComponent<renderizaMeshCollider>().materialAUsar = rootMateriaisDebug.instance.matDesceTdMundo;
                            }
                            //destroi o mesh buceta
                            Destroy(r3dsAtual.GetComponent<MeshRenderer>());
                        }
                    }
                }
            }
            catch {}
        }
        // Order matters: stop and route files in from_3d mode look up markers among the meshes
        // imported above by name, so these calls must follow the import passes.
        CriaECoinfiguraEntrypoints(caminhoDoMapa + "entrypoints.txt", _transformPrincipal);
        CriaEConfiguraBusStops(caminhoDoMapa + "busstops/", _transformPrincipal);
        CriaEConfiguraTrafegoAI(caminhoDoMapa + "aivehicles/", _transformPrincipal);
        CriaEConfiguraPedestresAI(caminhoDoMapa + "aipeople/", _transformPrincipal);
        CriaEConfiguraTrensAI(caminhoDoMapa + "aitrains/", _transformPrincipal);
    }

    /// <summary>
    /// Adds a collider-free coloured primitive as a child of paiRoot, sitting at its origin, with
    /// material and scale chosen by category.
    /// </summary>
    void CriaObjTemporario(categoriasObjsDebugMapas cat, tiposObjsDebugMapas forma, Transform paiRoot) {
        // A null parent returns before anything is created.
        if(paiRoot == null) {
            return;
        }
        GameObject rootTemp = null;
        switch(forma) {
            case tiposObjsDebugMapas.tipoCubo:
                rootTemp = GameObject.CreatePrimitive(PrimitiveType.Cube);
                // The primitive's collider is removed so the marker adds no physics contacts and
                // sets off no triggers; Destroy takes effect at the end of the frame.
                Destroy(rootTemp.GetComponent<BoxCollider>());
                break;
            case tiposObjsDebugMapas.tipoEsfera:
                rootTemp = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                Destroy(rootTemp.GetComponent<SphereCollider>());
                break;
            case tiposObjsDebugMapas.tipoCapsula:
                rootTemp = GameObject.CreatePrimitive(PrimitiveType.Capsule);
                Destroy(rootTemp.GetComponent<CapsuleCollider>());
                break;
        }
        Transform transformPax = rootTemp.transform;
        transformPax.SetParent(paiRoot);
        // Zero local position puts the marker exactly on the point it marks.
        transformPax.localPosition = Vector3.zero;
        
        // Needs rootMateriaisDebug.instance to be set; callers only get here when debugarColisores
        // is on. Scales: entrypoint 2, custom spawner 0.8, car path, pedestrian and passenger 0.5,
        // and train path keeps the primitive's scale of 1.
        switch(cat) {
            case categoriasObjsDebugMapas.entrypoint:
                rootTemp.GetComponent<Renderer>().sharedMaterial = rootMateriaisDebug.instance.matEntrypoint;
                transformPax.localScale = new Vector3(2,2,2);
                break;
            case categoriasObjsDebugMapas.pathCarro:
                rootTemp.GetComponent<Renderer>().sharedMaterial = rootMateriaisDebug.instance.matPathCarro;
                transformPax.localScale = new Vector3(0.5f,0.5f,0.5f);
                break;
            case categoriasObjsDebugMapas.pathCarroCustomSpawner:
                rootTemp.GetComponent<Renderer>().sharedMaterial = rootMateriaisDebug.instance.matPathCarroCustomSpawner;
                transformPax.localScale = new Vector3(0.8f,0.8f,0.8f);
                break;
            case categoriasObjsDebugMapas.pathTrem:
                rootTemp.GetComponent<Renderer>().sharedMaterial = rootMateriaisDebug.instance.matPathTrem;
                break;
            case categoriasObjsDebugMapas.pathPedestre:
                rootTemp.GetComponent<Renderer>().sharedMaterial = rootMateriaisDebug.instance.matPathPedestre;
                transformPax.localScale = new Vector3(0.5f,0.5f,0.5f);
                break;
            case categoriasObjsDebugMapas.spawnPassageiro:
                rootTemp.GetComponent<Renderer>().sharedMaterial = rootMateriaisDebug.instance.matSpawnPassageiro;
                transformPax.localScale = new Vector3(0.5f,0.5f,0.5f);
                break;
        }
    }

    /// <summary>
    /// Creates an "Entrypoints" node under the tile and one child per entrypoint section, then
    /// hands the list of names to the scene's rootListaDeLinhas.
    /// </summary>
    void CriaECoinfiguraEntrypoints(string arquivoEntrypoints, Transform paiDele) {
        GameObject rootEntrypoints = new GameObject("Entrypoints");
        rootEntrypoints.transform.SetParent(paiDele);
        rootEntrypoints.transform.position = Vector3.zero;
        //agora le o entrypoint e cria os nodes
        if(File.Exists(arquivoEntrypoints)) {
            // Collects entrypoint names in file order; whatever was added before an exception is
            // still handed to rootListaDeLinhas below.
            List<string> lista1 = new List<string>();
            try {
                INIParser parser5 = new INIParser();
                parser5.Open(arquivoEntrypoints);
                bool tdb4 = true;
                int Ei3 = 0;
                string nEi5 = "";
                // Reads entrypoint_1, entrypoint_2 and so on, stopping at the first missing
                // number; with sections 1, 2 and 4 only the first two are created.
                while(tdb4) {
                    Ei3++;
                    nEi5 = stringentrypoint + (Ei3.ToString());
                    tdb4 = parser5.IsSectionExists(nEi5);
                    if(tdb4) {
                        // The object is named by the section's name key, or by the section name
                        // itself, e.g. "entrypoint_3", when the key is absent.
                        GameObject entry2 = new GameObject(parser5.ReadValue(nEi5, "name", nEi5));
                        lista1.Add(entry2.name);
                        entry2.transform.SetParent(rootEntrypoints.transform);
                        entry2.transform.position = CyveviaUtils.LePosicaoVector3(ref parser5, nEi5);
                        // Rotation is read as Euler angles from the same section and converted
                        // with Quaternion.Euler.
                        entry2.transform.rotation = Quaternion.Euler(CyveviaUtils.LeRotacaoVector3(ref parser5, nEi5));
                        
                        //debug
                        if(debugarColisores) {
                            CriaObjTemporario(categoriasObjsDebugMapas.entrypoint, tiposObjsDebugMapas.tipoEsfera, entry2.transform);
                        }
                    }
                }
                parser5.Close();
            }
            catch {}
            //joga dentro do RODA
            rootListaDeLinhas rodal2 = FindObjectOfType(typeof(rootListaDeLinhas)) as rootListaDeLinhas;
            if(rodal2)
            {
                rodal2.tdsAsLinhas = lista1.ToArray();
                // Both arrays receive the same names as two separate arrays, since each ToArray
                // call makes a new one.
                rodal2.tdsOsTilesDasLinhas = lista1.ToArray();
            }
        } else {
            //se n existe nada, cria um add pq nao ha nada no mapa!!
           GameObject entry2 = new GameObject("TREINAMENTO");
           entry2.transform.SetParent(rootEntrypoints.transform);
           entry2.transform.position = Vector3.zero; 
        }
    }

    /// <summary>
    /// Builds one bus stop per .txt in the busstops folder. Each stop is either taken from an
    /// imported mesh (from_3d mode) or created at coordinates from the file, then gets a trigger
    /// collider, a kinematic Rigidbody, passenger position containers and a CYVEVIABusStop
    /// component.
    /// </summary>
    void CriaEConfiguraBusStops(string pastaBaseBusStops, Transform paiDele) {
        List<string> caminhosParaOsTxts = new List<string>();
        try {
            // A missing folder makes GetFiles throw; the catch logs it and returns, so the tile
            // simply has no stops.
            caminhosParaOsTxts = PegaTodosTXTDaPasta(pastaBaseBusStops);
        }
        catch {
            if(Zebug.Zebugar) { Zebug.LogError("Nao achou busstops na pasta " + pastaBaseBusStops); }
            return;
        }
        foreach (string caminhoParaCriarOspots in caminhosParaOsTxts) {
            //se o path existe, carrega e poe no nodeprincipal
            if (File.Exists(caminhoParaCriarOspots)) {
                try {
                    INIParser parserP = new INIParser();
                    parserP.Open(caminhoParaCriarOspots);
                    // readFrom3D picks the mode: true takes the stop and its passenger spots from
                    // imported meshes, false builds them from INI sections.
                    bool lerD3ds = parserP.ReadValue("from_3d", "readFrom3D", false);
                    GameObject rootDoPonto = null;
                    Transform transformPonto = null;
                    if(lerD3ds) {
                        // Example: prefix "stopA" looks for an object named "stopA_trigger".
                        // Without a prefix key the long default name is used, and unless an object
                        // by that name exists the stop is skipped.
                        string colidName = parserP.ReadValue("from_3d", "prefix", "lalalapontoinexis4as70tentezzzlalaeu") + "_trigger";
                        rootDoPonto = GameObject.Find(colidName);
                        if(rootDoPonto != null) {
                            transformPonto = rootDoPonto.transform;
                        }
                        if(rootDoPonto == null) {
                            if(Zebug.Zebugar) {
                                Zebug.LogError("Nao achou o ponto " + colidName);
                            }
                            // continue moves straight on to the next file.
                            continue;
                        }
                    } else {
                        rootDoPonto = new GameObject(parserP.ReadValue(busstop, "name", busstop));
                        transformPonto = rootDoPonto.transform;
                        // The pose is set while the object has no parent, so local equals world;
                        // SetParent below keeps the world pose, and the file coordinates end up as
                        // world coordinates.
                        transformPonto.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref parserP, busstop);
                        transformPonto.transform.localRotation = Quaternion.Euler(CyveviaUtils.LeRotacaoVector3(ref parserP, busstop));
                    }
                    //arruma o pai dele
                    transformPonto.SetParent(paiDele);
                    
                    //arruma a tag pra parada dos passageiros poderem ler!!!!
                    rootDoPonto.tag = "CYVEVIABusStop";

                    //cria os spots onde vai aparecer os pedestres, com transform parentes do ponto do busstop
                    GameObject posProsPedsEmPe = new GameObject("pos standing");
                    posProsPedsEmPe.transform.SetParent(transformPonto);
                    posProsPedsEmPe.transform.localPosition = Vector3.zero;
                    GameObject posProsPedsSentados = new GameObject("pos sitting");
                    posProsPedsSentados.transform.SetParent(transformPonto);
                    posProsPedsSentados.transform.localPosition = Vector3.zero;

                    //agora cria o collider pra ter o efeito de parada
                    MeshCollider meshColliderTemp = null;
                    if(lerD3ds) {
                        try {
                            // In from_3d mode the trigger uses the stop's own imported mesh, made
                            // convex so it can be a trigger, and its renderer is removed. Any
                            // failure is swallowed, which leaves meshColliderTemp as it was at
                            // that moment.
                            meshColliderTemp = rootDoPonto.AddComponent<MeshCollider>();
                            meshColliderTemp.sharedMesh = meshColliderTemp.GetComponent<MeshFilter>().sharedMesh;
                            meshColliderTemp.convex = true;
                            meshColliderTemp.isTrigger = true;
                            Destroy(rootDoPonto.GetComponent<MeshRenderer>());
                            //coloca o material se estiver habilitado
                            if(debugarColisores && (rootMateriaisDebug.instance != null)) {
                                rootDoPonto.AddComponent<renderizaMeshCollider>().materialAUsar = rootMateriaisDebug.instance.matBusStopCollider;
                            }
                        }
                        catch {}
                    } else {
                        SphereCollider colliderdoPonto = rootDoPonto.AddComponent<SphereCollider>();
                        //le o raio do config
                        colliderdoPonto.radius = (float)parserP.ReadValue(busstop, "radius", (double)(1));
                        colliderdoPonto.isTrigger = true;
                    }
                    
                    // A kinematic Rigidbody lets the stop's trigger register vehicles without the
                    // stop being moved by physics.
                    Rigidbody rigidbodyParadaOnibus = rootDoPonto.AddComponent<Rigidbody>();
                    rigidbodyParadaOnibus.isKinematic = true;

                    //agora pra cada ponto procura uma pos de standing e uma de sitting, caso nao ache ja pega o ponto central da parada + pos pequena
                    if(lerD3ds) {
                        int Ei2 = -1;
                        // Tries every numbered marker from 000 up to maxPathsToCheck + 1, since
                        // the counter starts at -1 and is incremented before use; with the default
                        // 30 that is 000 to 031. Gaps are allowed because a missing number is just
                        // skipped.
                        int maximoCaminhosPossiveisOnibus = parserP.ReadValue("from_3d", "maxPathsToCheck", 30);
                        string nameZampes = parserP.ReadValue("from_3d", "prefix", "zzzlalalalelelebusstope");
                        
                        float rotDefaultParaPax = (float)parserP.ReadValue("from_3d", "defPaxRotY", (double)(0));
                        while(Ei2 <= maximoCaminhosPossiveisOnibus) {
                            Ei2++;
                            string nEi4 = Ei2.ToString();
                            // Numbers are padded to three digits to match names like "prefix.007":
                            // 7 becomes "007", 42 becomes "042", and 123 or more stay unpadded.
                            if(Ei2 < 10) {
                                nEi4 = "00" + nEi4;
                            }
                            else if(Ei2 < 100) {
                                nEi4 = "0" + nEi4;
                            }
                            // Example: prefix "stopA" and counter 7 look up "stopA.007".
                            GameObject gObj3d1 = GameObject.Find(nameZampes + "." + nEi4);
                            if(gObj3d1)
                            {
                                //se achou, joga onde o mesh ta
                                Transform trDoPax1 = gObj3d1.transform;
                                // The marker moves under the standing container, and its world
                                // position is then set to the centre of its mesh's bounds, which
                                // are measured in the mesh's own space.
                                trDoPax1.GetComponent<Transform>().SetParent(posProsPedsEmPe.transform);
                                //faz ignorar o mesh do cara
                                trDoPax1.position = trDoPax1.GetComponent<MeshFilter>().sharedMesh.bounds.center;
                                //checa se eu preciso rodar o personagem
                                if(parserP.IsSectionExists(nEi4)) {
                                    trDoPax1.GetComponent<Transform>().localRotation = Quaternion.Euler(CyveviaUtils.LeRotacaoVector3(ref parserP, nEi4));
                                } else {
                                    trDoPax1.GetComponent<Transform>().localRotation = Quaternion.Euler(new Vector3(0,rotDefaultParaPax,0));
                                }
                                if(debugarColisores) {
                                    // The debug sphere hangs off a new unparented helper object
                                    // placed at the marker's world position.
                                    GameObject rootTemp = new GameObject();
                                    rootTemp.transform.position = trDoPax1.position;
                                    //cria um ponto aqui pra ser visivel abaixo do pax
                                    CriaObjTemporario(categoriasObjsDebugMapas.spawnPassageiro, tiposObjsDebugMapas.tipoEsfera, rootTemp.transform);
                                }
                                //destroi o comp de renderizacao
                                try { // bagunçado ainda, era pra achar o meshfilter
                                    // The renderer and filter are removed so only the Transform
                                    // remains as a passenger spot.
                                    Destroy(trDoPax1.GetComponent<MeshRenderer>());
                                    Destroy(trDoPax1.GetComponent<MeshFilter>());
                                } catch {}
                            }
                        }
                    } else {
                        //se existe na lista, cria as posições de spawn de passageiros, do zero
                        bool tdb5 = true;
                        int Ei3 = 0;
                        string nEi5 = "";
                        while(tdb5) {
                            Ei3++;
                            nEi5 = standing + (Ei3.ToString());
                            tdb5 = parserP.IsSectionExists(nEi5);
                            if(tdb5) {
                                GameObject posP2 = new GameObject();
                                posP2.transform.SetParent(posProsPedsEmPe.transform);
                                posP2.transform.position = CyveviaUtils.LePosicaoVector3(ref parserP, nEi5);
                                posP2.transform.localRotation = Quaternion.Euler(CyveviaUtils.LeRotacaoVector3(ref parserP, nEi5));
                            }
                        }
                    }

                    //por ultimo, adiciona o componente CYVEVIABusStop, pra ser capturado pelos peds corretamente
                    CYVEVIABusStop stopAtual = rootDoPonto.AddComponent<CYVEVIABusStop>();
                    stopAtual.nomeDaParada = rootDoPonto.name;
                    stopAtual.posicoesEmPe = posProsPedsEmPe.transform;
                    stopAtual.posicoesSentados = posProsPedsSentados.transform;
                    // Flags are true only when the key equals 1; paxAmount defaults to 10
                    // passengers boarding, and the count of passengers leaving starts at 0. These
                    // are read from the busstop section in both modes.
                    stopAtual.ehInicial = parserP.ReadValue(busstop, "isFirstStop", 0) == 1;
                    stopAtual.ehFinal = parserP.ReadValue(busstop, "isLatestStop", 0) == 1;
                    stopAtual.ehEsquerda = parserP.ReadValue(busstop, "isLeft", 0) == 1;
                    stopAtual.qtdePedsEntrando = parserP.ReadValue(busstop, "paxAmount", 10);
                    stopAtual.qtdePedsSaindo = 0;
                    //se for 3d cria o transform overridezao
                    if(lerD3ds) {
                        // In from_3d mode an extra transform is placed next to the stop at the
                        // centre of the trigger mesh's bounds and stored as the stop's position.
                        GameObject overrideDoPonto = new GameObject(rootDoPonto.name + "_posProsPedsChecarem");
                        Transform trOverride1 = overrideDoPonto.transform;
                        trOverride1.SetParent(transformPonto.parent);
                        // Taking the stop's sibling index puts the new transform just before the
                        // stop among its siblings.
                        trOverride1.SetSiblingIndex(transformPonto.GetSiblingIndex());
                        trOverride1.position = meshColliderTemp.sharedMesh.bounds.center;
                        stopAtual.transformPosicaoDoPonto = trOverride1;
                    }
                    parserP.Close();
                }
                catch {
                    if(Zebug.Zebugar) { Zebug.LogError("Falhou ao criar o busstop " + caminhoParaCriarOspots); }
                }
                // Runs after every existing file, whether its stop was built or failed.
                System.GC.Collect();
            }
        }
    }

    /// <summary>
    /// Builds one car route per .txt in the aivehicles folder: creates WaiPointCYVEVIA points from
    /// imported markers or from numbered sections, then links them with AutoNextWaypoints.
    /// </summary>
    void CriaEConfiguraTrafegoAI(string pastaBaseTrafego, Transform paiDele) {
        List<string> caminhosParaOswalkers = new List<string>();
        try {
            caminhosParaOswalkers = PegaTodosTXTDaPasta(pastaBaseTrafego);
        }
        catch {
            if(Zebug.Zebugar) { Zebug.LogError("Nao achou trafego na pasta " + pastaBaseTrafego); }
            return;
        }
        // The container for all vehicle routes is created at the scene root at the origin, not
        // under the tile node.
        Transform transformPai = new GameObject("trafegoai_veiculos"){transform = {position = Vector3.zero}}.transform;
        foreach (string caminhoParaCriarOswalk in caminhosParaOswalkers) {
            //se o path existe, carrega e poe no nodeprincipal
            if (File.Exists(caminhoParaCriarOswalk)) {
                try {
                    INIParser parserP = new INIParser();
                    parserP.Open(caminhoParaCriarOswalk);
                    // The route object takes the file name, e.g. "route1.txt", and has the route's
                    // points as its children.
                    GameObject rootDaRota = new GameObject(Path.GetFileName(caminhoParaCriarOswalk));
                    Transform transformRaiz = rootDaRota.transform;
                    transformRaiz.SetParent(transformPai);
                    transformRaiz.position = Vector3.zero;

                    //le os valores gerais
                    bool seriaSpawner = parserP.ReadValue(defaults, "isSpawner", true);
                    bool seriaBusSpawner = parserP.ReadValue(defaults, "isBusSpawner", false);
                    bool seriaLeftBlinker = parserP.ReadValue(defaults, "leftBlinker", false);
                    bool seriaRightBlinker = parserP.ReadValue(defaults, "rightBlinker", false);
                    int seriaIntervalo = parserP.ReadValue(defaults, "spawnInterval", 5);
                    bool seriaUsarVelocidade = parserP.ReadValue(defaults, "applySpeedMultiplier", false);
                    float seriaVelocidade = (float)parserP.ReadValue(defaults, "speedMultiplier", 1d);
                    //12/12/2019, snippet pra executar o spawn system da maneira antiga mas dentro do CYVEVIA igual do EFG, resolve os problemas das tonhas de 3d errada
                    //o usuario nao coloca mais os caminhos dentro do GenericSystemAISpawnPointsCars, ele so adciona aqui esse section e todo mundo eh feliz
                    //busca tds os pontos em uma ordem
                    if(parserP.ReadValue("from_3d", "readFrom3D", false)) {
                        int Ei2 = -1;
                        //importantissimo, se for maior que isso, joga o number sozinho, se for de 0 a 99, joga 00 na frente ou 0 se for entre 9 e 99
                        int maximoCaminhosPossiveis = parserP.ReadValue("from_3d", "maxPathsToCheck", 999);
                        string nameZampes = parserP.ReadValue("from_3d", "prefix", "zzzlalalalelele");
                        while(Ei2 <= maximoCaminhosPossiveis) {
                            Ei2++;
                            string nEi4 = Ei2.ToString();
                            if(Ei2 < 10) {
                                nEi4 = "00" + nEi4;
                            }
                            else if(Ei2 < 100) {
                                nEi4 = "0" + nEi4;
                            }
                            GameObject gObj3d1 = GameObject.Find(nameZampes + "." + nEi4);
                            if(gObj3d1) {
                                Transform trDoTD1 = gObj3d1.transform;
                                trDoTD1.SetParent(transformRaiz);
                                // The point is placed at the centre of its marker mesh's bounds
                                // before the mesh components are removed.
                                trDoTD1.position = trDoTD1.GetComponent<MeshFilter>().sharedMesh.bounds.center;
                                //destroi o comp de renderizacao
                                try {
                                    Destroy(trDoTD1.GetComponent<MeshRenderer>());
                                    Destroy(trDoTD1.GetComponent<MeshFilter>());
                                }
                                catch {}
                                //adiciona o componente de shuffle
                                WaiPointCYVEVIA waiAtual5 = trDoTD1.gameObject.AddComponent<WaiPointCYVEVIA>();
                                // Per-point overrides come from a section named by the padded
                                // suffix, e.g. "005", falling back to the route defaults.
                                waiAtual5.isSpawner = parserP.ReadValue(nEi4, "isSpawner", seriaSpawner);
                                waiAtual5.isCustomSpawner = parserP.ReadValue(nEi4, "isBusSpawner", seriaBusSpawner);
                                waiAtual5.leftBlinker = parserP.ReadValue(nEi4, "leftBlinker", seriaLeftBlinker);
                                waiAtual5.rightBlinker = parserP.ReadValue(nEi4, "rightBlinker", seriaRightBlinker);
                                waiAtual5.intervaloPraSpawn = parserP.ReadValue(nEi4, "spawnInterval", seriaIntervalo);
                                waiAtual5.aplicarMultiplicadorVelocidade = parserP.ReadValue(nEi4, "applySpeedMultiplier", seriaUsarVelocidade);
                                waiAtual5.multiplicadorVelocidade = (float)parserP.ReadValue(nEi4, "speedMultiplier", (double)(seriaVelocidade));
                                //pinta no chao os pontos, importante
                                if(debugarColisores) {
                                    // Spawners get a capsule marker; bus spawners get a second,
                                    // larger capsule in the custom-spawner colour; all other
                                    // points get a sphere.
                                    if(waiAtual5.isCustomSpawner || waiAtual5.isSpawner) {
                                        CriaObjTemporario(categoriasObjsDebugMapas.pathCarro, tiposObjsDebugMapas.tipoCapsula, trDoTD1);
                                        //adicionala a diferenciação em verde claro caso seja spawner!
                                        if(waiAtual5.isCustomSpawner) {
                                            CriaObjTemporario(categoriasObjsDebugMapas.pathCarroCustomSpawner, tiposObjsDebugMapas.tipoCapsula, trDoTD1);
                                        }
                                    } else {
                                        CriaObjTemporario(categoriasObjsDebugMapas.pathCarro, tiposObjsDebugMapas.tipoEsfera, trDoTD1);
                                    }
                                }
                            }
                        }
                    } else {
                        //se existe na lista, cria a rota pro trafego
                        bool tdb5 = true;
                        int Ei3 = 0;
                        string nEi5 = "";
                        while(tdb5) {
                            Ei3++;
                            nEi5 = (Ei3.ToString());
                            tdb5 = parserP.IsSectionExists(nEi5);
                            if(tdb5) {
                                GameObject waypongo1 = new GameObject(nEi5);
                                waypongo1.transform.SetParent(transformRaiz);
                                waypongo1.transform.position = CyveviaUtils.LePosicaoVector3(ref parserP, nEi5);
                                //adiciona o componente de shuffle
                                WaiPointCYVEVIA waiAtual5 = waypongo1.AddComponent<WaiPointCYVEVIA>();
                                waiAtual5.isSpawner = parserP.ReadValue(nEi5, "isSpawner", seriaSpawner);
                                waiAtual5.isCustomSpawner = parserP.ReadValue(nEi5, "isBusSpawner", seriaBusSpawner);
                                waiAtual5.leftBlinker = parserP.ReadValue(nEi5, "leftBlinker", seriaLeftBlinker);
                                waiAtual5.rightBlinker = parserP.ReadValue(nEi5, "rightBlinker", seriaRightBlinker);
                                waiAtual5.intervaloPraSpawn = parserP.ReadValue(nEi5, "spawnInterval", seriaIntervalo);
                                waiAtual5.aplicarMultiplicadorVelocidade = parserP.ReadValue(nEi5, "applySpeedMultiplier", seriaUsarVelocidade);
                                waiAtual5.multiplicadorVelocidade = (float)parserP.ReadValue(nEi5, "speedMultiplier", (double)(seriaVelocidade));
                            }
                        }
                    }
                    //agora que os pontos estao criados, coloca o next point nos filhos dos nodes pais
                    AutoNextWaypoints atualerDoNexts = rootDaRota.AddComponent<AutoNextWaypoints>();
                    atualerDoNexts.setOnAwake = false;
                    atualerDoNexts.SetStartEndPoints = true;
                    // reverse and loop come from the automatic_setup section and default to false.
                    atualerDoNexts.reverseOrder = parserP.ReadValue("automatic_setup", "reverse", false);
                    atualerDoNexts.loop = parserP.ReadValue("automatic_setup", "loop", false);
                    // With enabled set to false, the component is attached but no linking call is
                    // made here.
                    if(parserP.ReadValue("automatic_setup", "enabled", true)) {
                        atualerDoNexts.AtribuiNextWaypointsAgoraLegacy();
                    }
                    parserP.Close();
                }
                catch {
                    if(Zebug.Zebugar) { Zebug.LogError("Falhou ao criar o trafego " + caminhoParaCriarOswalk); }
                }
                System.GC.Collect();
            }
        }
    }

    /// <summary>
    /// Builds pedestrian routes from the aipeople folder with WaiPointPeds points. Points are only
    /// created in from_3d mode; a file without it gets a route object carrying just the linking
    /// component.
    /// </summary>
    void CriaEConfiguraPedestresAI(string pastaBaseTrafego, Transform paiDele) {
        List<string> caminhosParaOswalkers = new List<string>();
        try {
            caminhosParaOswalkers = PegaTodosTXTDaPasta(pastaBaseTrafego);
        }
        catch {
            if(Zebug.Zebugar) { Zebug.LogError("Nao achou trafego de peds na pasta " + pastaBaseTrafego); }
            return;
        }
        Transform transformPai = new GameObject("trafegoai_people"){transform = {position = Vector3.zero}}.transform;
        foreach (string caminhoParaCriarOswalk in caminhosParaOswalkers) {
            //se o path existe, carrega e poe no nodeprincipal
            if (File.Exists(caminhoParaCriarOswalk)) {
                try {
                    INIParser parserP = new INIParser();
                    parserP.Open(caminhoParaCriarOswalk);
                    GameObject rootDaRota = new GameObject(Path.GetFileName(caminhoParaCriarOswalk));
                    Transform transformRaiz = rootDaRota.transform;
                    transformRaiz.SetParent(transformPai);
                    transformRaiz.position = Vector3.zero;

                    //le os valores gerais
                    bool seriaSpawner = parserP.ReadValue(defaults, "isSpawner", true);
                    int seriaIntervalo = parserP.ReadValue(defaults, "spawnInterval", 5);
                    // allowBicycle defaults to true, and each point may override it.
                    bool podeInstanciarCiclista = parserP.ReadValue(defaults, "allowBicycle", true);
                    //12/12/2019, snippet pra executar o spawn system da maneira antiga mas dentro do CYVEVIA igual do EFG, resolve os problemas das tonhas de 3d errada
                    //o usuario nao coloca mais os caminhos dentro do GenericSystemAISpawnPointsCars, ele so adciona aqui esse section e todo mundo eh feliz
                    //busca tds os pontos em uma ordem
                    if(parserP.ReadValue("from_3d", "readFrom3D", false)) {
                        int Ei2 = -1;
                        //importantissimo, se for maior que isso, joga o number sozinho, se for de 0 a 99, joga 00 na frente ou 0 se for entre 9 e 99
                        int maximoCaminhosPossiveis = parserP.ReadValue("from_3d", "maxPathsToCheck", 999);
                        string nameZampes = parserP.ReadValue("from_3d", "prefix", "zzzlalalalelele");
                        while(Ei2 <= maximoCaminhosPossiveis) {
                            Ei2++;
                            string nEi4 = Ei2.ToString();
                            if(Ei2 < 10) {
                                nEi4 = "00" + nEi4;
                            }
                            else if(Ei2 < 100) {
                                nEi4 = "0" + nEi4;
                            }
                            GameObject gObj3d1 = GameObject.Find(nameZampes + "." + nEi4);
                            if(gObj3d1) {
                                Transform trDoTD1 = gObj3d1.transform;
                                trDoTD1.SetParent(transformRaiz);
                                trDoTD1.position = trDoTD1.GetComponent<MeshFilter>().sharedMesh.bounds.center;
                                //destroi o comp de renderizacao
                                try {
                                    Destroy(trDoTD1.GetComponent<MeshRenderer>());
                                    Destroy(trDoTD1.GetComponent<MeshFilter>());
                                }
                                catch {}
                                //adiciona o componente de shuffle
                                WaiPointPeds waiAtual5 = trDoTD1.gameObject.AddComponent<WaiPointPeds>();
                                waiAtual5.isSpawner = parserP.ReadValue(nEi4, "isSpawner", seriaSpawner);
                                waiAtual5.intervaloPraSpawn = parserP.ReadValue(nEi4, "spawnInterval", seriaIntervalo);
                                waiAtual5.podeInstanciarCiclista = parserP.ReadValue(nEi4, "allowBicycle", podeInstanciarCiclista);
                                //pinta no chao os pontos, importante
                                if(debugarColisores) {
                                    // Spawner points get a capsule marker and other points a
                                    // sphere, both in the pedestrian colour.
                                    if(waiAtual5.isSpawner) {
                                        CriaObjTemporario(categoriasObjsDebugMapas.pathPedestre, tiposObjsDebugMapas.tipoCapsula, trDoTD1);
                                    } else {
                                        CriaObjTemporario(categoriasObjsDebugMapas.pathPedestre, tiposObjsDebugMapas.tipoEsfera, trDoTD1);
                                    }
                                }
                            }
                        }
                    }
                    //agora que os pontos estao criados, coloca o next point nos filhos dos nodes pais
                    AutoNextWaypointsPeds atualerDoNexts = rootDaRota.AddComponent<AutoNextWaypointsPeds>();
                    atualerDoNexts.setOnAwake = false;
                    atualerDoNexts.SetStartEndPoints = true;
                    atualerDoNexts.reverseOrder = parserP.ReadValue("automatic_setup", "reverse", false);
                    atualerDoNexts.loop = parserP.ReadValue("automatic_setup", "loop", false);
                    if(parserP.ReadValue("automatic_setup", "enabled", true)) {
                        atualerDoNexts.AtribuiNextWaypointsAgoraLegacy();
                    }
                    parserP.Close();
                }
                catch {
                    if(Zebug.Zebugar) { Zebug.LogError("Falhou ao criar o trafego de peds " + caminhoParaCriarOswalk); }
                }
                System.GC.Collect();
            }
        }
    }

    /// <summary>
    /// Builds train routes from the aitrains folder with WaiPointTrem points, and again only in
    /// from_3d mode. Unlike cars and pedestrians, points are not spawners unless the file says so.
    /// </summary>
    void CriaEConfiguraTrensAI(string pastaBaseTrafego, Transform paiDele) {
        List<string> caminhosParaOswalkers = new List<string>();
        try {
            caminhosParaOswalkers = PegaTodosTXTDaPasta(pastaBaseTrafego);
        }
        catch {
            if(Zebug.Zebugar) { Zebug.LogError("Nao achou trafego de trem na pasta " + pastaBaseTrafego); }
            return;
        }
        Transform transformPai = new GameObject("trafegoai_trains"){transform = {position = Vector3.zero}}.transform;
        foreach (string caminhoParaCriarOswalk in caminhosParaOswalkers) {
            //se o path existe, carrega e poe no nodeprincipal
            if (File.Exists(caminhoParaCriarOswalk)) {
                try {
                    INIParser parserP = new INIParser();
                    parserP.Open(caminhoParaCriarOswalk);
                    GameObject rootDaRota = new GameObject(Path.GetFileName(caminhoParaCriarOswalk));
                    Transform transformRaiz = rootDaRota.transform;
                    transformRaiz.SetParent(transformPai);
                    transformRaiz.position = Vector3.zero;

                    //le os valores gerais
                    bool seriaSpawner = parserP.ReadValue(defaults, "isSpawner", false);
                    bool seriaSegsToWaitAtStartAleatorio = parserP.ReadValue(defaults, "randomTimeToWaitAtStart", true);
                    // The start wait defaults to 5 and the spawn interval to 120;
                    // randomTimeToWaitAtStart defaults to true.
                    int seriaSegsToWaitAtStart = parserP.ReadValue(defaults, "spawnTimeToWaitAtStart", 5);
                    int seriaSegsInterval = parserP.ReadValue(defaults, "spawnTimeInterval", 120);
                    int seriaTipoTrem = parserP.ReadValue(defaults, "trainType", 0);
                    //12/12/2019, snippet pra executar o spawn system da maneira antiga mas dentro do CYVEVIA igual do EFG, resolve os problemas das tonhas de 3d errada
                    //o usuario nao coloca mais os caminhos dentro do GenericSystemAISpawnPointsCars, ele so adciona aqui esse section e todo mundo eh feliz
                    //busca tds os pontos em uma ordem
                    if(parserP.ReadValue("from_3d", "readFrom3D", false)) {
                        int Ei2 = -1;
                        //importantissimo, se for maior que isso, joga o number sozinho, se for de 0 a 99, joga 00 na frente ou 0 se for entre 9 e 99
                        int maximoCaminhosPossiveis = parserP.ReadValue("from_3d", "maxPathsToCheck", 999);
                        string nameZampes = parserP.ReadValue("from_3d", "prefix", "zzzlalalalelele");
                        while(Ei2 <= maximoCaminhosPossiveis) {
                            Ei2++;
                            string nEi4 = Ei2.ToString();
                            if(Ei2 < 10) {
                                nEi4 = "00" + nEi4;
                            }
                            else if(Ei2 < 100) {
                                nEi4 = "0" + nEi4;
                            }
                            GameObject gObj3d1 = GameObject.Find(nameZampes + "." + nEi4);
                            if(gObj3d1) {
                                Transform trDoTD1 = gObj3d1.transform;
                                trDoTD1.SetParent(transformRaiz);
                                trDoTD1.position = trDoTD1.GetComponent<MeshFilter>().sharedMesh.bounds.center;
                                //destroi o comp de renderizacao
                                try {
                                    Destroy(trDoTD1.GetComponent<MeshRenderer>());
                                    Destroy(trDoTD1.GetComponent<MeshFilter>());
                                }
                                catch {}
                                //adiciona o componente de shuffle
                                WaiPointTrem waiAtual5 = trDoTD1.gameObject.AddComponent<WaiPointTrem>();
                                //valores
                                waiAtual5.isSpawner = parserP.ReadValue(nEi4, "isSpawner", seriaSpawner);
                                waiAtual5.randomSegsToWaitAtStart = parserP.ReadValue(nEi4, "randomTimeToWaitAtStart", seriaSegsToWaitAtStartAleatorio);
                                waiAtual5.segsToWaitAtStart = parserP.ReadValue(nEi4, "spawnTimeToWaitAtStart", seriaSegsToWaitAtStart);
                                waiAtual5.segsInterval = parserP.ReadValue(nEi4, "spawnTimeInterval", seriaSegsInterval);
                                // trainType 0 means suburbio, 1 metro and 2 cargas; any other
                                // value leaves tipoTremPraSpawn at the component's own value.
                                switch(parserP.ReadValue(nEi4, "trainType", seriaTipoTrem)) {
                                    case 0:
                                        waiAtual5.tipoTremPraSpawn = CyveviaTrem1Pool.TiposTrem.suburbio;
                                        break;
                                    case 1:
                                        waiAtual5.tipoTremPraSpawn = CyveviaTrem1Pool.TiposTrem.metro;
                                        break;
                                    case 2:
                                        waiAtual5.tipoTremPraSpawn = CyveviaTrem1Pool.TiposTrem.cargas;
                                        break;
                                }
                                
                                //pinta no chao os pontos, importante
                                if(debugarColisores) {
                                    // Spawner points get a capsule marker and other points a
                                    // sphere, both in the train colour at scale 1.
                                    if(waiAtual5.isSpawner) {
                                        CriaObjTemporario(categoriasObjsDebugMapas.pathTrem, tiposObjsDebugMapas.tipoCapsula, trDoTD1);
                                    } else {
                                        CriaObjTemporario(categoriasObjsDebugMapas.pathTrem, tiposObjsDebugMapas.tipoEsfera, trDoTD1);
                                    }
                                }
                            }
                        }
                    }
                    //agora que os pontos estao criados, coloca o next point nos filhos dos nodes pais
                    AutoNextWaypointsTrem atualerDoNexts = rootDaRota.AddComponent<AutoNextWaypointsTrem>();
                    atualerDoNexts.setOnAwake = false;
                    atualerDoNexts.SetStartEndPoints = true;
                    atualerDoNexts.reverseOrder = parserP.ReadValue("automatic_setup", "reverse", false);
                    atualerDoNexts.loop = parserP.ReadValue("automatic_setup", "loop", false);
                    if(parserP.ReadValue("automatic_setup", "enabled", true)) {
                        atualerDoNexts.AtribuiNextWaypointsAgoraLegacy();
                    }
                    parserP.Close();
                }
                catch {
                    if(Zebug.Zebugar) { Zebug.LogError("Falhou ao criar o trafego " + caminhoParaCriarOswalk); }
                }
                System.GC.Collect();
            }
        }
    }

    /// <summary>
    /// Reads prefs and the map INI, validates the map, sets the shared paths and loader settings,
    /// then builds the starting tile. Every early exit loads scene 0 and returns, so nothing is
    /// built for an invalid map.
    /// </summary>
    private void Awake() {
        debugarColisores = CyveviaPrefs.GetBool("debugMapa", false);
        //primeiro le a config geral pra ver qual mapa é pra carregar, carrega os arquivos do tile da posicao inicial do player

        //shaders blz
        try {
            // These are built-in legacy shader names; Shader.Find returns null for a shader that
            // is not included in the build.
            shaderDiffuse = Shader.Find("Diffuse");
            shaderTransparentDiffuse = Shader.Find("Transparent/Diffuse");
            shaderStandard = Shader.Find("Standard");
            shaderEmissive = Shader.Find("Self-Illumin/Diffuse");
        }
        catch {}

        //levanta o nome do map no estilo da main config
        nomeDoMapa = CyveviaPrefs.GetString("mapamod", "zzz");
        string configDoMapa = ProtonPaths.pastaModsMapas + nomeDoMapa;          //agora usando endpoint usando platformmanager
        if(Zebug.Zebugar) { Zebug.Log("Tentando carregar o mapa: " + configDoMapa); }
        //se caso n achar o arquivo pede pra voltar a cena de menu
        if(!File.Exists(configDoMapa)) {
            if(Zebug.Zebugar) { Zebug.LogError("Arquivo do mapa inexistente: " + configDoMapa); }
            // Scene index 0 is loaded when the config file is missing, and the return skips all
            // further setup.
            SceneManager.LoadScene(0);
            return;
        }
        //continua!
        INIParser parser1 = new INIParser();
        parser1.Open(configDoMapa);
        //carrega os values de geracao do mapa
        pastaBaseDoMapa = parser1.ReadValue("map", "baseDir", "zzz");
        //12/12/2019, verifica se da pra carregar esse mapa com essa versao do exe do jogo, se for maior que a suporta da merda tambem
        if(parser1.ReadValue("map", "mapModVersion", 1) > currentMapBaseVersion) {
            mostrarAvisoModIncompativel = true;
            //mostra a tela de aviso e volta pro menu
            if(Zebug.Zebugar) { Zebug.LogError("MOD DE MAPA FUTURO! NAO SUPORTADO NESTA VERSAO!!!"); }
            SceneManager.LoadScene(0);
            return;
        }
        //se pastou aqui, garante o carregamento da mip
        mostrarAvisoModIncompativel = false;
        //nao fazia sentdo carregar lindo aqui sem ter os detalhes do tile inicial
        tileInicial = parser1.ReadValue("map", "modelsDir", "0x0");
        //paths do letreiro, da skin, calcums, etc
        pastaBaseDosLetreiros = ProtonPaths.pastaModsMapas + pastaBaseDoMapa + "/dest/";
        pastaBaseDasSkins = ProtonPaths.pastaModsMapas + pastaBaseDoMapa + "/skins/";
        //aqui que to bagunsando tudo pra ficar minin tbm, gangue!!
        _3DSReader.TexturePath = ProtonPaths.pastaModsMapas + pastaBaseDoMapa + "/textures/";
        useStandardShader = parser1.ReadValue("map", "useStandardShader", 0) == 1;
        // The OBJ material setting must likewise be in place before CarregaTile imports any .obj
        // file.
        MTLLoader.useStandardShader = useStandardShader;  //gambiarra period
        //fecho meus dedos (8~)
        parser1.Close();
        //agora chama a funcao pra criar o mapa no unity
        CarregaTile(tileInicial);
    }

    /// <summary>
    /// Start runs after Awake, so this flag is only raised once the starting tile has been built.
    /// </summary>
    void Start() {
        GerenciaTiles.jaCarregouCenaInicial = true;
    }

    /// <summary>
    /// Returns full paths of the .3ds files directly in the folder, with no subfolders.
    /// DirectoryInfo.GetFiles throws for a missing folder, which is why every caller wraps it in
    /// try/catch.
    /// </summary>
    public List<string> PegaTodos3DSDaPasta(string caminho) {
        List<string> result = new List<string>();
        DirectoryInfo dirInfo = new DirectoryInfo(caminho);
        FileInfo[] listaDeArquivos = dirInfo.GetFiles("*.3ds");
        foreach (FileInfo fileInfoAtual in listaDeArquivos)
        {
            result.Add(fileInfoAtual.FullName);
        }
        return result;
    }
    /// <summary>
    /// Same as the 3DS helper for .txt files; used by the bus stop and route loaders, where each
    /// file is one stop or route.
    /// </summary>
    public List<string> PegaTodosTXTDaPasta(string caminho) {
        List<string> result = new List<string>();
        DirectoryInfo dirInfo = new DirectoryInfo(caminho);
        FileInfo[] listaDeArquivos = dirInfo.GetFiles("*.txt");
        foreach (FileInfo fileInfoAtual in listaDeArquivos)
        {
            result.Add(fileInfoAtual.FullName);
        }
        return result;
    }
    /// <summary>
    /// Same as the 3DS helper for .obj files, feeding the OBJ import pass in CarregaTile.
    /// </summary>
    public List<string> PegaTodosOBJDaPasta(string caminho) {
        List<string> result = new List<string>();
        DirectoryInfo dirInfo = new DirectoryInfo(caminho);
        FileInfo[] listaDeArquivos = dirInfo.GetFiles("*.obj");
        foreach (FileInfo fileInfoAtual in listaDeArquivos)
        {
            result.Add(fileInfoAtual.FullName);
        }
        return result;
    }
}
