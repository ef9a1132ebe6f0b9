/*
 * A train wagon follows a chain of WaiPointTrem waypoints at the locomotive's current speed. It
 * turns toward its target and, when close, picks the next waypoint or sometimes an alternate one.
 * Each Update first handles waypoint switching, then moves the wagon unless it has crashed; a
 * missing waypoint or the end of the chain destroys the whole train through the root script.
 * Lights and engine sound run only while the camera is within 100 units, and are switched off
 * otherwise. OnEnable takes the locomotive's waypoint, so the locomotive needs one before the
 * wagon is enabled.
 */
using UnityEngine;

public class NovoAI_SegueWaypointTremVagao : MonoBehaviour
{
    [Header("Generic variables")]
    public CyveviaTremRoot scriptRootTrem;
    public NovoAI_SegueWaypointTrem scriptLocomotiva;
    bool aiUsesPhysics;

    bool isBreaking;

    bool hasTrafficLightAhead;
    public bool hasCrashed;
    public bool crashAlreadyConfigured;
    bool animarLuzesAIs;
    float distanceFromCarAhead = 3.0f;
    /// <summary>
    /// Set to true each time this wagon switches to a new waypoint; this class never sets it back
    /// to false.
    /// </summary>
    public bool checaNovosParametrosWaypointAgora = false;

    /// <summary>
    /// Drives the blinking of the turn signals: for the first half second of each cycle the signals
    /// are dark, after that they show the requested state, and past one second the cycle restarts.
    /// </summary>
    float temporizadorSetas = 0f;

    /// <summary>
    /// Current target. When it is null, Update destroys the train.
    /// </summary>
    public Transform waypoint;

    WaiPointTrem scriptDoWaypoint;
    bool aplicaAltPoint;

    float distanciaDoWaypointAtual;
    public float rotationDamping = 6.0f;

    /// <summary>
    /// Makes sure AssumeNovoWaypoint picks the next waypoint only once while the wagon is within 2
    /// units. It is cleared as soon as the wagon is farther away again.
    /// </summary>
    bool jahCalculouNextWaypoint;

    float pitch;
    public Transform posicaoDosRaycast;
    AudioSource componenteAudio;
    public AudioClip somParado;
    public AudioClip somAndando;
    bool usarSom = true;

    Rigidbody corpoRigido;
    RaycastHit hit;
    RaycastHit hitL;
    RaycastHit hitR;

    float distanciaDoCarroDaFrente;
    float distanciaDoCarroEsquerda;
    float distanciaDoCarroDireita;
    Vector3 thePositionC;
    Vector3 thePositionL;
    Vector3 thePositionR;
    Vector3 forwardRay;

    // If the car sensor detects another car in front
    public bool mustStop;
    public bool mustSlowDown;
    bool jaPediuPraMatar;
    bool killedBecauseItWasOverlapping;

    Quaternion rotation;

    NovoAI_SegueWaypointTremVagao scriptCarroDaFrente;

    [Header("LUZES DO CARRO")]
    public bool ativaLuzFreio;
    public bool ativaLuzSetaD;
    public bool ativaLuzSetaE;
    public bool ativaLuzSetaD_blink;
    public bool ativaLuzSetaE_blink;
    public GameObject objLuzFreio;
    public GameObject objLuzFarol;
    public GameObject objLuzSetaD;
    public GameObject objLuzSetaE;

