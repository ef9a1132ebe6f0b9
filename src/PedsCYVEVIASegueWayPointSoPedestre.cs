/*
 * Moves a simple pedestrian along WaiPointPeds waypoints toward a randomly offset substitute
 * target, with walking and running speeds drawn per spawn and an optional umbrella in rain. Each
 * Update sets Animator parameters, faces the substitute, moves toward it and calls
 * AssumeNovoWaypoint, which reads the next real waypoint and places the substitute up to 1.5 units
 * around it. Repeating invokes from OnEnable switch speed with the rain, remove the pedestrian
 * when far from the camera or without a waypoint, and swap between animated and static models by
 * distance. OnDisable resets state, cancels invokes and returns any umbrella to its pool.
 */
using UnityEngine;
public class PedsCYVEVIASegueWayPointSoPedestre : MonoBehaviour
{
    [HideInInspector]
    public bool matarEmVezDeDevolverProPool;

    public readonly int idAnimAnda = Animator.StringToHash("Speed");

    public readonly int idAnimSentado = Animator.StringToHash("Sentado");

    public readonly int idAnimTipoAnda = Animator.StringToHash("TipoAnda");

    public GameObject modelo;

    public GameObject modeloEmPe;

    private float speed = 0.8f;

    /// <summary>
    /// Shared by every instance and flipped on each Setup3DModel call, so successive spawns
    /// alternate sexes.
    /// </summary>
    public static bool alternouSexo;

    private float speedAndando = 0.8f;

    private float speedCorrendo = 2f;

    private float speedAndandoDefault = 0.8f;

    private float speedCorrendoDefault = 2f;

    public GameObject guardaCuva;

    public bool podeRotacionar = true;

    public Animator anim;

    /// <summary>
    /// Never changed after initialisation, so arrival, facing and movement all use
    /// waypointSubstituto while the route itself still comes from waypoint.
    /// </summary>
    private bool usarWaypointSubstituto = true;

    public int idAnimTipoAndaSorteada;

    public Transform waypoint;

    private Transform waypointSubstituto;

    private GameObject objWaypointSubstituto;

    private WaiPointPeds scriptDoWaypoint;

    private bool aplicaAltPoint = false;

    private float distanciaDoWaypointAtual = 0f;

    private bool jahCalculouNextWaypoint = false;

    private float distanciaDoPlayer = 0f;

    private bool jaPediuPraDesativarAnimator;

    public Transform waypointTeleportNovo;

    public int tipoMovimento = 1;

    public bool esperaTeleport;

    public bool podeAndarAgora = true;

    private void Awake()
    {
        if (usarWaypointSubstituto)
        {
            // One helper GameObject per pedestrian, created without a parent, so it sits at the
            // scene root.
            this.objWaypointSubstituto = new GameObject("w");
            this.waypointSubstituto = this.objWaypointSubstituto.transform;
        }
    }
    void Start()
    {
        // Start runs once, so the models are created once and kept across disable and enable
        // cycles.
        Setup3DModel();
    }

    public void Setup3DModel()
    {
        VozesPassageiros.Sexo sexo = VozesPassageiros.Sexo.Homem;
        alternouSexo = (!alternouSexo);
        if (alternouSexo)
        {
            sexo = VozesPassageiros.Sexo.Homem;
        }
        else
        {
            sexo = VozesPassageiros.Sexo.Mulher;
        }

        switch (sexo)
        {
            case VozesPassageiros.Sexo.Homem:
                // Index r is shared with homensEmPe (and r1 with mulheresEmPe), so those arrays
                // must be at least as long as homens and mulheres.
                int r = Random.Range(0, PeopleContainer.instance.homens.Length);
                modelo = Instantiate(PeopleContainer.instance.homens[r], transform) as GameObject;
                modeloEmPe = Instantiate(PeopleContainer.instance.homensEmPe[r], transform) as GameObject;
                break;
            case VozesPassageiros.Sexo.Mulher:
                int r1 = Random.Range(0, PeopleContainer.instance.mulheres.Length);
                modelo = Instantiate(PeopleContainer.instance.mulheres[r1], transform) as GameObject;
                modeloEmPe = Instantiate(PeopleContainer.instance.mulheresEmPe[r1], transform) as GameObject;
                break;
        }
        anim = modelo.GetComponent<Animator>();
    }

    void AnimaOuNao()
    {
        // Within the animator distance the animated model shows; beyond it only the static
        // standing model does, and the two are never active together.
        bool eh = (Vector3.Distance(transform.position, CyveviaMobileControls.transformCamera.position) <= MEPAI_Traffic_System_Controller.distanciaPraAtivarAnimatorDosPedestres);
        modelo.SetActive(eh);
        modeloEmPe.SetActive(!eh);
    }

