/*
 * Drives one vehicle along a chain of waypoint objects by moving its transform straight toward the
 * current waypoint each frame. FixedUpdate casts forward rays to set the mustStop and mustSlowDown
 * flags, and it copies the speed settings of an "AIBus" vehicle ahead. Update reads those flags to
 * pick Slow, SlowDown or Accell, and each of these moves the vehicle through MakeMovement.
 * AssumeNovoWaypoint and PegaProximoWaypointAgoraPorra advance the waypoint, sometimes onto an
 * alternative branch, and call scriptRootTrem.DestroiTremAgora when the chain has no next point.
 * Lights and engine audio are animated only while the camera is within 100 units.
 */
using UnityEngine;

public class NovoAI_SegueWaypointTrem : MonoBehaviour
{
    public CyveviaTremRoot scriptRootTrem;

    [Header("Generic variables")]
    bool aiUsesPhysics;

    bool isBreaking;

    bool hasTrafficLightAhead;
    public bool hasCrashed;
    public bool crashAlreadyConfigured;
    bool animarLuzesAIs;
    /// <summary>
    /// Gap below which FixedUpdate sets mustStop; a gap under 2.5 times this value sets
    /// mustSlowDown. It is randomised and scaled by speedBoost in UpdateDriverBehavior.
    /// </summary>
    float distanceFromCarAhead = 3.0f;
    /// <summary>
    /// Accell adds accel squared to currentSpeed on every frame, not per second.
    /// </summary>
    public float accel = 0.5f;
    /// <summary>
    /// Slow multiplies currentSpeed by inertia twice per frame, so 0.9 keeps 0.81 of the speed each
    /// frame.
    /// </summary>
    public float inertia = 0.9f;
    public float speedLimit = 10.0f;
    /// <summary>
    /// Below this speed Slow snaps to zero, SlowDown holds speed at this floor, and the idle clip
    /// is chosen for audio.
    /// </summary>
    public float minSpeed = 1.0f;
    float stopTime = 1.0f;
    /// <summary>
    /// Set when the waypoint advances, so the next Update copies the blinker flags from the new
    /// waypoint.
    /// </summary>
    public bool checaNovosParametrosWaypointAgora = false;

    float temporizadorSetas = 0f;

    /// <summary>
    /// Units per second, turned into a per-frame step by Time.deltaTime in MakeMovement.
    /// </summary>
    public float currentSpeed;

    public Transform waypoint;

    WaiPointTrem scriptDoWaypoint;
    bool aplicaAltPoint;

    float distanciaDoWaypointAtual;
    public float rotationDamping = 6.0f;

    /// <summary>
    /// Latch that lets the next waypoint be chosen once while inside the 2-unit radius. It is
    /// cleared as soon as the vehicle is farther away.
    /// </summary>
    bool jahCalculouNextWaypoint;

    float topSpeed = 120.0f;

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

    // defaults:
    float minSpeedDefault;
    float accelDefault;
    float inertiaDefault;
    float speedLimitDefault;
    NovoAI_SegueWaypointTrem scriptCarroDaFrente;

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

