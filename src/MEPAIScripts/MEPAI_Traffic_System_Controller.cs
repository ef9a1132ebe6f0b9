/*
 * Keeps pools of inactive AI cars, buses, pedestrians and cyclists under one hidden root object,
 * and holds traffic settings in static fields that any script can read. Awake creates the root and
 * loads the bus skin texture. Start reads the limits from prefs, caps them, picks the spawn
 * interval factors, lets a per-map limiter lower them, and then fills the pools. The spawn methods
 * take the first pooled object, place it, give it a waypoint and activate it. The remove methods
 * deactivate an object and append it back to its pool. Because the pools and the root are static,
 * pool creation needs Awake to have run, and spawning needs Start to have built the lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class MEPAI_Traffic_System_Controller : MonoBehaviour
{
    #region skined

    /// <summary>
    /// Working values for resolving the bus skin. They are filled and read only inside Awake.
    /// </summary>
    string skPBC_nomeDaTextura;
    string skPBC_caminhoDaTexturaCompleta;

    string skPBC_pastaDaSkinNoAparelho;
    string skPBC_arquivoDaSkinNoAparelho;
    string skPBC_caminhoArquivoSkinDaPasta;

    /// <summary>
    /// Shared skin texture. It is loaded only while it is null, so a texture from an earlier
    /// controller is reused. OnDestroy sets it back to null.
    /// </summary>
    public static Texture skPBC_skinAI;

    #endregion

    public const string strTagPlayer = "Player";
    public const string strTagPlayer2 = "Player2";
    public const string strTagPlayerBlinker = "PlayerBlinkerLights";
    public const string strTagAIBus = "AIBus";
    public const string strTagAIColisorFrontal = "AIColFront";
    public const string strTagChao = "Chao";
    public const string strTagForceAIStop = "CYVEVIAForceAIStop";

    public const string strTagPeds = "CYVEVIAPeds";
    public const string strTagPassageiroEntrando = "PassageiroEntrando";
    public const string strTagPassageiroSaindo = "PassageiroSaindo";
    public const string strTagPassageiroAndando = "PedNaFrente";
    public const string strTagFinalDaLinha = "MandaTdDescer";
    public const string strTagPonto = "CYVEVIABusStop";
    public const string strTagPathsSaidaBus = "PathsSaidaBus";
    public const string strPathsCalcadaCabouDeDescer = "PathsCalcadaCabouDeDescer";

    /// <summary>
    /// Each pool holds inactive instances. Get removes index 0 and Put appends at the end, so
    /// objects are reused roughly in the order they were returned.
    /// </summary>
    public static List<GameObject> poolPeople;
    public static List<GameObject> poolCar;
    public static List<GameObject> poolBuses;
    public static List<GameObject> poolCiclistas;

#pragma warning disable 0414, 1030
    public static int desativadorDeSpawners = 3;
    public static int desativadorDeSpawnersMax = 3;

    public static float speedBoost = 1.2f;

    // Passenger or Cars Tab
    //Pedestrians / Passangers
    public static TiposPessoas tiposPassageirosAUsar = TiposPessoas.completos;
    //Cars
    public static bool useRealisticMovement = false;
    public static bool collisionsActivated = false;

    #region coisas que mudam por mapa
    // Distance Tab
    //Car's Limit
    public static int maxCars = 10;
    public static int currentCars = 0;
    //People's Limit
    public static int maxPeds = 10;
    public static int maxCiclistas = 5; 
    public static bool usarCiclistas = false;
    public static int currentPeds = 0;
    //Passenger's Limit
    public static int maxBuses = 10;
    public static int currentBuses = 0;

    /// <summary>
    /// Spawn interval multipliers. Start derives them from the max counts (1, 1.5 or 2), and a map
    /// limiter can replace them.
    /// </summary>
    public static float intervaloPraSpawnFatorCars = 1f;
    public static float intervaloPraSpawnFatorBuses = 1f;
    public static float intervaloPraSpawnFatorPeds = 1f;

    public static bool trafegoMaisInteligente = false;
    //Car or People Min distance from the player
    public static float minDistanciaDoPlayerPraSpawn = 250f;
    public static float maxDistanciaDoPlayerPraSpawn = 400f;
    public static float minDistanciaDoPlayerPraSpawnPED = 150f;
    public static float maxDistanciaDoPlayerPraSpawnPED = 350f;

    public static float distanciaPraAtivarAnimatorDosPedestres = 150f;
    public static float distanciaPraAtivarAnimatorDosFigurantes = 100f;

    public static bool usarLuzRealNosFaroisDosCarros = true;

    //false = player pode andar em velocidades menores
    //true = player sempre anda em velocidades altas... precisa de carros maiores
    public static bool MEPAI_MelhorDetecaoDoPlayer = true;
    #endregion

    public static float distanciaMaximaPraAnimarAI = 30f;

#pragma warning restore 0414, 1030
    /// <summary>
    /// Pref keys that Start reads for the car, pedestrian and bus limits.
    /// </summary>
    public static string playerMaxPeds = "maxPeds";
    public static string playerMaxCars = "maxCars";
    public static string playerMaxBuses = "maxBuses";

    //Strings
    public static string strDecideSeVaiDescer = "DecideSeVaiDescer";
    public static string strTrocaDeLadoPraDescer = "TrocaDeLadoPraDescer";
    public static string strInvokeDesativaAnimator = "DesativaAnimator";
    public static string strMataPedestre = "MataPedestre";

    /// <summary>
    /// Root that every pooled object is parented to. The static copy lets the static pool builders
    /// reach it.
    /// </summary>
    private GameObject paiDosObjDinamicos;
    public static GameObject paiDosObjDinamicosStatic;


    void Awake()
    {
        paiDosObjDinamicos = new GameObject("aaa_root_ai");
        // The root sits at y = -1000. Objects parented here with SetParent keep their own world
        // position.
        paiDosObjDinamicos.transform.position = new Vector3(0, -1000, 0);

        paiDosObjDinamicosStatic = paiDosObjDinamicos;

        //COISAS PRA PINTURA DO BUS
        #region SKIN
        try
        {
            // The skin name defaults to "default" and is appended to a path under Resources.
            skPBC_nomeDaTextura = CyveviaPrefs.GetString("skin", "default");
            skPBC_caminhoDaTexturaCompleta = "onibus/pbc/skins/" + skPBC_nomeDaTextura;
            skPBC_arquivoDaSkinNoAparelho = CyveviaPrefs.GetString("skinDaPasta", "");


            // Folder on the device for external skins. The file name comes from the "skinDaPasta"
            // pref, which defaults to an empty name.
            skPBC_pastaDaSkinNoAparelho = Application.persistentDataPath + "/skins/pbc/";
            skPBC_caminhoArquivoSkinDaPasta = skPBC_pastaDaSkinNoAparelho + skPBC_arquivoDaSkinNoAparelho;

            // With the "usarSkinEmbutida" pref at 1 (the default), the built-in texture is loaded
            // from Resources. Any other value reads an image file from the device folder.
            if (CyveviaPrefs.GetInt("usarSkinEmbutida", 1) == 1)
            {
                if (!skPBC_skinAI)
                {
                    try
                    {
                        // If the resource is missing or is not a Texture, the `as` cast leaves the
                        // skin null.
                        skPBC_skinAI = Resources.Load(skPBC_caminhoDaTexturaCompleta) as Texture;
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                try
                {
                    if (!skPBC_skinAI)
                    {
                        byte[] fileData = File.ReadAllBytes(skPBC_caminhoArquivoSkinDaPasta);

                        // A 1x1 texture is created as a placeholder, and LoadImage resizes it to
                        // the decoded image. If reading the file throws, the empty catch leaves
                        // skPBC_skinAI unchanged.
                        Texture2D tex = new Texture2D(1, 1, TextureFormat.RGB24, false);
                        tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.

                        skPBC_skinAI = tex as Texture;
                    }
                }
                catch
                {
                }
            }
        }
        catch
        {
        }
        #endregion COISAS PRA PINTURA DO BUS
    }

    /// <summary>
    /// Destroying the GameObject also runs OnDestroy, which clears the static root and the skin.
    /// </summary>
    public void DestroiCyveviaAITrafficController()
    {
        if (Zebug.Zebugar) Zebug.Log("Sistema de trafego destruido manualmente!");
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Clears the static references that point into this controller's objects.
    /// </summary>
    void OnDestroy()
    {
        paiDosObjDinamicosStatic = null;
        skPBC_skinAI = null;
    }

    void Start()
    {
        //Prefs
        maxCars = CyveviaPrefs.GetInt(playerMaxCars, maxCars);
        maxPeds = CyveviaPrefs.GetInt(playerMaxPeds, maxPeds);
        maxBuses = CyveviaPrefs.GetInt(playerMaxBuses, maxBuses);

        // Hard caps: 500 cars, 300 pedestrians, 20 buses. For example, a stored maxCars of 800
        // becomes 500.
        if (maxCars >= 500)
            maxCars = 500;

        if (maxPeds >= 300)
            maxPeds = 300;

        if (maxBuses >= 20)
            maxBuses = 20;

        //Ajustando densidade dos carros
        if (maxCars >= 150)
            intervaloPraSpawnFatorCars = 1f;
        else if (maxCars >= 50)
            intervaloPraSpawnFatorCars = 1.5f;
        else
            intervaloPraSpawnFatorCars = 2f;

        //Ajustando densidade dos ped
        if (maxPeds >= 50)
            intervaloPraSpawnFatorPeds = 1f;
        else if (maxPeds >= 25)
            intervaloPraSpawnFatorPeds = 1.5f;
        else
            intervaloPraSpawnFatorPeds = 2f;

        //Ajustando densidade dos onibus
        if (maxBuses >= 15)
            intervaloPraSpawnFatorBuses = 1f;
        else if (maxBuses >= 5)
            intervaloPraSpawnFatorBuses = 1.5f;
        else
            intervaloPraSpawnFatorBuses = 2f;

        // The enum is stored in prefs as an int and defaults to extras. Cyclists are enabled only
        // for completos or extras.
        tiposPassageirosAUsar = (TiposPessoas)CyveviaPrefs.GetInt("tiposBonecos", (int)TiposPessoas.extras);
        if (tiposPassageirosAUsar == TiposPessoas.completos || tiposPassageirosAUsar == TiposPessoas.extras)
            usarCiclistas = true;
        else
            usarCiclistas = false;


        //LimitarTrafegoNesseMapa
        LimitarTrafegoNesseMapa limitador = (LimitarTrafegoNesseMapa)FindObjectOfType(typeof(LimitarTrafegoNesseMapa));
        // The limiter can only lower a limit, and a limit of 0 or less is ignored. For example,
        // maxBuses 20 with limitAIBuses 8 gives 8, while limit 25 leaves 20. Density overrides
        // replace the computed factor outright.
        if (limitador)
        {
            if (limitador.limitAIBuses > 0 && maxBuses >= limitador.limitAIBuses)
                maxBuses = limitador.limitAIBuses;

            if (limitador.limitAIPeds > 0 && maxPeds >= limitador.limitAIPeds)
                maxPeds = limitador.limitAIPeds;

            if (limitador.limitAICars > 0 && maxCars >= limitador.limitAICars)
                maxCars = limitador.limitAICars;

            if (limitador.personalizarDensidadeCarros)
                intervaloPraSpawnFatorCars = limitador.densidadeCarros;

            if (limitador.personalizarDensidadePedestres)
                intervaloPraSpawnFatorPeds = limitador.densidadePedestres;

            if (limitador.personalizarDensidadeOnibus)
                intervaloPraSpawnFatorBuses = limitador.densidadeOnibus;
        }

        currentCars = 0;
        currentPeds = 0;

        {
            // A max of zero still yields an empty list, so the Get methods see Count 0 and return
            // null.
            if (maxCars > 0)
                CreateRandomCarPool();
            else
                poolCar = new List<GameObject>();

            if (maxPeds > 0)
                CreateRandomPeoplePool();
            else
                poolPeople = new List<GameObject>();

            if (maxBuses > 0)
                CreateRandomBusesPool();
            else
                poolBuses = new List<GameObject>();

            if (usarCiclistas)
                CreateRandomCiclistasPool();
        }
    }

    #region spawn

    /// <summary>
    /// The object is taken from the pool, positioned and given its waypoint while still inactive.
    /// Activation comes last. An empty pool gives null, and then nothing spawns.
    /// </summary>
    public static void CYVEVIASpawnCarroAgora(Vector3 posicao, Quaternion rotacao, Transform nextPath)
    {
        GameObject carro = GetCarFromPool();
        if (carro != null)
        {
            carro.transform.position = posicao;
            carro.transform.rotation = rotacao;
            carro.GetComponent<NovoAI_SegueWaypoint>().waypoint = nextPath;

            carro.SetActive(true);
        }
    }
    /// <summary>
    /// Returns before touching the pool when there is no path, so no pooled pedestrian is taken out
    /// and left unused.
    /// </summary>
    public static void CYVEVIASpawnPedAgora(Vector3 posicao, Quaternion rotacao, ref Transform nextPath)
    {
        if (nextPath == null)
            return;

        GameObject People = GetPeopleFromPool();

        if (People != null)
        {
            People.transform.position = posicao;
            People.transform.rotation = rotacao;

            // A missing path-follower component is swallowed. The pedestrian is still activated
            // without a waypoint.
            try
            {
                People.GetComponent<PedsCYVEVIASegueWayPointSoPedestre>().waypoint = nextPath;
            }
            catch
            {
            }

            People.SetActive(true);
        }
    }
    public static void CYVEVIASpawnCiclistaAgora(Vector3 posicao, Quaternion rotacao, ref Transform nextPath)
    {
        if (nextPath == null)
            return;

        GameObject People = GetCiclistaFromPool();

        if (People != null)
        {
            People.transform.position = posicao;
            People.transform.rotation = rotacao;

            try
            {
				// Same flow as the pedestrian spawn, but it draws from the cyclist pool and uses
				// the cyclist path-follower component.
				People.GetComponent<PedsCYVEVIASegueWayPointCiclista>().waypoint = nextPath;
            }
            catch
            {
            }

            People.SetActive(true);
        }
    }
    public static void CYVEVIASpawnBusaoAgora(Vector3 posicao, Quaternion rotacao, Transform nextPath, string destinoLetreiro)
    {
        // Every exception in the bus spawn is swallowed, including a missing NovoAI_SegueWaypoint
        // or an unbuilt pool.
        try
        {
            GameObject carro = GetBusFromPool();

            if (carro != null)
            {
                carro.transform.position = posicao;
                carro.transform.rotation = rotacao;
                carro.GetComponent<NovoAI_SegueWaypoint>().waypoint = nextPath;

                carro.SetActive(true);
            }
        }
        catch
        {
        }
    }

    #endregion spawn

    #region remove

    public static void RemoveCar(GameObject car)
    {
        // Objects without MEPAI_Bus, or with ehBus false, go back to the car pool. Only a true
        // ehBus sends the object to the bus pool.
        MEPAI_Bus bus = car.GetComponent<MEPAI_Bus>();
        bool ehBus = false;
        if (bus != null)
            ehBus = bus.ehBus;

        if (ehBus)
        {
            PutBusIntoPool(car);
            return;
        }

        PutCarIntoPool(car);
    }
    public static void RemovePed(GameObject ped)
    {
        PutPeopleIntoPool(ped);
    }
    public static void RemoveCiclista(GameObject cic)
    {
        PutCiclistaIntoPool(cic);
    }
    public static void RemoveBus(GameObject ped)
    {
        PutBusIntoPool(ped);
    }

    /// <summary>
    /// Only objects currently in the pools are destroyed. Objects handed out by the spawn methods
    /// are not in these lists. The three pools are then rebuilt at the current max counts.
    /// </summary>
    public static void MatarTodosCarros()
    {
        ClearCarPool();
        ClearPeoplePool();
        ClearBusesPool();

        CreateRandomCarPool();
        CreateRandomPeoplePool();
        CreateRandomBusesPool();
    }

    #endregion remove

    #region COISAS CARRO
    public static GameObject ReturnRandomPeopleXXX()
    {
        GameObject people = null;

        // Random.Range with ints excludes the upper bound, so it picks 0–5. Two prefabs each
        // appear on two cases, so each of them has a 2/6 chance and the others 1/6.
        switch (Random.Range(0, 6))
        {
            case 0: people = Instantiate(Resources.Load("pedsAI/Civilian_Female01"), Vector3.zero, Quaternion.identity) as GameObject; break;
            case 1: people = Instantiate(Resources.Load("pedsAI/Civilian_Female01"), Vector3.zero, Quaternion.identity) as GameObject; break;
            case 2: people = Instantiate(Resources.Load("pedsAI/Civilian_Male03"), Vector3.zero, Quaternion.identity) as GameObject; break;
            case 3: people = Instantiate(Resources.Load("pedsAI/Civilian_Male03"), Vector3.zero, Quaternion.identity) as GameObject; break;
            case 4: people = Instantiate(Resources.Load("pedsAI/Civilian_Male04"), Vector3.zero, Quaternion.identity) as GameObject; break;
            case 5: people = Instantiate(Resources.Load("pedsAI/Security_officer_Male01"), Vector3.zero, Quaternion.identity) as GameObject; break;
        }

        // If the load or instantiate fails, people is null. The NullReferenceException is caught
        // and null is returned.
        try { people.SetActive(false); }
        catch { }

        return people;
    }

    public static GameObject ReturnRandomPeopleLowPolyXXX()
    {
        GameObject people = null;

        // Picks 0 or 1, giving one of two low-poly prefabs with equal chance.
        switch (Random.Range(0, 2))
        {
            case 0: people = Instantiate(Resources.Load("pedsAI/low/low1"), Vector3.zero, Quaternion.identity) as GameObject; break;
            case 1: people = Instantiate(Resources.Load("pedsAI/low/low2"), Vector3.zero, Quaternion.identity) as GameObject; break;
        }

        try { people.SetActive(false); }
        catch { }

        return people;
    }

    /// <summary>
    /// The member order sets the int values 0–3 that are saved under the "tiposBonecos" pref.
    /// Reordering would change what stored prefs mean.
    /// </summary>
    public enum TiposPessoas
    {
        lowPoly,
        simples,
        completos,
        extras
    }

    public enum TipoPessoaASpawn
    {
        passageiro,
        pedestre
    }
    
    /// <summary>
    /// Nothing random happens here: the prefab is chosen only by tipo, and it is instantiated at
    /// the prefab's own transform.
    /// </summary>
    public static GameObject ReturnRandomPeopleNovo(TipoPessoaASpawn tipo)
    {
        GameObject people = null;

        switch (tipo)
        {
            case TipoPessoaASpawn.passageiro:
                people = Instantiate(Resources.Load("pedsAI/v2/passageiroVazio")) as GameObject;
                break;
            case TipoPessoaASpawn.pedestre:
                people = Instantiate(Resources.Load("pedsAI/v2/pedestreVazio")) as GameObject;
                break;
        }

        try
        {
            people.SetActive(false);
        }
        catch { }

        return people;
    }

    public static GameObject ReturnRandomCiclista()
    {
        GameObject people = null;

        // Gives 0–5, so the prefabs "ciclista0" to "ciclista5" are loaded by name.
        int n = Random.Range(0, 6);

        people = Instantiate(Resources.Load("pedsAI/ciclistas/ciclista" + n), Vector3.zero, Quaternion.identity) as GameObject;

        try { people.SetActive(false); }
        catch { }

        return people;
    }
    #endregion COISAS CARRO

    /// <summary>
    /// Each slot asks MEPAI_VehicleSlots for a car. Null results are skipped, so the pool can end
    /// up smaller than maxCars. The static root must already exist.
    /// </summary>
    public static void CreateRandomCarPool()
    {
        poolCar = new List<GameObject>();

        for (int i = 0; i < maxCars; i++)
        {
            GameObject obj = MEPAI_VehicleSlots.instance.GetCar();


            if (obj != null)
            {
                obj.transform.SetParent(paiDosObjDinamicosStatic.transform);

                obj.SetActive(false);
                poolCar.Add(obj);
            }
        }
    }

    /// <summary>
    /// Always builds the pedestrian prefab, never the passenger one. The pool holds up to maxPeds
    /// objects.
    /// </summary>
    public static void CreateRandomPeoplePool()
    {
        poolPeople = new List<GameObject>();

        for (int i = 0; i < maxPeds; i++)
        { //maximo de pedestres no mesmo mapa
            GameObject obj = null;

                obj = ReturnRandomPeopleNovo(TipoPessoaASpawn.pedestre);
                
            if (obj != null)
            {
                poolPeople.Add(obj);

                obj.transform.SetParent(paiDosObjDinamicosStatic.transform);
                obj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Uses maxCiclistas, which Start does not read from prefs or from the map limiter.
    /// </summary>
    public static void CreateRandomCiclistasPool()
    {
        poolCiclistas = new List<GameObject>();

        for (int i = 0; i < maxCiclistas; i++)
        {
            GameObject obj = null;

            obj = ReturnRandomCiclista();

            if (obj != null)
            {
                poolCiclistas.Add(obj);

                obj.transform.SetParent(paiDosObjDinamicosStatic.transform);
                obj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Buses come from MEPAI_BusesSlots through GetBusRight. Null results are skipped like the
    /// cars.
    /// </summary>
    public static void CreateRandomBusesPool()
    {
        poolBuses = new List<GameObject>();

        for (int i = 0; i < maxBuses; i++)
        {
            GameObject obj = MEPAI_BusesSlots.instance.GetBusRight();

            if (obj != null)
            {
                poolBuses.Add(obj);

                obj.transform.SetParent(paiDosObjDinamicosStatic.transform);
                obj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns null when the pool is empty. RemoveAt(0) shifts the remaining entries down by one.
    /// </summary>
    public static GameObject GetCarFromPool()
    {
        if (poolCar.Count > 0)
        {
            GameObject obj = poolCar[0];
            poolCar.RemoveAt(0);
            return obj as GameObject;
        }
        return null;
    }

    public static GameObject GetPeopleFromPool()
    {
        if (poolPeople.Count > 0)
        {
            GameObject obj = poolPeople[0];
            poolPeople.RemoveAt(0);
            return obj as GameObject;
        }
        return null;
    }

    public static GameObject GetCiclistaFromPool()
    {
        if (poolCiclistas.Count > 0)
        {
            GameObject obj = poolCiclistas[0];
            poolCiclistas.RemoveAt(0);
            return obj as GameObject;
        }

        return null;
    }

    public static GameObject GetBusFromPool()
    {
        if (poolBuses.Count > 0)
        {
            GameObject obj = poolBuses[0];
            poolBuses.RemoveAt(0);
            return obj as GameObject;
        }
        return null;
    }

    /// <summary>
    /// Appends without checking, so returning the same object twice makes it appear twice in the
    /// pool. SetActive runs after the Add, and its failure is swallowed.
    /// </summary>
    public static void PutCarIntoPool(GameObject obj)
    {
        poolCar.Add(obj);
        try
        {
            obj.SetActive(false);
        }
        catch { }
    }

    public static void PutPeopleIntoPool(GameObject obj)
    {
        poolPeople.Add(obj);
        try
        {
            obj.SetActive(false);
        }
        catch { }
    }
    public static void PutCiclistaIntoPool(GameObject obj)
    {
        poolCiclistas.Add(obj);
        try
        {
            obj.SetActive(false);
        }
        catch { }
    }

    public static void PutBusIntoPool(GameObject obj)
    {
        poolBuses.Add(obj);
        try
        {
            obj.SetActive(false);
        }
        catch { }
    }

    /// <summary>
    /// The loop walks backwards so RemoveAt never shifts an entry that has not been visited yet.
    /// Afterwards the field is null, so a create call must come before the next Get or Put.
    /// </summary>
    public static void ClearCarPool()
    {
        for (int i = poolCar.Count - 1; i >= 0; i--)
        {
            GameObject pooled = poolCar[i];
            poolCar.RemoveAt(i);
            Destroy(pooled);
        }

        poolCar = null;
    }

    public static void ClearPeoplePool()
    {
        for (int i = poolPeople.Count - 1; i >= 0; i--)
        {
            GameObject pooled = poolPeople[i];
            poolPeople.RemoveAt(i);
            Destroy(pooled);
        }
        poolPeople = null;
    }

    public static void ClearBusesPool()
    {
        for (int i = poolBuses.Count - 1; i >= 0; i--)
        {
            GameObject pooled = poolBuses[i];
            poolBuses.RemoveAt(i);
            Destroy(pooled);
        }
        poolBuses = null;
    }
}