    void OnEnable()
    {
        idAnimTipoAndaSorteada = Random.Range(0, 4);
        try
        {
            if (usarWaypointSubstituto)
            {
                // If waypoint is not assigned yet, the exception is caught and the substitute
                // keeps its previous position.
                waypointSubstituto.position = waypoint.position;
            }
        }
        catch
        {

        }
        // With the 0.8 default, walking speed falls between 0.72 and 0.88.
        speedAndando = Random.Range(speedAndandoDefault * 0.9f, speedAndandoDefault * 1.1f);
        // 70% chance of a running speed between 1.6 and 2.2; otherwise running equals walking, so
        // that pedestrian never speeds up in rain.
        if (Random.Range(0f, 100f) <= 70f)
        {
            speedCorrendo = Random.Range(speedCorrendoDefault * 0.8f, speedCorrendoDefault * 1.1f);
        }
        else
        {
            speedCorrendo = speedAndando;
        }
        // Every pedestrian starts at walking speed until ChecaVelocidadePraChuva runs after 2
        // seconds.
        speed = speedAndando;

        // 90% chance, when raining and umbrellas are enabled, of fetching an umbrella one second
        // after spawning.
        if (Random.Range(0f, 100f) <= 90f && CyveviaMobileControls.TahChovendo == true && CyveviaMobileControls.usarGuardaChuva == true)
        {
            Invoke("PegaGuardaChuva", 1f);
        }
        // Speed check every 3 to 10 seconds, distance removal every 1 to 3 seconds after 5, and
        // model swap every 0.5 to 1.5 seconds; each interval is drawn once per enable.
        InvokeRepeating("ChecaVelocidadePraChuva", 2f, Random.Range(3f, 10f));
        InvokeRepeating("MataPedestre", 5f, Random.Range(1f, 3f));
        InvokeRepeating("AnimaOuNao", 00f, Random.Range(0.5f, 1.5f));
    }

    void ChecaVelocidadePraChuva()
    {
        if (CyveviaMobileControls.TahChovendo && guardaCuva == null)
        {
            // Running applies only while it rains and no umbrella is held.
            speed = speedCorrendo;
        }
        else
        {
            speed = speedAndando;
        }
    }

    void PegaGuardaChuva()
    {
        // The delayed call may arrive after the pedestrian was disabled, and an inactive
        // pedestrian takes no umbrella.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        try
        {
            guardaCuva = PoolUmbrellas.instance.GetUmbrellaFromPool(false);
            if (guardaCuva != null)
            {
                guardaCuva.transform.SetParent(transform);
                guardaCuva.transform.localPosition = new Vector3(0.06f, Random.Range(0.6f, 0.8f), 0.168f);
                guardaCuva.transform.localRotation = Quaternion.identity;
                guardaCuva.SetActive(true);
            }
        }
        catch
        {

        }
    }

    void OnDisable()
    {
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;
        podeRotacionar = true;
        waypoint = null;
        scriptDoWaypoint = null;
        aplicaAltPoint = false;
        distanciaDoWaypointAtual = 0f;
        jahCalculouNextWaypoint = false;
        distanciaDoPlayer = 0f;
        jaPediuPraDesativarAnimator = false;
        waypointTeleportNovo = null;
        tipoMovimento = 1;
        esperaTeleport = false;
        podeAndarAgora = true;
        direcaoPraRotacionar = Vector3.zero;
        CancelInvoke("MataPedestre");
        CancelInvoke("AnimaOuNao");
        try
        {
            // Umbrella cleanup depends on the current usarGuardaChuva setting, not on whether an
            // umbrella was actually taken.
            if (CyveviaMobileControls.usarGuardaChuva == true)
            {
                CancelInvoke("PegaGuardaChuva");
                CancelInvoke("ChecaVelocidadePraChuva");

                if (guardaCuva != null)
                {
                    PoolUmbrellas.instance.PutUmbrellaIntoPool(guardaCuva, false);
                    guardaCuva = null;
                }
            }
        }
        catch
        {

        }
    }

    public void AssumeNovoWaypoint()
    {
        try
        {
            // Arrival is judged against the substitute, but the next waypoint is read from the
            // real waypoint's WaiPointPeds.
            if (usarWaypointSubstituto)
            {
                distanciaDoWaypointAtual = Vector3.Distance(transform.position, waypointSubstituto.position);
            }
            else
            {
                distanciaDoWaypointAtual = Vector3.Distance(transform.position, waypoint.position);
            }
            if (distanciaDoWaypointAtual < 0.5f)
            {
                if (!jahCalculouNextWaypoint)
                {
                    scriptDoWaypoint = waypoint.GetComponent<WaiPointPeds>();
                    jahCalculouNextWaypoint = true;
                    if (scriptDoWaypoint.nextWayPoint)
                    {
                        aplicaAltPoint = false;
                        if (scriptDoWaypoint.altWayPoint)
                        {
                            // Values above 10 out of 0 to 15 give a one-in-three chance of the
                            // alternate branch.
                            aplicaAltPoint = (10f < Random.Range(0f, 15f));
                        }
                        if (aplicaAltPoint)
                        {
                            waypoint = scriptDoWaypoint.altWayPoint;
                        }
                        else
                        {
                            waypoint = scriptDoWaypoint.nextWayPoint;
                        }
                        if (usarWaypointSubstituto)
                        {
                            float r = 1.5f;
                            // The substitute lands anywhere in a 3 by 3 square around the new
                            // waypoint, at its height, so pedestrians following the same path
                            // spread out.
                            waypointSubstituto.position = new Vector3(Random.Range(waypoint.position.x - r, waypoint.position.x + r), waypoint.position.y, Random.Range(waypoint.position.z - r, waypoint.position.z + r));
                        }
                    }
                    else
                    {
                        // A waypoint with no nextWayPoint ends the route and removes the
                        // pedestrian.
                        if (matarEmVezDeDevolverProPool)
                        {
                            Destroy(gameObject);
                        }
                        else
                        {
                            MEPAI_Traffic_System_Controller.RemovePed(gameObject);
                        }
                    }
                }
            }
            else
            {
                jahCalculouNextWaypoint = false;
            }
        }
        catch
        {

        }
    }