    Vector3 localPositionDefault;
    void Awake()
    {
        // Captured before anything moves and restored in OnDisable, so a re-enabled object starts
        // from the same local pose.
        localPositionDefault = transform.localPosition;
        // Runs once per Awake, so the randomised behaviour persists across later enable and
        // disable cycles.
        UpdateDriverBehavior();
        usarSom = CyveviaPrefs.GetInt("somCarros", 1) == 1;
        try
        {
            componenteAudio = GetComponent<AudioSource>();
            if (!usarSom)
            {
                // Once the component is destroyed, every later audio call is guarded by usarSom.
                Destroy(componenteAudio);
            }
        }
        catch
        {
        }
        try
        {
            corpoRigido = GetComponent<Rigidbody>();
            // Lowers the centre of mass one unit below the origin.
            corpoRigido.centerOfMass = new Vector3(0f, -1f, 0f);
        }
        catch
        {
        }
    }
    /// <summary>
    /// Clears per-run state on each activation. scriptDoWaypoint is null until the first waypoint
    /// is reached, so a ResetaSpeed before then throws inside its try and leaves the speeds
    /// unchanged.
    /// </summary>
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
    /// <summary>
    /// Example with speedBoost 1: accel 0.5 becomes a value in 0.45 to 0.525. If that value is
    /// above 0.5, speedLimit 10 becomes 10 to 13 and the gap 3 becomes 2.7 to 3.9. Otherwise the
    /// ranges are narrower: 9 to 10.5 and 2.7 to 3.3. Inertia is divided by speedBoost, while the
    /// limit and the gap are multiplied by it.
    /// </summary>
    void UpdateDriverBehavior()
    {
        // Speed and stop distance changes according to driver behavior:
        try
        {
            float accelTemp = accel;
            accel = Random.Range(accel * 0.9f, accel * 1.05f); // Find a new value

            if (accel > accelTemp)
            {
                inertia = Random.Range(inertia * 0.85f, inertia * 0.95f) * (1 / MEPAI_Traffic_System_Controller.speedBoost);
                speedLimit = (Random.Range(speedLimit * 1f, speedLimit * 1.3f)) * MEPAI_Traffic_System_Controller.speedBoost;
                distanceFromCarAhead = Random.Range(distanceFromCarAhead * 0.9f, distanceFromCarAhead * 1.3f) * MEPAI_Traffic_System_Controller.speedBoost;
            }
            else
            {
                inertia = Random.Range(inertia * 0.9f, inertia * 1f) * (1 / MEPAI_Traffic_System_Controller.speedBoost);
                speedLimit = (Random.Range(speedLimit * 0.9f, speedLimit * 1.05f)) * MEPAI_Traffic_System_Controller.speedBoost;
                distanceFromCarAhead = Random.Range(distanceFromCarAhead * 0.9f, distanceFromCarAhead * 1.1f) * MEPAI_Traffic_System_Controller.speedBoost;
            }

        }
        catch
        {
        }

        minSpeedDefault = minSpeed;
        accelDefault = accel;
        inertiaDefault = inertia;
        speedLimitDefault = speedLimit;

    }
    void Update()
    {
        if (waypoint)
        {
            // Steers and advances the waypoint before the movement step below, which moves toward
            // the possibly new target.
            AssumeNovoWaypoint();

            if (checaNovosParametrosWaypointAgora)
            {
                WaiPointTrem scriptDoWaypointTemp = waypoint.GetComponent<WaiPointTrem>();
                ativaLuzSetaD = scriptDoWaypointTemp.rightBlinker;
                ativaLuzSetaE = scriptDoWaypointTemp.leftBlinker;
                checaNovosParametrosWaypointAgora = false;
            }


            // Distance to the camera. Within 100 units the lights and audio are animated; beyond
            // it they are switched off each frame.
            float a = Vector3.Distance(transform.position, CyveviaMobileControls.transformCamera.position);
            if (a <= 100f)
            {
                animarLuzesAIs = true;
            }
            else
            {
                animarLuzesAIs = false;
            }


            // A crashed vehicle gets no movement step. mustStop takes priority over mustSlowDown.
            if (!hasCrashed)
            {
                if (mustStop)
                {
                    Slow();
                }
                else if (mustSlowDown)
                {
                    SlowDown();
                }
                else
                {
                    Accell();
                }
            }

        }
        else
        {
            // A missing waypoint ends the vehicle's run through the root script.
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
            // Blinker cycle: off while the timer is at most 0.5 s, then mirrors the blinker flag
            // until the timer passes 1 s and resets. For example, at 0.6 s it is lit and at 1.02 s
            // it restarts dark.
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

                    // The idle clip plays when speed is under minSpeed; otherwise the driving clip
                    // plays.
                    if (currentSpeed < minSpeed)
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

            if (usarSom)
            {
                componenteAudio.Stop();
                componenteAudio.enabled = false;
            }
        }


    }
    /// <summary>
    /// All three rays share the forward direction of posicaoDosRaycast, with the side rays offset
    /// 1.3 local units left and right. The side rays set mustStop first. The centre ray then
    /// recomputes it from its own gap, OR-ed with paradaLateral, so a side stop survives.
    /// </summary>
    void FixedUpdate()
    {

        bool paradaLateral = false;
        thePositionC = posicaoDosRaycast.transform.TransformPoint(0f, 0f, 0f);
        // The vector length is 30, but the reach of each ray is set by the maxDistance argument of
        // 30.
        forwardRay = posicaoDosRaycast.transform.TransformDirection(Vector3.forward) * 30;

        if (MEPAI_Traffic_System_Controller.MEPAI_MelhorDetecaoDoPlayer)
        {

            thePositionL = posicaoDosRaycast.transform.TransformPoint(-1.3f, 0f, 0f);
            thePositionR = posicaoDosRaycast.transform.TransformPoint(1.3f, 0f, 0f);

            // LADO ESQUERDO:
            if (Physics.Raycast(thePositionL, forwardRay, out hitL, 30f))
            {
                // Only Player, Player2 and AIBus hits count. Any other hit records 100 as a clear
                // lane.
                if (hitL.collider.gameObject.CompareTag("Player") || hitL.collider.gameObject.CompareTag("Player2") || hitL.collider.gameObject.CompareTag("AIBus"))
                {
                    distanciaDoCarroEsquerda = hitL.distance;

                    // Closer than 7 units, the vehicle brakes immediately in FixedUpdate as well
                    // as through Update.
                    if (distanciaDoCarroEsquerda < 7)
                    {
                        paradaLateral = true;
                        mustStop = true;
                        mustSlowDown = false;
                        Slow();
                    }
                }
                else
                {
                    distanciaDoCarroEsquerda = 100f; // no meio
                }
            }
            else
            {
                // A left miss clears both flags before the right ray is checked.
                mustStop = false;
                mustSlowDown = false;
            }

            // LADO DIREITO:
            if (Physics.Raycast(thePositionR, forwardRay, out hitR, 30f))
            {
                if (hitR.collider.gameObject.CompareTag("Player") || hitR.collider.gameObject.CompareTag("Player2") || hitR.collider.gameObject.CompareTag("AIBus"))
                {
                    distanciaDoCarroDireita = hitR.distance;

                    if (distanciaDoCarroDireita < 7)
                    {
                        paradaLateral = true;
                        mustStop = true;
                        mustSlowDown = false;
                        Slow();
                    }
                }
                else
                {
                    distanciaDoCarroDireita = 100f; // no meio
                }
            }
            else
            {
                // A right miss keeps a stop that the left ray already raised.
                mustStop = paradaLateral;
                mustSlowDown = false;
            }

        }
        else
        {
            // Without the side rays, both flags start cleared and only the centre ray decides.
            mustStop = false;
            mustSlowDown = false;
        }

        if (Physics.Raycast(thePositionC, forwardRay, out hit, 30f))
        {

            // A vehicle tagged AIBus ahead: while faster than minSpeed, this vehicle adopts the
            // leader's speed settings so it follows at the leader's pace. Those settings stay
            // until ResetaSpeed runs.
            if (hit.collider.gameObject.CompareTag("AIBus"))
            {
                distanciaDoCarroDaFrente = hit.distance;
                hasTrafficLightAhead = false;
                if (currentSpeed > minSpeed)
                {
                    try
                    {
                        scriptCarroDaFrente = hit.collider.gameObject.GetComponent<NovoAI_SegueWaypointTrem>();

                        if (scriptCarroDaFrente)
                        {
                            minSpeed = scriptCarroDaFrente.minSpeed;
                            accel = scriptCarroDaFrente.accel;
                            inertia = scriptCarroDaFrente.inertia;
                            speedLimit = scriptCarroDaFrente.speedLimit;
                        }
                    }
                    catch
                    {
                        ResetaSpeed();
                    }
                }
            }
            else if (hit.collider.gameObject.CompareTag("Player") || hit.collider.gameObject.CompareTag("Player2"))
            {
                distanciaDoCarroDaFrente = hit.distance;
                hasTrafficLightAhead = false;
            }
            else if (hit.collider.gameObject.CompareTag("CYVEVIAForceAIStop"))
            {
                distanciaDoCarroDaFrente = hit.distance;
                hasTrafficLightAhead = true;
            }
            else
            {
                // Any other object counts as far away, so it causes no stop and no brake light.
                distanciaDoCarroDaFrente = 100f;
                hasTrafficLightAhead = false;
            }

            // With a gap of 3: a hit at 2.5 stops the vehicle, a hit at 6 only slows it because 6
            // is under 7.5, and a hit at 8 does neither.
            if (distanciaDoCarroDaFrente < distanceFromCarAhead)
            {
                mustStop = true;
            }
            else
            {
                mustStop = paradaLateral;
            }

            // The brake light depends only on distance: it is lit under 10 units, whether or not
            // the vehicle stops.
            if (distanciaDoCarroDaFrente < 10f)
            {
                ativaLuzFreio = true;
            }
            else
            {
                ativaLuzFreio = false;
            }

            // Semaforo amarelo em breve
            if (hasTrafficLightAhead)
            {
                mustSlowDown = false;
            }
            else
            {
                if (distanciaDoCarroDaFrente < distanceFromCarAhead * 2.5f)
                {
                    mustSlowDown = true;
                }
                else
                {
                    mustSlowDown = false;
                }
            }


        }
        else
        {
            // Nothing within 30 units: forget the leader and restore the default speeds.
            scriptCarroDaFrente = null;
            ResetaSpeed();
        }

    }
    /// <summary>
    /// With the multiplier set, the speeds are scaled from the defaults; for example,
    /// speedLimitDefault 10 with multiplier 0.5 gives 5. Inertia is left as it is in that branch.
    /// It is reset to its default only in the else branch.
    /// </summary>
    void ResetaSpeed()
    {
        // Reseto a velocidade
        try
        {
            if (scriptDoWaypoint.aplicarMultiplicadorVelocidade)
            {
                minSpeed = minSpeedDefault * scriptDoWaypoint.multiplicadorVelocidade;
                accel = accelDefault * scriptDoWaypoint.multiplicadorVelocidade;
                speedLimit = speedLimitDefault * scriptDoWaypoint.multiplicadorVelocidade;
            }
            else
            {
                minSpeed = minSpeedDefault;
                accel = accelDefault;
                inertia = inertiaDefault;
                speedLimit = speedLimitDefault;
            }

        }
        catch
        {
        }
    }
    /// <summary>
    /// Outside 2 units, the vehicle turns gradually toward the waypoint at rate deltaTime times
    /// rotationDamping. Inside 2 units, it faces the waypoint directly and picks the next one once.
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
                            // The alternative branch is taken when a draw in 0 to 15 exceeds 10,
                            // roughly one time in three.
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
                        // The chain has ended, so the vehicle is handed to the root for
                        // destruction.
                        scriptRootTrem.DestroiTremAgora();
                    }
                }

            }
            else
            {
                jahCalculouNextWaypoint = false;
                rotation = Quaternion.LookRotation(waypoint.position - transform.position);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationDamping);
            }
        }
        catch
        {
        }
    }
    /// <summary>
    /// With accel 0.5, speed grows by 0.25 per frame and reaches a speedLimit of 10 after 40
    /// frames.
    /// </summary>
    void Accell()
    {
        currentSpeed += accel * accel;
        if (currentSpeed >= speedLimit)
        {
            currentSpeed = speedLimit;
        }
        MakeMovement();
    }

    /// <summary>
    /// From 10 with inertia 0.9, the speed goes to 8.1, then 6.56, and so on. The move uses the
    /// value before the snap to zero, so the last step still travels a little.
    /// </summary>
    void Slow()
    {
        currentSpeed *= inertia;
        currentSpeed *= inertia;

        MakeMovement();
        if (currentSpeed <= minSpeed)
        {
            currentSpeed = 0f;
        }
    }
    void SlowDown()
    {
        // The fixed point of this update is 49 times accel squared; with accel 0.5, speed drifts
        // toward 12.25. Only minSpeed bounds it here; speedLimit does not.
        currentSpeed = (currentSpeed + accel * accel) * 0.98f;
        if (currentSpeed < minSpeed)
        {
            currentSpeed = minSpeed;
        }
        MakeMovement();
    }

    void MakeRotation()
    {

    }
    /// <summary>
    /// Same branch choice as AssumeNovoWaypoint, but it also turns to face the new waypoint at
    /// once. MakeMovement calls it when the vehicle sits on its target.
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
    void MakeMovement()
    {
        // MoveTowards never overshoots, so the vehicle lands exactly on the waypoint, and the next
        // call takes this branch to advance.
        if (Vector3.Distance(transform.position, waypoint.position) <= 0.05f)
        {
            PegaProximoWaypointAgoraPorra();
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, waypoint.position, Time.deltaTime * currentSpeed);
        }
    }
}
