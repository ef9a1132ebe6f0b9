/*
 * Marks a bus stop with a trigger volume. When a collider tagged Player enters, the stop records
 * that bus and its door controller and tells the controller which side the stop is on. Pedestrians
 * tagged CYVEVIAPeds that enter are bound to this stop. A repeating distance check spawns waiting
 * passengers from a pool into the standing and seated slot transforms, once each time the camera
 * comes within range. For initial stops, a second repeating check lets passengers board only when
 * the chosen entry point matches destino.
 */
using UnityEngine;
using Xefier.Threading.Asynchronous;
using UnityEngine.UI;

public class CYVEVIABusStop : MonoBehaviour
{
    /*essa classe marca os pontos onde os busoes irao parar - eh a coisa mais importante de tudo
     * 
     */

    [HideInInspector]
    public Transform transformPosicaoDoPonto;
    public string nomeDaParada = "";//quando tem um canvas no bus, eh pra ter aqui um canvas com o nome da parada

    public int qtdePedsEntrando = 90;
    public int qtdePedsSaindo = 10;

    /// <summary>
    /// Radius in world units around transformPosicaoDoPonto; the camera must be closer than this to
    /// trigger a spawn.
    /// </summary>
    float distanciaPraChecar = 250;

    public bool ehEsquerda;
    public Transform posicoesEmPe;
    public Transform posicoesSentados;

    public bool ehFinal = false;
    public bool ehInicial = false;
    public string destino = "";

    /// <summary>
    /// Latch that allows one spawn per approach; it is cleared only when the camera moves out of
    /// range again.
    /// </summary>
    private bool jaSpawnou = false;

    public bool temBusaoNoPonto = false;

    /// <summary>
    /// Written only by VerificaLetreiro, which runs on initial stops with the sign check setting
    /// on; elsewhere it keeps its default false.
    /// </summary>
    [HideInInspector]
    public bool podemEntrar = false;

    public GameObject busaoQueTaNoPonto;
    public CYVEVIACtrlPortasPeds scriptPortasBusaoNoPonto;

    [HideInInspector]
    public int qtdeQueAcenaramAqui = 0;

    private void OnTriggerEnter(Collider c)
    {
        try
        {
            if (c.CompareTag("Player"))
            {
                temBusaoNoPonto = true;
                busaoQueTaNoPonto = c.gameObject;
                scriptPortasBusaoNoPonto = c.gameObject.GetComponent<CYVEVIACtrlPortasPeds>();
                // If the bus has no CYVEVIACtrlPortasPeds, this line throws and the catch below
                // clears all three bus fields.
                scriptPortasBusaoNoPonto.EhPontoEsquerdo = ehEsquerda;
            }
        }
        catch
        {
            temBusaoNoPonto = false;
            busaoQueTaNoPonto = null;
            scriptPortasBusaoNoPonto = null;
        }

        //entrada ou saida de passageiros
        try
        {
            if (c.CompareTag("CYVEVIAPeds"))
            {
                c.GetComponent<Passageiros>().meuPonto = this;
            }
        }
        catch { }
    }

    private void OnTriggerExit(Collider c)
    {
        try
        {
            if (c.CompareTag("Player"))
            {
                temBusaoNoPonto = false;
                busaoQueTaNoPonto = null;
                // The wave count belongs to one bus visit, so it restarts when the bus leaves.
                qtdeQueAcenaramAqui = 0;
            }
        }
        catch { }
    }

    void VeSePodeCriarPeds()
    {
        try
        {

            // If the static camera transform is not set yet, this throws, the catch swallows it
            // and nothing spawns on that tick.
            bool camertoPerto = Vector3.Distance(transformPosicaoDoPonto.position, CyveviaMobileControls.transformCamera.position) < distanciaPraChecar;

            if (camertoPerto && !jaSpawnou)
            {
                jaSpawnou = true;

                Async.Run(SpawnPedsAgora);
            }
            else if (!camertoPerto)
            {
                // Leaving range rearms the latch, so coming back spawns again; slots that still
                // hold a pedestrian are skipped then.
                jaSpawnou = false;
            }
        }
        catch { }
    }

