/*
 * Drives a cyclist along WaiPointPeds waypoints: each Update spins the two wheels, turns smoothly
 * toward the current waypoint, moves toward it and calls AssumeNovoWaypoint to pick the next one.
 * A repeating check removes the cyclist when it is beyond the spawn distance from the camera or
 * has no waypoint, and otherwise enables the child Animators only when close enough. Removal
 * either destroys the object or hands it to the traffic controller, depending on
 * matarEmVezDeDevolverProPool.
 */
using UnityEngine;
public class PedsCYVEVIASegueWayPointCiclista : MonoBehaviour
{
    public Transform roda1;
    public Transform roda2;
    public bool matarEmVezDeDevolverProPool;

    /// <summary>
    /// Drawn on each enable from 50% to 130% of speed; with speed 15 that is 7.5 to 19.5, used both
    /// as wheel spin in degrees per second and as travel in units per second.
    /// </summary>
    private float speedAplicada = 0f;
    public float speed = 15f;
    public bool podeRotacionar = true;

    public Transform waypoint;
    WaiPointPeds scriptDoWaypoint;
    bool aplicaAltPoint = false;
    float distanciaDoWaypointAtual = 0f;
    bool jahCalculouNextWaypoint = false;
    float distanciaDoPlayer = 0f;
    bool jaPediuPraDesativarAnimator;

    public Animator[] anim;

    public Transform waypointTeleportNovo;
    /// <summary>
    /// Starts in the moving state, so a cyclist sets off as soon as it has a waypoint.
    /// </summary>
    public int tipoMovimento = 1;//0 = ta praticamente parado; 1 = andando normal; 2 = esperando teleport pro prox waypoint
    public bool esperaTeleport;
    public bool podeAndarAgora = true;

    Vector3 direcaoPraRotacionar;

    void Awake()
    {
        // Collected once; MataCiclista switches all of them on or off together.
        anim = GetComponentsInChildren<Animator>();
    }

    void OnEnable()
    {
        speedAplicada = Random.Range(speed * 0.5f, speed * 1.3f);
        // First check after 5 seconds, then every 1 to 3 seconds, drawn once per enable.
        InvokeRepeating("MataCiclista", 5f, Random.Range(1f, 3f));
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
        // Resets to the moving state rather than stationary, matching the field's initial value.
        tipoMovimento = 1;
        esperaTeleport = false;
        podeAndarAgora = true;
        direcaoPraRotacionar = Vector3.zero;
        CancelInvoke("MataCiclista");
    }

    public void AssumeNovoWaypoint()
    {
        try
        {
            distanciaDoWaypointAtual = Vector3.Distance(transform.position, waypoint.position);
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
                            // Same one-in-three chance of taking an alternate branch as for
                            // pedestrians: values above 10 out of 0 to 15.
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
                    }
                    else
                    {
                        // The route end uses the same removal choice as MataCiclista and the
                        // movement catch.
                        if (matarEmVezDeDevolverProPool)
                        {
                            Destroy(gameObject);
                        }
                        else
                        {
                            MEPAI_Traffic_System_Controller.RemoveCiclista(gameObject);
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

    void MataCiclista()
    {
        distanciaDoPlayer = Vector3.Distance(transform.position, CyveviaMobileControls.transformCamera.position);
        if (distanciaDoPlayer > MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawnPED || waypoint == null)
        {
            if (matarEmVezDeDevolverProPool)
            {
                Destroy(gameObject);
            }
            else
            {
                MEPAI_Traffic_System_Controller.RemoveCiclista(gameObject);
            }
        }
        else
        {
            // Inside the spawn range, Animators run only within the animator distance, so distant
            // cyclists keep their pose without animating.
            bool ehPraAtivar = (distanciaDoPlayer <= MEPAI_Traffic_System_Controller.distanciaPraAtivarAnimatorDosPedestres);
            for (int f = 0; f < anim.Length; f++)
            {
                anim[f].enabled = ehPraAtivar;
            }
        }
    }

    void Update()
    {
        MoveCiclistaUpdate();
        MovePedestreFixedUpdate();
    }

    void MoveCiclistaUpdate()
    {
        switch (tipoMovimento)
        {
            case 0://Ta praticamente parado
                podeAndarAgora = false;
                break;

            case 1://Ta andando
                // Wheels spin only within the animation distance; the cyclist keeps moving beyond
                // it.
                if (Vector3.Distance(transform.position, CyveviaMobileControls.transformCamera.position) <= MEPAI_Traffic_System_Controller.distanciaMaximaPraAnimarAI)
                {
                    roda1.Rotate(speedAplicada * Time.deltaTime, 0f, 0f);
                    roda2.Rotate(speedAplicada * Time.deltaTime, 0f, 0f);
                }
                RotacionaPedAgora();
                break;
            case 2://Ta esperando teleport pra proximo waypoint
                break;
        }
    }

    void RotacionaPedAgora()
    {
        try
        {
            if (Vector3.Distance(waypoint.position, transform.position) > 0.01f)
            {
                Quaternion aa = Quaternion.LookRotation(waypoint.position - transform.position);
                // Slerp by deltaTime times 10 covers part of the remaining turn each frame, about
                // 17% at 60 fps, so the heading eases toward the waypoint instead of snapping.
                transform.rotation = Quaternion.Slerp(transform.rotation, aa, Time.deltaTime * 10f);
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
                case 0:

                    break;

                case 1:
                    RotacionaPedAgora();
                    transform.position = Vector3.MoveTowards(transform.position, waypoint.position, Time.deltaTime * speedAplicada);
                    // Checked right after moving, so arriving within 0.5 units is detected in the
                    // same frame.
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
            // Any exception during movement, such as a null waypoint or teleport target, removes
            // the cyclist instead of leaving it stuck.
            if (matarEmVezDeDevolverProPool)
            {
                Destroy(gameObject);
            }
            else
            {
                MEPAI_Traffic_System_Controller.RemoveCiclista(gameObject);
            }
        }
    }
}