    /// <summary>
    /// Captured in Awake and restored in OnDisable, so a reused wagon goes back to its place
    /// relative to its parent.
    /// </summary>
    Vector3 localPositionDefault;
    WaiPointTrem scriptAtual;
    void Awake()
    {
        localPositionDefault = transform.localPosition;
        // The sound preference defaults to 1 (on). When it is off, the AudioSource is destroyed,
        // and every later audio call checks usarSom first.
        usarSom = CyveviaPrefs.GetInt("somCarros", 1) == 1;
        try
        {
            componenteAudio = GetComponent<AudioSource>();
            if (!usarSom)
            {
                Destroy(componenteAudio);
            }
        }
        catch
        {
        }
        try
        {
            corpoRigido = GetComponent<Rigidbody>();
            // Lowers the centre of mass by one unit. The catch block swallows the error if there
            // is no Rigidbody.
            corpoRigido.centerOfMass = new Vector3(0f, -1f, 0f);
        }
        catch
        {
        }
    }
    void OnEnable()
    {
        hasCrashed = false;
        crashAlreadyConfigured = false;
        killedBecauseItWasOverlapping = false;
        mustSlowDown = false;
        mustStop = false;
        jaPediuPraMatar = false;
        scriptDoWaypoint = null;
        jahCalculouNextWaypoint = false;
        // Starts from the locomotive's current waypoint so the wagon follows the same route.
        waypoint = scriptLocomotiva.waypoint;
    }
    void OnDisable()
    {
        transform.localPosition = localPositionDefault;
        transform.rotation = Quaternion.identity;

        if (usarSom)
        {
            componenteAudio.Stop();
            componenteAudio.enabled = false;
        }
    }
    void Update()
    {
        if (waypoint)
        {
            // Runs before MakeMovement so that movement uses the waypoint chosen this frame.
            AssumeNovoWaypoint();


            float a = Vector3.Distance(transform.position, CyveviaMobileControls.transformCamera.position);
            if (a <= 100f)
            {
                animarLuzesAIs = true;
            }
            else
            {
                animarLuzesAIs = false;
            }


            if (!hasCrashed)
            {
                MakeMovement();
            }

        }
        else
        {
            // Without a waypoint the wagon cannot move, so the whole train is removed.
            scriptRootTrem.DestroiTremAgora();
        }

        if (animarLuzesAIs)
        {

            // FAROL:
            try
            {
                objLuzFarol.SetActive(CyveviaMobileControls.EhNoite || CyveviaMobileControls.TahChovendo);
            }
            catch
            {
            }

            // FREIO:
            try
            {
                objLuzFreio.SetActive(ativaLuzFreio);
            }
            catch
            {
            }


            // SETAS:
            temporizadorSetas += Time.deltaTime;
            // Example: at 0.3 s both signals are off; at 0.7 s they copy ativaLuzSetaD/E; once the
            // timer goes past 1 s it resets to 0.
            if (temporizadorSetas > 0.5f)
            {
                ativaLuzSetaD_blink = ativaLuzSetaD;
                ativaLuzSetaE_blink = ativaLuzSetaE;
                if (temporizadorSetas > 1f)
                {
                    temporizadorSetas = 0f;
                }
            }
            else
            {
                ativaLuzSetaD_blink = false;
                ativaLuzSetaE_blink = false;
            }

            try
            {
                objLuzSetaD.SetActive(ativaLuzSetaD_blink);
            }
            catch
            {
            }
            try
            {
                objLuzSetaE.SetActive(ativaLuzSetaE_blink);
            }
            catch
            {
            }



            if (usarSom)
            {
                try
                {
                    componenteAudio.enabled = true;

                    if (CyveviaMobileControls.audioTrafegoAlto)
                    {
                        componenteAudio.volume = 1f;
                    }
                    else
                    {
                        componenteAudio.volume = 0.8f;
                    }

                    // The clip depends on the locomotive's speed, not on this wagon's. Play is
                    // called only when nothing is playing, so a clip that was swapped starts at
                    // the next stopped moment.
                    if (scriptLocomotiva.currentSpeed < scriptLocomotiva.minSpeed)
                    {
                        componenteAudio.clip = somParado;
                    }
                    else
                    {
                        componenteAudio.clip = somAndando;
                    }
                    if (!componenteAudio.isPlaying)
                    {
                        componenteAudio.Play();
                    }
                }
                catch
                {
                }
            }

        }
        else
        {
            // FAROL:
            try
            {
                objLuzFarol.SetActive(false);
            }
            catch
            {
            }

            // FREIO:
            try
            {
                objLuzFreio.SetActive(false);
            }
            catch
            {
            }

            // SETAS:
            try
            {
                objLuzSetaD.SetActive(false);
            }
            catch
            {
            }
            try
            {
                objLuzSetaE.SetActive(false);
            }
            catch
            {
            }

            // Out of camera range the audio is stopped and disabled, which saves playback for
            // distant trains.
            if (usarSom)
            {
                componenteAudio.Stop();
                componenteAudio.enabled = false;
            }
        }


    }