    /// <summary>
    /// A slot that already has a child is skipped. A null slot throws inside the try and falls
    /// through, so the pedestrian is still placed at the given pose, unparented.
    /// </summary>
    void SpawnClonePedestreAleatorio(Vector3 posicao, Quaternion rotacao, bool ehParado = false, bool ehSentado = false, Transform objParente = null)
    {
        //se ja tiver filho eh pq ja tem ped em pe ali, nao cria mais um...
        try
        {
            if (objParente.childCount >= 1)
            {
                return;
            }
        }
        catch
        {
        }


        // An empty pool returns null, and then nothing is spawned.
        GameObject obj = PassageirosPool.GetPassageirosFromPool();
        if (obj != null)
        {
            obj.transform.position = posicao;
            obj.transform.rotation = rotacao;
            try
            {
                Passageiros p = obj.GetComponent<Passageiros>();
                p.meuPonto = this;
                p.vaiDescerNaEsquerda = ehEsquerda;

                if (ehParado)
                {
                    obj.GetComponent<PedsCYVEVIASegueWayPoint>().tipoMovimento = 0;
                }
                if (ehSentado)
                {
                    obj.GetComponent<PedsCYVEVIASegueWayPoint>().tahSentado = true;
                }
            }
            catch
            {

            }

            // The pedestrian is parented to the slot before activation, so the childCount check
            // above sees it on the next spawn.
            obj.transform.SetParent(objParente);
            obj.SetActive(true);
        }
    }

    void SpawnPedsAgora()
    {
        int cont = 0;//tenta evitar continuar procurando ponto livre
        int contSentados = 0;
        // Target count, for example 90 entering, random factor 1.0 and passenger share 0.5 give
        // round(45.0) = 45.
        int qtdeMudancaPedsDesseSpawn = (int)Mathf.Round((Random.Range(0.7f, 1.3f) * qtdePedsEntrando) * CyveviaMobileControls.porcentagemPassageiros);
        try
        {
            foreach (Transform pontEmp in posicoesEmPe)
            {
                // Occupied slots still count toward the limit. Standing and seated slots each get
                // up to the full count on their own.
                if (cont >= qtdeMudancaPedsDesseSpawn) break;
                SpawnClonePedestreAleatorio(pontEmp.position, pontEmp.rotation, true, false, pontEmp);
                cont++;
            }
        }
        catch { }

        try
        {
            foreach (Transform pontSent in posicoesSentados)
            {
                if (contSentados >= qtdeMudancaPedsDesseSpawn) break;
                SpawnClonePedestreAleatorio(pontSent.position, pontSent.rotation, true, true, pontSent);
                contSentados++;
            }
        }
        catch { }


    }

    void Awake()
    {
        if (transformPosicaoDoPonto == null)
            transformPosicaoDoPonto = transform;

        //bem importante - trigger e sem pedir por isso nao funciona tem que botar manual
        Rigidbody rb = gameObject.GetComponent<Rigidbody>();
        if (rb == null)
        {
            rb = gameObject.AddComponent<Rigidbody>();
        }
        // Kinematic and without gravity, so the body only enables trigger callbacks and physics
        // never moves the stop.
        rb.isKinematic = true;
        rb.useGravity = false;



        // A random start delay and period spread the checks of many stops across frames; the
        // period stays fixed after it is chosen here.
        InvokeRepeating("VeSePodeCriarPeds", Random.Range(0.7f, 3.0f), Random.Range(0.5f, 2f));

        if (ehInicial && CyveviaMobileControls.soEntrarComLetreiroCerto)
            InvokeRepeating("VerificaLetreiro", Random.Range(0.7f, 3.0f), Random.Range(1f, 5f));
    }

    void VerificaLetreiro()
    {
        // Exact string comparison between the chosen entry point and this stop's destino.
        podemEntrar = CyveviaMobileControls.entryPointEscolhido.Equals(destino);
    }

}