    void MataPedestre()
    {
        distanciaDoPlayer = Vector3.Distance(transform.position, CyveviaMobileControls.transformCamera.position);
        // Removal when too far from the camera or when no waypoint is assigned.
        if (distanciaDoPlayer > MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawnPED || waypoint == null)
        {
            if (matarEmVezDeDevolverProPool)
            {
                Destroy(gameObject);
            }
            else
            {
                MEPAI_Traffic_System_Controller.RemovePed(gameObject);
            }
        }
    }

    void Update()
    {
        MovePedestreUpdate();
        MovePedestreFixedUpdate();
    }

    void MovePedestreUpdate()
    {
        switch (tipoMovimento)
        {
            case 0:
                // Stationary: walking parameters are zeroed and the walk style set to -1.
                podeAndarAgora = false;
                anim.SetFloat(idAnimAnda, 0f);
                anim.SetInteger(idAnimTipoAnda, (int)-1);
                if (jaPediuPraDesativarAnimator)
                {

                }
                else
                {
                    jaPediuPraDesativarAnimator = true;
                }
                break;

            case 1:
                podeAndarAgora = true;
                if (!podeAndarAgora)
                {
                    anim.SetFloat(idAnimAnda, 0f);
                    anim.SetInteger(idAnimTipoAnda, (int)-1);
                    anim.SetBool(idAnimSentado, false);
                }
                else
                {
                    anim.SetBool(idAnimSentado, false);

                    anim.SetInteger(idAnimTipoAnda, (int)idAnimTipoAndaSorteada);
                    // Speed receives the current movement speed, which changes whenever
                    // ChecaVelocidadePraChuva switches between walking and running.
                    anim.SetFloat(idAnimAnda, speed);
                }
                RotacionaPedAgora();
                break;
        }
    }
    Vector3 direcaoPraRotacionar;

    void RotacionaPedAgora()
    {
        try
        {
            if (usarWaypointSubstituto)
            {
                if (Vector3.Distance(waypointSubstituto.position, transform.position) > 0.01f)
                {
                    direcaoPraRotacionar = waypointSubstituto.position - transform.position;
                    if (direcaoPraRotacionar.magnitude > 0f)
                    {
                        transform.rotation = Quaternion.LookRotation(direcaoPraRotacionar);
                    }
                }
            }
            else
            {
                if (Vector3.Distance(waypoint.position, transform.position) > 0.01f)
                {
                    direcaoPraRotacionar = waypoint.position - transform.position;
                    if (direcaoPraRotacionar.magnitude > 0f)
                    {
                        transform.rotation = Quaternion.LookRotation(direcaoPraRotacionar);
                    }
                }
            }
        }
        catch
        {

        }
    }

    void MovePedestreFixedUpdate()
    {
        try
        {
            switch (tipoMovimento)
            {
                case 1:
                    if (usarWaypointSubstituto)
                    {
                        // Movement runs in Update with the frame's deltaTime; MoveTowards stops
                        // exactly on the substitute, and AssumeNovoWaypoint then sees the arrival
                        // the same frame.
                        transform.position = Vector3.MoveTowards(transform.position, waypointSubstituto.position, Time.deltaTime * this.speed);
                    }
                    else
                    {
                        transform.position = Vector3.MoveTowards(transform.position, waypoint.position, Time.deltaTime * this.speed);
                    }
                    AssumeNovoWaypoint();
                    break;
                case 2:
                    transform.position = waypointTeleportNovo.position;
                    tipoMovimento = 1;
                    break;
            }
        }
        catch
        {
            // Any exception during movement, such as a missing waypoint or teleport target,
            // removes the pedestrian.
            if (matarEmVezDeDevolverProPool)
            {
                Destroy(gameObject);
            }
            else
            {
                MEPAI_Traffic_System_Controller.RemovePed(gameObject);
            }
        }
    }
}