    /// <summary>
    /// Within 2 units, the wagon snaps to face the waypoint and chooses the next one once. Farther
    /// away, it turns smoothly toward the waypoint. Any exception, such as a waypoint without
    /// WaiPointTrem, is swallowed and that frame does nothing.
    /// </summary>
    void AssumeNovoWaypoint()
    {
        try
        {
            distanciaDoWaypointAtual = Vector3.Distance(transform.position, waypoint.position);
            if (distanciaDoWaypointAtual < 2f)
            {

                transform.LookAt(waypoint.position);

                if (!jahCalculouNextWaypoint)
                {
                    jahCalculouNextWaypoint = true;
                    scriptDoWaypoint = waypoint.GetComponent<WaiPointTrem>();

                    if (scriptDoWaypoint.nextWayPoint)
                    {
                        aplicaAltPoint = false;
                        if (scriptDoWaypoint.altWayPoint)
                        {
                            // The random float in [0,15) is greater than 10 about one time in
                            // three, so the alternate branch is taken that often.
                            aplicaAltPoint = (10 < Random.Range(0f, 15f)) ? true : false;
                        }
                        if (aplicaAltPoint)
                        {
                            waypoint = scriptDoWaypoint.altWayPoint;
                        }
                        else
                        {
                            waypoint = scriptDoWaypoint.nextWayPoint;
                        }
                        checaNovosParametrosWaypointAgora = true;
                    }
                    else
                    {
                        // A waypoint with no next waypoint is the end of the line, so the train is
                        // destroyed.
                        scriptRootTrem.DestroiTremAgora();
                    }
                }

            }
            else
            {
                jahCalculouNextWaypoint = false;
                // The rotation closes Time.deltaTime × rotationDamping of the remaining angle each
                // frame. For example, 0.02 × 6 = 0.12, so 12% of the angle per frame.
                rotation = Quaternion.LookRotation(waypoint.position - transform.position);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationDamping);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Uses the same next-or-alternate choice as AssumeNovoWaypoint, but runs without the 2-unit
    /// check and turns to face the new target at once. MakeMovement calls it when the wagon reaches
    /// its waypoint.
    /// </summary>
    void PegaProximoWaypointAgoraPorra()
    {
        try
        {

            jahCalculouNextWaypoint = true;
            scriptDoWaypoint = waypoint.GetComponent<WaiPointTrem>();

            if (scriptDoWaypoint.nextWayPoint)
            {
                aplicaAltPoint = false;
                if (scriptDoWaypoint.altWayPoint)
                {
                    aplicaAltPoint = (10 < Random.Range(0f, 15f)) ? true : false;
                }
                if (aplicaAltPoint)
                {
                    waypoint = scriptDoWaypoint.altWayPoint;
                }
                else
                {
                    waypoint = scriptDoWaypoint.nextWayPoint;
                }
                checaNovosParametrosWaypointAgora = true;
                transform.LookAt(waypoint.position);

            }
            else
            {
                scriptRootTrem.DestroiTremAgora();
            }

        }
        catch
        {
        }
    }
    /// <summary>
    /// Moves the wagon straight toward the waypoint by currentSpeed × deltaTime, and MoveTowards
    /// never goes past the target. For example, a speed of 10 and a frame of 0.02 s gives a step of
    /// 0.2 units. Within 0.05 units the wagon advances to the next waypoint instead of moving that
    /// frame.
    /// </summary>
    void MakeMovement()
    {
        if (Vector3.Distance(transform.position, waypoint.position) <= 0.05f)
        {
            PegaProximoWaypointAgoraPorra();
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, waypoint.position, Time.deltaTime * scriptLocomotiva.currentSpeed);
        }
    }
}
