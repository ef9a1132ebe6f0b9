using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class NovoAI_SegueWaypoint : MonoBehaviour
{
    /// <summary>
    /// When true, Awake destroys the plain AudioSource, and engine sound goes through somMngAI,
    /// which gets this car's speed every animated frame; only this mode plays the brake squeal.
    /// </summary>
    public bool useNewSoundSystem = false;
    public CyveviaSomMotorManagerAI somMngAI;

    /// <summary>
    /// Stop gap in units for stop markers and AI cars hit by the centre ray. UpdateDriverBehavior
    /// randomises it, and ResetaSpeed sets it back to the unrandomised default below.
    /// </summary>
    private float distanceFromCarAhead = 6.0f;

    private float distanceFromCarAheadDefault = 6.0f;

    /// <summary>
    /// Stop gap used instead when the centre ray hits a player, so cars keep a slightly larger gap
    /// to the player.
    /// </summary>
    private float distanceFromCarAheadPlayer = 7.0f;

    private float distanceFromCarAheadPlayerDefault = 7.0f;

    /// <summary>
    /// Parking spot far below the scene, assigned in Awake and at the start of OnDisable.
    /// </summary>
    private Vector3 posInicial = new Vector3(0.0f, -10000f, 0.0f);

    /// <summary>
    /// Position at the previous animated frame, used to derive speedkmh; it only updates while the
    /// car is within the light-animation range.
    /// </summary>
    private Vector3 veOldPos = Vector3.zero;

    /// <summary>
    /// Trailers are detached from this car's hierarchy in Awake, then follow the car's active state
    /// in OnEnable, OnDisable and OnDestroy.
    /// </summary>
    public GameObject[] trailers;

    [Header("Sons")]
    public AudioSource ASsomFreioPisada;
    public AudioClip[] multiSomFreioPisada;

    [Header("PHYSICS AI")]
    public Vector3 PHYcenterOfMass;
    public float PHYmaxSteer = 50f;
    public float PHYmaxTorque = 100f;
    /// <summary>
    /// Compared with PHYcurrentSpeed, the km/h estimate made in PHYMove; above it the rear wheels
    /// brake instead of driving.
    /// </summary>
    public float PHYtopSpeed = 150f;
    /// <summary>
    /// Used as brake torque on both rear wheel colliders, both above top speed and when mustStop is
    /// set.
    /// </summary>
    public float PHYdecelerationSpeed = 10f;
    public float PHYcurrentSpeed;
    private int PHYflag = 0;
    public WheelCollider PHYwheelFL;
    public WheelCollider PHYwheelFR;
    public WheelCollider PHYwheelRL;
    public WheelCollider PHYwheelRR;
    private float distanciaAnterior;
    private float distanciaNova;

    [Header("NON-PHYSICS AI")]
    public float accel = 0.5f;
    /// <summary>
    /// Multiplier applied once per frame by Slow; values below 1 give geometric decay, and
    /// UpdateDriverBehavior divides it by the controller's speedBoost.
    /// </summary>
    public float inertia = 0.9f;
    /// <summary>
    /// Units per second fed to MoveTowards; it also drives wheel spin, the engine sound and the
    /// stopped or moving clip choice.
    /// </summary>
    public float currentSpeed;
    public float speedLimit = 10;
    /// <summary>
    /// Slow snaps speed to 0 at or below this value, SlowDown floors speed at it, and the plain
    /// sound system plays the idle clip under it.
    /// </summary>
    public float minSpeed = 1;
    private float stopTime = 1f;

    [Header("Generic variables")]
    private bool acabouDeSpawnar;
    /// <summary>
    /// Recomputed in each Update that has a waypoint: global collision is on and the camera is
    /// within 100 units. Until the first such Update it keeps its previous value.
    /// </summary>
    private bool aplicarColisao = false;
    public float rotationDamping = 6;
    public Transform waypoint;
    /// <summary>
    /// Component of the waypoint last reached. It stays null after OnEnable until a waypoint is
    /// reached, so reads of forceStop and the speed multiplier throw and fall into their catch
    /// blocks until then.
    /// </summary>
    private WaiPointCYVEVIA scriptDoWaypoint;
    private bool aplicaAltPoint;
    private float distanciaDoWaypointAtual;
    /// <summary>
    /// Latch that lets AssumeNovoWaypoint advance only once while the car stays within 2 units of a
    /// waypoint; it clears as soon as the car is farther away.
    /// </summary>
    private bool jahCalculouNextWaypoint;
    private float topSpeed = 120;
    private bool temAlguemNaFrente = false;
    private Light luzFarolReal;
    private bool temLuzFarolReal = false;

    /// <summary>
    /// Copied from the traffic controller on every OnEnable; it selects the wheel collider path
    /// over transform movement for the whole activation.
    /// </summary>
    private bool aiUsesPhysics = false;
    private bool isBreaking;
    /// <summary>
    /// Set when the centre ray hits a stop marker or, for cars that give way, the player's blinker
    /// object. It forces slowing and uses the AI stop gap.
    /// </summary>
    private bool hasTrafficLightAhead;
    /// <summary>
    /// Once true, Update skips the speed logic and MakeMovement returns at once, which leaves the
    /// car to the rigidbody. Only OnEnable clears it.
    /// </summary>
    public bool hasCrashed = false;
    /// <summary>
    /// Set by ColidiuPraValer(true). While it is set, staying in contact with another AI car
    /// crashes that car too, instead of removing this one.
    /// </summary>
    public bool crashAlreadyConfigured = false;

    /// <summary>
    /// The overlap flag and timer work together: Update accumulates time while the flag is set, the
    /// Stay handlers cancel pending resets, and ResetaContadorColisorSobreposto clears both.
    /// </summary>
    private bool tahColidindoComOutro = false;
    private float temporizadorColisorSobreposto;
    /// <summary>
    /// Rolled in OnEnable: Range(0, 100) returns 0 to 99, and 70 of those values are at least 30,
    /// so about 70% of spawns yield to the player's blinker.
    /// </summary>
    private bool darPreferencia;

    public Transform[] Wheels;
    private float pitch;

    /// <summary>
    /// True when the camera is within 100 units. It gates light, sound and speedkmh updates as well
    /// as collisions.
    /// </summary>
    private bool animarLuzesAIs;
    private Vector3 veNewPos;

    /// <summary>
    /// Origin and orientation for all forward rays. The frontal collider script also receives it,
    /// and it hosts the optional headlight.
    /// </summary>
    public Transform posicaoDosRaycast;
    private AudioSource componenteAudio;

    public AudioClip somParado;
    public AudioClip somAndando;

    private Rigidbody corpoRigido;

    /// <summary>
    /// These hold the last measured gap. Side gaps become 100 when the ray hits something not
    /// counted, and the front gap becomes 1000.
    /// </summary>
    private float distanciaDoCarroDaFrente;
    private float distanciaDoCarroEsquerda;
    private float distanciaDoCarroDireita;
    private Vector3 media = new Vector3();


    private Vector3 thePositionC;
    private Vector3 thePositionC2;
    private Vector3 thePositionL;
    private Vector3 thePositionR;
    private Vector3 forwardRay;


    /// <summary>
    /// Both flags are public. RodaFisicaRaycasts clears and recomputes them every frame, and Update
    /// gives stop priority over slow-down over acceleration.
    /// </summary>
    public bool mustStop = false;
    public bool mustSlowDown = false;

    /// <summary>
    /// Guard so MataCarroAgora calls the controller once per activation; OnEnable clears it.
    /// </summary>
    private bool jaPediuPraMatar = false;


    // Pra debug
    private bool killedBecauseItWasOverlapping = false;

    private Quaternion rotation;
    private Vector3 velocity;

    /// <summary>
    /// Snapshot of the randomised profile, taken once in UpdateDriverBehavior. ResetaSpeed restores
    /// from it after the car has copied the values of the car ahead.
    /// </summary>
    private float minSpeedDefault;
    private float accelDefault;
    private float inertiaDefault;
    private float speedLimitDefault;

    private NovoAI_SegueWaypoint scriptCarroDaFrente;
    private float distanciaDoPlayer;

    [Header("LUZES DO CARRO")]
    public bool ativaLuzFreio = false;
    public bool ativaLuzSetaD = false;
    public bool ativaLuzSetaE = false;
    public bool ativaLuzSetaD_blink = false;
    public bool ativaLuzSetaE_blink = false;

    public GameObject objLuzFreio;
    public GameObject objLuzFarol;
    public GameObject objLuzSetaD;
    public GameObject objLuzSetaE;

    /// <summary>
    /// Measured from frame-to-frame displacement, not from currentSpeed.
    /// </summary>
    public float speedkmh = 0;

    /// <summary>
    /// Its temQuePararImediatamente flag overrides rays, rotation and movement.
    /// </summary>
    private MEPAI_CarFrontalCollider scriptColisorFrontal;
    private GameObject objColisorFrontal;
    /// <summary>
    /// Copied from each waypoint reached; Update shows or hides the frontal collider object to
    /// match it.
    /// </summary>
    private bool doExtraCheckAtFront;
    private WaiPointCYVEVIA scriptAtual;
    /// <summary>
    /// Cooldown flag: while it is set, no new brake squeal coroutine starts.
    /// </summary>
    private bool acabouDeTocarSomFreio = false;

    /// <summary>
    /// Marks the other AI car as crashed and runs its crash setup, but only while collisions apply
    /// to this car; missing components or errors are swallowed.
    /// </summary>
    private void HandleAICarCollision(Collider other)
    {
        if (!aplicarColisao) return;
        try
        {
            var aicomp = other.GetComponent<NovoAI_SegueWaypoint>();
            if (aicomp != null)
            {
                aicomp.hasCrashed = true;
                aicomp.MakeTheCollision();
            }
        }
        catch { }
    }

    /// <summary>
    /// Only a car that has already crashed spreads the crash, through triggers, to AI cars it
    /// touches. Colliders become triggers when global collision is off.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!aplicarColisao) return;
        if (acabouDeSpawnar) return;
        if (hasCrashed && other.CompareTag("AIBus"))
        {
            HandleAICarCollision(other);
        }
    }

    /// <summary>
    /// A crashed car hitting an AI car crashes both. Any hit by the player crashes this car and
    /// pushes the player's rigidbody in the next physics step.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (!aplicarColisao) return;
        if (acabouDeSpawnar) return;
        if (hasCrashed && other.collider.CompareTag("AIBus"))
        {
            hasCrashed = true;
            HandleAICarCollision(other.collider);
            MakeTheCollision();
        }
        if (other.collider.CompareTag("Player") || other.collider.CompareTag("Player2"))
        {
            hasCrashed = true;
            MakeTheCollision();
            StartCoroutine(AplicaForcaColisao(other));
        }
    }

    /// <summary>
    /// Waits for the next fixed step so the force lands inside physics. Each contact pushes along
    /// its normal with magnitude relative speed × 100, so 5 units/s gives 500 per contact; a player
    /// collider without a Rigidbody throws, and the catch ignores it.
    /// </summary>
    IEnumerator AplicaForcaColisao(Collision c)
    {
        yield return new WaitForFixedUpdate();
        foreach (var contact in c.contacts)
        {
            try
            {
                Debug.DrawRay(contact.point, contact.normal, Color.white);
                c.collider.gameObject.GetComponent<Rigidbody>().AddForceAtPosition(contact.normal * c.relativeVelocity.magnitude * 100, contact.point);
            }
            catch { }
        }
        yield return null;
    }

    /// <summary>
    /// With collisions applied, staying in contact with an AI car marks the overlap and cancels the
    /// pending reset. It then spreads the crash if this car is already crashed, or removes this car
    /// during the spawn grace. With collisions not applied, any trigger contact with an AI car
    /// removes this car at once.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (aplicarColisao)
        {
            if (other.CompareTag("AIBus"))
            {
                tahColidindoComOutro = true;
                CancelInvoke("ResetaContadorColisorSobreposto");
                if (crashAlreadyConfigured)
                {
                    HandleAICarCollision(other);
                }
                else
                {
                    if (acabouDeSpawnar)
                    {
                        killedBecauseItWasOverlapping = true;
                        MataCarroAgora();
                    }
                }
            }
        }
        else
        {
            if (other.CompareTag("AIBus"))
            {
                killedBecauseItWasOverlapping = true;
                MataCarroAgora();
            }
        }
    }

    /// <summary>
    /// Same handling as OnTriggerStay for solid contacts, but only when collisions apply; otherwise
    /// it does nothing.
    /// </summary>
    void OnCollisionStay(Collision other)
    {
        if (!aplicarColisao) return;
        if (other.collider.CompareTag("AIBus"))
        {
            tahColidindoComOutro = true;
            CancelInvoke("ResetaContadorColisorSobreposto");
            if (crashAlreadyConfigured)
            {
                HandleAICarCollision(other.collider);
            }
            else
            {
                if (acabouDeSpawnar)
                {
                    killedBecauseItWasOverlapping = true;
                    MataCarroAgora();
                }
            }
        }
    }

    /// <summary>
    /// Public entry point that other cars call through HandleAICarCollision to switch this car into
    /// crash physics.
    /// </summary>
    public void MakeTheCollision()
    {
        ColidiuPraValer(true);
        UpdateCollidersAndWheelColliders(true);
    }

    /// <summary>
    /// The latch makes repeated calls from the timer, distance, waypoint and overlap checks
    /// harmless within one activation.
    /// </summary>
    public void MataCarroAgora()
    {
        if (jaPediuPraMatar) return;
        jaPediuPraMatar = true;
        MEPAI_Traffic_System_Controller.RemoveCar(gameObject);
    }

    /// <summary>
    /// Runs once per instance. Because of that, the randomised profile and the created frontal
    /// collider and headlight persist across every later reuse from the pool.
    /// </summary>
    private void Awake()
    {
        transform.position = posInicial;
        UpdateDriverBehavior();
        try
        {
            componenteAudio = GetComponent<AudioSource>();
            // The AudioSource is removed when the new sound system is used or car sounds are
            // globally off; the later plain-sound code touches it only when sounds are on and the
            // new system is off.
            if (useNewSoundSystem || !CyveviaMobileControls.usarSomCarros)
            {
                Destroy(componenteAudio);
            }
        }
        catch { }
        try
        {
            corpoRigido = GetComponent<Rigidbody>();
            // Puts the centre of mass one unit below the origin, which helps the body stay upright
            // once a crash makes it non-kinematic.
            corpoRigido.centerOfMass = new Vector3(0.0f, -1.0f, 0.0f);
            corpoRigido.collisionDetectionMode = CollisionDetectionMode.ContinuousSpeculative;
        }
        catch { }
        try
        {
            // The frontal trigger sphere, with a radius of 2, is a separate root object. Its
            // script gets this car's transform and the ray origin, and Update shows or hides it
            // according to doExtraCheckAtFront.
            objColisorFrontal = new GameObject();
            objColisorFrontal.tag = "AIColFront";
            var sph = objColisorFrontal.AddComponent<SphereCollider>();
            sph.radius = 2.0f;
            sph.isTrigger = true;

            scriptColisorFrontal = objColisorFrontal.AddComponent<MEPAI_CarFrontalCollider>();
            scriptColisorFrontal.meuAI = transform;
            scriptColisorFrontal.minhaPosicao = posicaoDosRaycast;
        }
        catch { }


        foreach (var tltr in trailers)
        {
            try
            {
                tltr.transform.parent = null;
            }
            catch { }
        }
        // The car starts inactive so the traffic system can activate it on spawn, which runs
        // OnEnable.
        gameObject.SetActive(false);

        if (CyveviaMobileControls.TemLuzReal() && MEPAI_Traffic_System_Controller.usarLuzRealNosFaroisDosCarros)
        {
            // The headlight is a 50-degree spot with a range of 20, placed on the ray origin.
            // Update turns it on only at night within animation range.
            luzFarolReal = posicaoDosRaycast.gameObject.AddComponent<Light>();
            luzFarolReal.type = LightType.Spot;
            luzFarolReal.range = 20;
            luzFarolReal.spotAngle = 50;
            luzFarolReal.enabled = false;
            temLuzFarolReal = true;
        }
    }

    /// <summary>
    /// Resets everything a previous activation may have left behind, because pooled cars are reused
    /// rather than recreated.
    /// </summary>
    void OnEnable()
    {
        ligarPiscaPqBateu = false;
        tahColidindoComOutro = false;
        temporizadorColisorSobreposto = 0f;

        hasCrashed = false;
        crashAlreadyConfigured = false;
        killedBecauseItWasOverlapping = false;
        mustSlowDown = false;
        mustStop = false;
        jaPediuPraMatar = false;
        scriptDoWaypoint = null;
        doExtraCheckAtFront = false;
        jahCalculouNextWaypoint = false;
        darPreferencia = UnityEngine.Random.Range(0, 100) >= 30;

        aiUsesPhysics = MEPAI_Traffic_System_Controller.useRealisticMovement;
        // Selects the physics path for this activation. ColidiuPraValer(false) then makes the
        // rigidbody kinematic, so transform movement is not fought by physics.
        UpdateCollidersAndWheelColliders(aiUsesPhysics);

        ColidiuPraValer(false);

        ConfiguraColisaoNoStart(CyveviaMobileControls.temColisao);

        acabouDeSpawnar = true;
        // Ends the spawn grace after five seconds; until then, overlaps with other AI cars remove
        // this car instead of crashing it.
        Invoke("CancelaAcabouDeSpawnar", 5f);

        foreach (var tltr in trailers)
        {
            try
            {
                tltr.SetActive(true);
            }
            catch { }
        }
    }

    /// <summary>
    /// Includes inactive children. With collision globally off, every box and mesh collider becomes
    /// a trigger, so cars pass through each other but still raise the trigger events that remove
    /// overlapping cars.
    /// </summary>
    private void ConfiguraColisaoNoStart(bool ehPraAtivar)
    {
        try
        {
            foreach (var coll in transform.GetComponentsInChildren<BoxCollider>(true))
            {
                coll.isTrigger = !ehPraAtivar;
            }
        }
        catch { }
        try
        {
            foreach (var coll in transform.GetComponentsInChildren<MeshCollider>(true))
            {
                coll.isTrigger = !ehPraAtivar;
            }
        }
        catch { }
    }

    void CancelaAcabouDeSpawnar()
    {
        acabouDeSpawnar = false;
    }

    void OnDestroy()
    {
        foreach (var tltr in trailers)
        {
            try
            {
                tltr.SetActive(false);
            }
            catch { }
        }
    }

    /// <summary>
    /// Clears the waypoint component, resets the transform, silences plain engine audio and hides
    /// the trailers, so a pooled car leaves nothing visible or audible behind.
    /// </summary>
    void OnDisable()
    {
        scriptAtual = null;
        transform.position = posInicial;
        UpdateCollidersAndWheelColliders(false);
        transform.rotation = Quaternion.identity;
        transform.position = Vector3.zero;
        transform.localPosition = Vector3.zero;
        if (CyveviaMobileControls.usarSomCarros && !useNewSoundSystem)
        {
            componenteAudio.Stop();
            componenteAudio.enabled = false;
        }
        foreach (var tltr in trailers)
        {
            try
            {
                tltr.SetActive(false);
            }
            catch { }
        }
    }


    /// <summary>
    /// True makes the rigidbody dynamic, shows the crash wheel colliders and schedules hazard
    /// blinkers after a random 1 to 10 seconds. False restores kinematic scripted movement. The
    /// crash flag is set before the rigidbody is touched, so it stays set even if a later step
    /// throws.
    /// </summary>
    private void ColidiuPraValer(bool colidiu)
    {
        try
        {
            if (colidiu)
            {
                crashAlreadyConfigured = true;
                corpoRigido.isKinematic = false;
                wheelCollidersColisao.SetActive(true);
                if (!ligarPiscaPqBateu)
                {
                    Invoke("LigaPiscaAgora", UnityEngine.Random.Range(1f, 10f));
                }
            }
            else
            {
                crashAlreadyConfigured = false;
                corpoRigido.isKinematic = true;
                wheelCollidersColisao.SetActive(false);
            }
        }
        catch { }
    }

    /// <summary>
    /// Set by the delayed LigaPiscaAgora; once set on a crashed car, Update forces both blinkers
    /// on.
    /// </summary>
    private bool ligarPiscaPqBateu = false;

    private void LigaPiscaAgora()
    {
        ligarPiscaPqBateu = true;
    }

    private void UpdateCollidersAndWheelColliders(bool willUsePhysics)
    {
    }

    /// <summary>
    /// Runs once from Awake. For example, accel 0.5 is redrawn in [0.45, 0.525]; if it rose, which
    /// is about one chance in three, the aggressive branch applies: inertia ×[0.85, 0.95],
    /// speedLimit ×[1, 1.3] and gaps ×[0.9, 1.3]. Otherwise the milder ranges apply. Inertia is
    /// divided by speedBoost and speedLimit multiplied by it.
    /// </summary>
    private void UpdateDriverBehavior()
    {
        // Comportamento agressivo/normal do motorista:
        try
        {
            var antigoAccel = accel;
            accel = UnityEngine.Random.Range(accel * 0.9f, accel * 1.05f);
            if (accel > antigoAccel)
            {
                inertia = UnityEngine.Random.Range(inertia * 0.85f, inertia * 0.95f) * (1f / MEPAI_Traffic_System_Controller.speedBoost);
                speedLimit = UnityEngine.Random.Range(speedLimit * 1f, speedLimit * 1.3f) * MEPAI_Traffic_System_Controller.speedBoost;
                distanceFromCarAhead = UnityEngine.Random.Range(distanceFromCarAhead * 0.9f, distanceFromCarAhead * 1.3f);
                distanceFromCarAheadPlayer = UnityEngine.Random.Range(distanceFromCarAheadPlayer * 0.9f, distanceFromCarAheadPlayer * 1.3f);
            }
            else
            {
                inertia = UnityEngine.Random.Range(inertia * 0.9f, inertia * 1f) * (1f / MEPAI_Traffic_System_Controller.speedBoost);
                speedLimit = UnityEngine.Random.Range(speedLimit * 0.9f, speedLimit * 1.05f) * MEPAI_Traffic_System_Controller.speedBoost;
                distanceFromCarAhead = UnityEngine.Random.Range(distanceFromCarAhead * 0.9f, distanceFromCarAhead * 1.1f);
                distanceFromCarAheadPlayer = UnityEngine.Random.Range(distanceFromCarAheadPlayer * 0.9f, distanceFromCarAheadPlayer * 1.1f);
            }
        }
        catch { }
        // The defaults are captured only after randomisation, so ResetaSpeed returns to this car's
        // own profile; gap defaults are the exception.
        minSpeedDefault = minSpeed;
        accelDefault = accel;
        inertiaDefault = inertia;
        speedLimitDefault = speedLimit;
        try
        {
            if (useNewSoundSystem)
            {
                // Keeps the sound manager's RPM and speed ceiling matched to this car's limit.
                somMngAI.maxRPMLimit = speedLimit;
                somMngAI.maxSpeed = speedLimit;
            }
        }
        catch { }
    }

    /// <summary>
    /// Invoked three seconds after the last Update that saw an overlap, unless a Stay handler
    /// cancels it first because contact is still going on.
    /// </summary>
    void ResetaContadorColisorSobreposto()
    {
        tahColidindoComOutro = false;
        temporizadorColisorSobreposto = 0f;
    }

    void Update()
    {
        // While overlap is flagged, time accumulates and a reset is scheduled each frame. The Stay
        // handlers cancel those resets while contact lasts, so after 30 seconds of continuing
        // overlap the car is removed; once contact stops, a scheduled reset clears the flag three
        // seconds later.
        if (tahColidindoComOutro)
        {
            temporizadorColisorSobreposto += Time.deltaTime;
            Invoke("ResetaContadorColisorSobreposto", 3f);
            if (temporizadorColisorSobreposto >= 30f)
            {
                MataCarroAgora();
            }
        }
        else
        {
            temporizadorColisorSobreposto = 0f;
        }


        // A car with no waypoint is removed, but the code below the branch still runs this frame.
        if (waypoint)
        {
            AssumeNovoWaypoint();
            // Set when a new waypoint was just chosen; the blinkers are taken from that new target
            // waypoint.
            if (checaNovosParametrosWaypointAgora)
            {
                scriptAtual = waypoint.GetComponent<WaiPointCYVEVIA>();
                ativaLuzSetaD = scriptAtual.rightBlinker;
                ativaLuzSetaE = scriptAtual.leftBlinker;
                checaNovosParametrosWaypointAgora = false;
            }

            if (hasCrashed && ligarPiscaPqBateu)
            {
                ativaLuzSetaD = true;
                ativaLuzSetaE = true;
            }

            // Distance from the camera, not from the player's car, decides animation, collision
            // and removal.
            this.distanciaDoPlayer = Vector3.Distance(transform.position, CyveviaMobileControls.transformCamera.position);
            animarLuzesAIs = (this.distanciaDoPlayer <= 100f);
            aplicarColisao = CyveviaMobileControls.temColisao && animarLuzesAIs;

            // Within the animation range the wheels spin. Beyond the spawn range the car is
            // removed, and between the two ranges neither happens.
            if (distanciaDoPlayer <= MEPAI_Traffic_System_Controller.distanciaMaximaPraAnimarAI)
            {
                try
                {
                    if (aiUsesPhysics)
                    {
                        // rpm / 60 × 360 gives degrees per second: 120 rpm is 720°/s, about 12°
                        // per frame at 60 fps. The visual wheel heights then follow the wheel
                        // collider suspension.
                        Wheels[0].Rotate((((float)PHYwheelFL.rpm / 60f) * 360) * Time.deltaTime, 0, 0);
                        Wheels[1].Rotate((((float)PHYwheelFR.rpm / 60f) * 360) * Time.deltaTime, 0, 0);
                        Wheels[2].Rotate((((float)PHYwheelRL.rpm / 60f) * 360) * Time.deltaTime, 0, 0);
                        Wheels[3].Rotate((((float)PHYwheelRR.rpm / 60f) * 360) * Time.deltaTime, 0, 0);

                        Wheels[0].position = new Vector3(Wheels[0].position.x, PHYwheelFL.transform.position.y, Wheels[0].position.z);
                        Wheels[1].position = new Vector3(Wheels[1].position.x, PHYwheelFR.transform.position.y, Wheels[1].position.z);
                        Wheels[2].position = new Vector3(Wheels[2].position.x, PHYwheelRL.transform.position.y, Wheels[2].position.z);
                        Wheels[3].position = new Vector3(Wheels[3].position.x, PHYwheelRR.transform.position.y, Wheels[3].position.z);
                    }
                    else
                    {
                        if (!hasCrashed)
                        {
                            if (Wheels.Length > 0)
                            {
                                foreach (var tmpfinal in Wheels)
                                {
                                    // Scripted cars spin the wheels at currentSpeed × 100 degrees
                                    // per second; crashed cars stop spinning them.
                                    tmpfinal.Rotate((currentSpeed * 100) * Time.deltaTime, 0, 0);
                                }
                            }
                        }
                    }
                }
                catch { }
            }
            else if (distanciaDoPlayer > MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn)
            {
                MataCarroAgora();
            }

            // Uses the mustStop and mustSlowDown values set by RodaFisicaRaycasts in the previous
            // frame. The physics path steers and drives first so that PHYSensors can override the
            // torque.
            if (!hasCrashed)
            {
                if (aiUsesPhysics)
                {
                    PHYGetSteer();
                    PHYMove();
                    PHYSensors();
                }
                else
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
        }
        else
        {
            MataCarroAgora();
        }
        // Shows or hides the frontal trigger only when its state differs from doExtraCheckAtFront.
        try
        {
            if (objColisorFrontal.activeInHierarchy && !doExtraCheckAtFront)
            {
                objColisorFrontal.SetActive(false);
            }
            else if (!objColisorFrontal.activeInHierarchy && doExtraCheckAtFront)
            {
                objColisorFrontal.SetActive(true);
            }
        }
        catch { }

        if (temLuzFarolReal)
        {
            try
            {
                luzFarolReal.enabled = animarLuzesAIs && CyveviaMobileControls.EhNoite;
            }
            catch { }
        }
        if (animarLuzesAIs)
        {
            veNewPos = transform.position;
            // Example: moving 0.2 units in 0.02 s is 10 units/s, which gives 36 km/h after the
            // ×3.6 conversion.
            Vector3 velocity = ((veNewPos - veOldPos) / Time.deltaTime);
            speedkmh = velocity.magnitude * 3.6f;
            veOldPos = veNewPos;
            try
            {
                objLuzFarol.SetActive((CyveviaMobileControls.EhNoite || CyveviaMobileControls.TahChovendo));
            }
            catch { }

            try
            {
                objLuzFreio.SetActive(ativaLuzFreio);
            }
            catch { }

            // The blinker cycle is about one second: off while the timer is at or below 0.5,
            // showing the requested blinkers above 0.5, and restarting once the timer passes 1.
            temporizadorSetas += Time.deltaTime;
            if (temporizadorSetas > 0.5f)
            {
                ativaLuzSetaD_blink = ativaLuzSetaD; ativaLuzSetaE_blink = ativaLuzSetaE;
                if (temporizadorSetas > 1f) { temporizadorSetas = 0f; }
            }
            else
            {
                ativaLuzSetaD_blink = false; ativaLuzSetaE_blink = false;
            }
            try
            {
                objLuzSetaD.SetActive(ativaLuzSetaD_blink);
            }
            catch { }
            try
            {
                objLuzSetaE.SetActive(ativaLuzSetaE_blink);
            }
            catch { }

            if (CyveviaMobileControls.usarSomCarros)
            {
                if (useNewSoundSystem)
                {
                    try
                    {
                        somMngAI.isEngineOn = true;
                        if (!somMngAI.gameObject.activeInHierarchy) { somMngAI.gameObject.SetActive(true); }
                    }
                    catch { }
                    somMngAI.currentSpeed = currentSpeed;
                    // Feeds the speed as RPM, clamped between 2 and speedLimit.
                    somMngAI.engineCurrentRPM = Mathf.Clamp(currentSpeed, 2, speedLimit);
                }
                else
                {
                    try
                    {
                        componenteAudio.enabled = true;

                        // The loud traffic option wins over the road setting, which in turn wins
                        // over the default volume.
                        if (CyveviaMobileControls.audioTrafegoAlto)
                        {
                            componenteAudio.volume = 0.8f;
                        }
                        else if (CyveviaMobileControls.ehRodoviario)
                        {
                            componenteAudio.volume = 0.2f;
                        }
                        else
                        {
                            componenteAudio.volume = 0.5f;
                        }
                        // Switching the clip while it is playing restarts it from the start, which
                        // is why it changes only when the speed crosses minSpeed.
                        if (currentSpeed < minSpeed)
                        {
                            componenteAudio.clip = somParado;
                        }
                        else
                        {
                            componenteAudio.clip = somAndando;
                        }
                        if (!componenteAudio.isPlaying) { componenteAudio.Play(); }
                    }
                    catch { }
                }
            }
        }
        else
        {
            try
            {
                objLuzFarol.SetActive(false);
            }
            catch { }
            try
            {
                objLuzFreio.SetActive(false);
            }
            catch { }
            try
            {
                objLuzSetaD.SetActive(false);
            }
            catch { }
            try
            {
                objLuzSetaE.SetActive(false);
            }
            catch { }
            if (CyveviaMobileControls.usarSomCarros && !useNewSoundSystem)
            {
                componenteAudio.Stop();
                componenteAudio.enabled = false;
            }
        }
        try
        {
            // Runs after the speed choice, so its flags take effect next frame; exceptions here do
            // not stop movement.
            RodaFisicaRaycasts();
        }
        catch { }
        MakeMovement();
    }


    /// <summary>
    /// A forceStop waypoint sets mustStop and returns before any ray or light update. A null
    /// waypoint component throws into the catch, which clears mustStop and lets the rays run.
    /// </summary>
    void RodaFisicaRaycasts()
    {
        try
        {
            if (scriptDoWaypoint.forceStop)
            {
                mustStop = true;
                return;
            }
        }
        catch { mustStop = false; }
        RaycastHit hit;

        // The local function writes into hit. Physics.Raycast uses only the direction of
        // forwardRay, so the ray reaches 100 units, while the 30-unit length matters only to the
        // debug line.
        bool EmiteRaio2()
        {
            Debug.DrawRay(thePositionC, forwardRay, Color.red);
            return Physics.Raycast(thePositionC, forwardRay, out hit, 100f);
        }
        hit = new RaycastHit();
        var carroPraFrente = false;
        thePositionC = posicaoDosRaycast.transform.TransformPoint(0, 0, 0);
        if (MEPAI_Traffic_System_Controller.trafegoMaisInteligente)
        {
            thePositionC2 = posicaoDosRaycast.transform.TransformPoint(0, 0, 5f);
        }
        forwardRay = posicaoDosRaycast.transform.TransformDirection(Vector3.forward) * 30f;
        // Both flags start cleared each frame; only the checks below can set them again.
        mustStop = false;
        mustSlowDown = false;


        // The side rays start 1.3 units left and right of the origin. An AI car counts only if it
        // is not within about 60° of straight ahead, where a dot product above 0.5 hands it to the
        // centre ray; the player counts at any angle. A hit under 12 units stops the car and
        // applies one braking step at once.
        if (MEPAI_Traffic_System_Controller.MEPAI_MelhorDetecaoDoPlayer)
        {
            // esquerda
            RaycastHit hitL;
            thePositionL = posicaoDosRaycast.transform.TransformPoint(-1.3f, 0, 0);
            thePositionR = posicaoDosRaycast.transform.TransformPoint(1.3f, 0, 0);
            Debug.DrawRay(thePositionL, forwardRay, Color.green);

            if (Physics.Raycast(thePositionL, forwardRay, out hitL, 100.0f))
            {
                var player = hitL.collider.gameObject.CompareTag("Player") || hitL.collider.gameObject.CompareTag("Player2");
                var tahum = hitL.collider.gameObject.CompareTag("AIBus");
                if (tahum)
                {
                    if (Vector3.Dot(transform.forward, (hitL.transform.position - transform.position).normalized) > 0.5f)
                    {
                        tahum = false;
                    }
                }

                // A later centre-ray hit reassigns mustStop, so a side-ray stop lasts only if the
                // centre ray misses; a side ray that misses keeps its old distance.
                if ((tahum) || (player))
                {
                    this.distanciaDoCarroEsquerda = hitL.distance;
                    if (this.distanciaDoCarroEsquerda < 12f)
                    {
                        mustStop = true;
                        mustSlowDown = false;
                        if (aiUsesPhysics) PHYSensors();
                        else Slow();
                    }
                }
                else
                {
                    this.distanciaDoCarroEsquerda = 100f;
                }
            }
            RaycastHit hitR;
            Debug.DrawRay(thePositionR, forwardRay, Color.green);
            if (Physics.Raycast(thePositionR, forwardRay, out hitR, 100.0f))
            {
                var player = hitR.collider.gameObject.CompareTag("Player") || hitR.collider.gameObject.CompareTag("Player2");
                var tahum = hitR.collider.gameObject.CompareTag("AIBus");
                if (tahum)
                {
                    if (Vector3.Dot(transform.forward, (hitR.transform.position - transform.position).normalized) > 0.5f)
                    {
                        tahum = false;
                    }
                }

                if ((tahum) || (player))
                {
                    this.distanciaDoCarroDireita = hitR.distance;
                    if (this.distanciaDoCarroDireita < 12f)
                    {
                        mustStop = true;
                        mustSlowDown = false;
                        if (aiUsesPhysics) PHYSensors();
                        else Slow();
                    }
                }
                else
                {
                    this.distanciaDoCarroDireita = 100f;
                }
            }
        }
        // The centre ray classifies its hit as a stop marker, an AI car, the player, the player's
        // blinker object or something else. Each case sets the gap and whether to treat it like a
        // traffic light.
        if (EmiteRaio2())
        {
            if (hit.collider.gameObject.CompareTag("CYVEVIAForceAIStop"))
            {
                this.distanciaDoCarroDaFrente = hit.distance;
                hasTrafficLightAhead = true;
            }
            else if (hit.collider.gameObject.CompareTag("AIBus"))
            {
                // An AI car must be in the forward half-space. One behind the origin leaves the
                // gap at its previous value.
                if (Vector3.Dot(transform.forward, (hit.transform.position - transform.position).normalized) > 0)
                {
                    this.distanciaDoCarroDaFrente = hit.distance;
                    hasTrafficLightAhead = false;
                    // While moving above minSpeed, the car copies the speed profile of the car
                    // ahead to match its pace. ResetaSpeed undoes this once the ray hits nothing.
                    if (currentSpeed > this.minSpeed)
                    {
                        try
                        {
                            scriptCarroDaFrente = hit.collider.gameObject.GetComponent<NovoAI_SegueWaypoint>();
                            if (scriptCarroDaFrente != null)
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
            }
            else if (hit.collider.gameObject.CompareTag("Player") || hit.collider.gameObject.CompareTag("Player2"))
            {
                this.distanciaDoCarroDaFrente = hit.distance;
                hasTrafficLightAhead = false;
                carroPraFrente = true;
            }
            else if (hit.collider.gameObject.CompareTag("PlayerBlinkerLights"))
            {
                // Only cars that give way yield to the player's blinker, and only when it is
                // within about 60° of straight ahead; it then counts as a traffic light.
                if (darPreferencia)
                {
                    if (Vector3.Dot(transform.forward, (hit.transform.position - transform.position).normalized) > 0.5f)
                    {
                        this.distanciaDoCarroDaFrente = hit.distance;
                        hasTrafficLightAhead = true;
                    }
                }
            }
            else
            {
                this.distanciaDoCarroDaFrente = 1000f;
                hasTrafficLightAhead = false;
            }
            // With a gap of 6, a hit at 5 stops the car, one at 30 slows it because 30 is under 6
            // × 7 = 42, and one at 50 lets it accelerate.
            if (carroPraFrente)
            {
                mustStop = (this.distanciaDoCarroDaFrente < distanceFromCarAheadPlayer);
            }
            else
            {
                mustStop = (this.distanciaDoCarroDaFrente < distanceFromCarAhead);
            }
            // The brake squeal starts only on the frame the brake light turns on, and only when
            // the cooldown has ended.
            var acabouDeIluminarFreio = ativaLuzFreio;
            ativaLuzFreio = this.distanciaDoCarroDaFrente < 10f;
            if (useNewSoundSystem && ativaLuzFreio && !acabouDeIluminarFreio)
            {
                if (!acabouDeTocarSomFreio)
                {
                    StartCoroutine(TocaSomFreio());
                }
            }
            // A stop marker or a yield always slows the car, and stops it inside the AI gap, even
            // if the player gap was chosen above.
            if (hasTrafficLightAhead)
            {
                mustSlowDown = true;
                mustStop = (this.distanciaDoCarroDaFrente < distanceFromCarAhead);
            }
            else
            {
                mustSlowDown = (this.distanciaDoCarroDaFrente < (distanceFromCarAhead * 7f));
            }
        }
        else
        {
            // Nothing ahead within 100 units: forget the car ahead and restore the car's own speed
            // profile.
            scriptCarroDaFrente = null;
            ResetaSpeed();
        }

        // The frontal collider's immediate-stop flag overrides all ray results.
        if (scriptColisorFrontal.temQuePararImediatamente)
        {
            mustStop = true;
            mustSlowDown = true;
        }
    }

    /// <summary>
    /// Waits a random 0 to 1.5 s, plays a random clip, then keeps the cooldown for 5 to 10 s, so
    /// nearby cars do not squeal in unison or repeat.
    /// </summary>
    IEnumerator TocaSomFreio()
    {
        if (acabouDeTocarSomFreio)
        {
            yield return null;
        }
        acabouDeTocarSomFreio = true;
        yield return new WaitForSeconds(UnityEngine.Random.Range(0f, 1.5f));
        try
        {
            this.ASsomFreioPisada.clip = multiSomFreioPisada[UnityEngine.Random.Range(0, multiSomFreioPisada.Length)];
            TocaSom(ASsomFreioPisada);
        }
        catch { }
        yield return new WaitForSeconds(UnityEngine.Random.Range(5f, 10f));
        acabouDeTocarSomFreio = false;
        yield return null;
    }

    void TocaSom(AudioSource somPraTocar)
    {
        if (!somPraTocar) { return; }
        try
        {
            somPraTocar.PlayOneShot(somPraTocar.clip);
        }
        catch { }
    }

    /// <summary>
    /// Gaps reset to the unrandomised defaults first, so they change even if the waypoint read then
    /// throws. With the multiplier, a default limit of 10 and a multiplier of 0.5 give 5. That
    /// branch leaves inertia as it is.
    /// </summary>
    private void ResetaSpeed()
    {
        try
        {
            distanceFromCarAheadPlayer = this.distanceFromCarAheadPlayerDefault;
            distanceFromCarAhead = this.distanceFromCarAheadDefault;

            if (scriptDoWaypoint.aplicarMultiplicadorVelocidade)
            {
                this.minSpeed = this.minSpeedDefault * scriptDoWaypoint.multiplicadorVelocidade;
                accel = this.accelDefault * scriptDoWaypoint.multiplicadorVelocidade;
                speedLimit = speedLimitDefault * scriptDoWaypoint.multiplicadorVelocidade;
            }
            else
            {
                this.minSpeed = this.minSpeedDefault;
                accel = this.accelDefault;
                inertia = this.inertiaDefault;
                speedLimit = this.speedLimitDefault;
            }
        }
        catch {  /*  nada a fazer  */  }
    }


    /// <summary>
    /// Public flag; when set, the next Update reads the blinker settings from the current target
    /// waypoint.
    /// </summary>
    public bool checaNovosParametrosWaypointAgora = false;
    private float temporizadorSetas = 0f;
    /// <summary>
    /// Crash wheel colliders, shown only while crash physics is configured.
    /// </summary>
    public GameObject wheelCollidersColisao;

    /// <summary>
    /// Within 2 units of the rigidbody's position, the waypoint advances once: the alternative path
    /// is taken when Range(0, 15) exceeds 10, about one chance in three. A waypoint without a next
    /// one removes the car. Farther away, the car turns toward the target using the full 3D
    /// direction, with a slerp factor of deltaTime × 6, about 0.1 per frame at 60 fps.
    /// </summary>
    private void AssumeNovoWaypoint()
    {
        try
        {
            this.distanciaDoWaypointAtual = Vector3.Distance(this.corpoRigido.position, waypoint.position);
            // Quando este carro alcança o waypoint atual:
            if (this.distanciaDoWaypointAtual < 2f)
            {
                if (!jahCalculouNextWaypoint)
                {
                    jahCalculouNextWaypoint = true;
                    // Assume o próximo waypoint apontado por este:
                    scriptDoWaypoint = waypoint.GetComponent<WaiPointCYVEVIA>();
                    if (scriptDoWaypoint.nextWayPoint)
                    {
                        doExtraCheckAtFront = scriptDoWaypoint.doExtraCheckAtFront;
                        aplicaAltPoint = false;
                        if (scriptDoWaypoint.altWayPoint)
                        {
                            aplicaAltPoint = (10f < UnityEngine.Random.Range(0f, 15f));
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
                        this.MataCarroAgora();
                    }
                }
            }
            else
            {
                // Faz a rotação seguindo o alvo (waypoint)
                jahCalculouNextWaypoint = false;
                // Turning stops only when the frontal collider demands an immediate stop and
                // mustStop is also set.
                if ((!scriptColisorFrontal.temQuePararImediatamente) || (!mustStop))
                {
                    rotation = Quaternion.LookRotation(waypoint.position - corpoRigido.position);
                    this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rotation, Time.deltaTime * rotationDamping);
                }
            }
        }
        catch { }
    }

    /// <summary>
    /// x / magnitude is the sine of the flat angle to the waypoint, between −1 and 1, and it is
    /// written directly as the front wheels' steer angle in degrees.
    /// </summary>
    private void PHYGetSteer()
    {
        float newSteer = 0;
        try
        {
            Vector3 relativeVector2 = this.transform.InverseTransformPoint(new Vector3(this.waypoint.position.x, this.transform.position.y, this.waypoint.position.z));
            newSteer = (relativeVector2.x / relativeVector2.magnitude);
        }
        catch { }
        PHYwheelFL.steerAngle = newSteer;
        PHYwheelFR.steerAngle = newSteer;
    }

    /// <summary>
    /// Estimates km/h from the rear-left wheel: 6 × radius × rpm × 60 / 1000, with 6 close to 2π.
    /// For example, radius 0.35 and 500 rpm give 63 km/h, rounded; at or under top speed the car
    /// drives, above it the car brakes.
    /// </summary>
    private void PHYMove()
    {
        try
        {
            PHYcurrentSpeed = 6f * PHYwheelRL.radius * PHYwheelRL.rpm * 60 / 1000;
            PHYcurrentSpeed = Mathf.Round(PHYcurrentSpeed);
            if (PHYcurrentSpeed <= PHYtopSpeed)
            {
                PHYwheelRL.motorTorque = PHYmaxTorque;
                PHYwheelRR.motorTorque = PHYmaxTorque;
                PHYwheelRL.brakeTorque = 0;
                PHYwheelRR.brakeTorque = 0;
            }
            else
            {
                PHYwheelRL.motorTorque = 0;
                PHYwheelRR.motorTorque = 0;
                PHYwheelRL.brakeTorque = PHYdecelerationSpeed;
                PHYwheelRR.brakeTorque = PHYdecelerationSpeed;
            }
        }
        catch { }
    }

    /// <summary>
    /// Called after PHYMove and from the side-ray checks, so a set mustStop replaces any drive
    /// torque with braking.
    /// </summary>
    private void PHYSensors()
    {
        try
        {
            if (mustStop)
            {
                PHYwheelRL.motorTorque = 0;
                PHYwheelRR.motorTorque = 0;
                PHYwheelRL.brakeTorque = PHYdecelerationSpeed;
                PHYwheelRR.brakeTorque = PHYdecelerationSpeed;
            }
        }
        catch { }
    }

    /// <summary>
    /// With accel 0.5, each frame adds 0.25, so from 0 the car reaches a limit of 10 after 40
    /// frames and is then capped.
    /// </summary>
    private void Accell()
    {
        currentSpeed = currentSpeed + (accel * accel);
        if (currentSpeed >= speedLimit)
        {
            currentSpeed = speedLimit;
        }
    }

    /// <summary>
    /// With inertia 0.9, a speed of 10 and minSpeed 1, the values run 9, 8.1 and so on, and the
    /// 22nd frame reaches about 0.98, which snaps to 0; from 0 the speed stays at 0.
    /// </summary>
    private void Slow()
    {
        currentSpeed = currentSpeed *  (inertia );

        if (currentSpeed <= minSpeed)
        {
            currentSpeed = 0;
        }
    }

    /// <summary>
    /// The step adds accel squared and then scales by 0.98, floored at minSpeed. With accel 0.5, a
    /// speed of 5 becomes 5.145, and repeated calls settle where s = 49 × accel², which is 12.25
    /// here.
    /// </summary>
    private void SlowDown()
    {
        currentSpeed = (currentSpeed + (accel * accel)) * 0.98f;
        if (currentSpeed < minSpeed)
        {
           currentSpeed = minSpeed;
        }
    }

    private void MakeRotation()
    {
    }
    /// <summary>
    /// Same choice of next or alternative waypoint as AssumeNovoWaypoint, but with no distance
    /// test. It sets the latch so AssumeNovoWaypoint does not advance a second time.
    /// </summary>
    private void PegaProximoWaypointAgoraPorra()
    {
        try
        {

            jahCalculouNextWaypoint = true;
            // Assume o próximo waypoint apontado por este:
            scriptDoWaypoint = waypoint.GetComponent<WaiPointCYVEVIA>();
            if (scriptDoWaypoint.nextWayPoint)
            {
                doExtraCheckAtFront = scriptDoWaypoint.doExtraCheckAtFront;
                aplicaAltPoint = false;
                if ((scriptDoWaypoint.altWayPoint))
                {
                    aplicaAltPoint = (10f < UnityEngine.Random.Range(0f, 15f));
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
                this.MataCarroAgora();
            }
        }
        catch { }
    }

    /// <summary>
    /// Crashed cars leave motion to the rigidbody. Within 0.1 units the car takes the next
    /// waypoint; otherwise MoveTowards advances deltaTime × currentSpeed without passing the
    /// target, unless the frontal collider zeroes the speed.
    /// </summary>
    private void MakeMovement()
    {
        if (hasCrashed)
        {
            return;
        }
        if (Vector3.Distance(transform.position, waypoint.position) <= 0.1f)
        {
            PegaProximoWaypointAgoraPorra();
        }
        else
        {
            // Faz o movimento em direção ao waypoint
            if (this.scriptColisorFrontal.temQuePararImediatamente)
            {
                currentSpeed = 0;
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, waypoint.position, Time.deltaTime * currentSpeed);
            }
        }
    }
}
