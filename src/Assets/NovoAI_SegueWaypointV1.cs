/*
 * Drives a traffic car along a chain of waypoint transforms. Without the controller's
 * realistic-movement flag it moves its transform toward the current waypoint at a scalar speed;
 * with it, it drives wheel colliders. FixedUpdate casts forward rays and sets mustStop and
 * mustSlowDown, which Update turns into Slow, SlowDown or Accell before MakeMovement moves the
 * car. Awake parks the object, builds a frontal trigger sphere and deactivates it, and OnEnable
 * resets per-spawn state so each activation starts fresh. A crash switches the car from kinematic
 * to physics-driven, and the car asks the traffic controller to remove it when it leaves range,
 * overlaps another car, or runs out of waypoints.
 */
using System.Collections;
using UnityEngine;

public class NovoAI_SegueWaypointV1 : MonoBehaviour
{
	/// <summary>
	/// When true, sound goes through somMngAI and Awake destroys this object's AudioSource; when
	/// false, the AudioSource plays somParado or somAndando.
	/// </summary>
	public bool useNewSoundSystem;

	public CyveviaSomMotorManagerAI somMngAI;

	/// <summary>
	/// Detached in Awake, then activated and deactivated together with this car in OnEnable,
	/// OnDisable and OnDestroy.
	/// </summary>
	public GameObject[] trailers;

	[Header("Sons")]
	public AudioSource ASsomFreioPisada;

	public AudioClip[] multiSomFreioPisada;

	[Header("Generic variables")]
	private bool acabouDeSpawnar;

	public GameObject wheelCollidersColisao;

	/// <summary>
	/// Recomputed every Update. It is true only when the global collision option is on and the
	/// camera is within 100 units, and it gates every collision handler.
	/// </summary>
	private bool aplicarColisao;

	private bool aiUsesPhysics;

	/// <summary>
	/// Stop distance for obstacles other than the player. UpdateDriverBehavior randomizes it and
	/// ResetaSpeed restores the Default value below.
	/// </summary>
	private float distanceFromCarAhead = 3f;

	private float distanceFromCarAheadDefault = 3f;

	/// <summary>
	/// Larger stop distance used when the centre ray hits the player.
	/// </summary>
	private float distanceFromCarAheadPlayer = 7f;

	private float distanceFromCarAheadPlayerDefault = 7f;

	private bool isBreaking;

	/// <summary>
	/// Set when the centre ray hits a stop marker or a yielded-to blinker trigger. While set,
	/// mustSlowDown stays false, so the car only reacts through mustStop.
	/// </summary>
	private bool hasTrafficLightAhead;

	/// <summary>
	/// These Default fields snapshot the randomized driving values; ResetaSpeed restores them after
	/// values were copied from a car ahead.
	/// </summary>
	private float minSpeedDefault;

	private float accelDefault;

	private float inertiaDefault;

	private float speedLimitDefault;

	/// <summary>
	/// Once true, Update skips driving and MakeMovement returns, leaving motion to the rigidbody
	/// until the next OnEnable.
	/// </summary>
	public bool hasCrashed;

	/// <summary>
	/// Set by ColidiuPraValer(true). While set, overlapping another AIBus spreads the crash instead
	/// of removing this car.
	/// </summary>
	public bool crashAlreadyConfigured;

	/// <summary>
	/// Overlap flag and its accumulated seconds; Update removes the car once 30 seconds have
	/// accumulated.
	/// </summary>
	private bool tahColidindoComOutro;

	private float temporizadorColisorSobreposto;

	/// <summary>
	/// Rolled in OnEnable. 70 of the 100 possible integers pass, so about 70% of spawns yield to
	/// PlayerBlinkerLights triggers.
	/// </summary>
	private bool darPreferencia;

	private bool animarLuzesAIs;

	private float distanciaDoPlayer;

	/// <summary>
	/// Parking spot far below the scene, used in Awake and OnDisable.
	/// </summary>
	private Vector3 posInicial = new Vector3(0f, -10000f, 0f);

	private bool ligarPiscaPqBateu;

	/// <summary>
	/// Set whenever a new waypoint is taken; Update then copies that waypoint's blinker flags once
	/// and clears it.
	/// </summary>
	public bool checaNovosParametrosWaypointAgora;

	/// <summary>
	/// Blink phase: lamps are off while the timer is at most 0.5 s and on until it passes 1 s, then
	/// it wraps, giving roughly one blink per second.
	/// </summary>
	private float temporizadorSetas;

	[Header("PHYSICS AI")]
	public Vector3 PHYcenterOfMass;

	public float PHYcurrentSpeed;

	private int PHYflag;

	public WheelCollider PHYwheelFL;

	public WheelCollider PHYwheelFR;

	public WheelCollider PHYwheelRL;

	public WheelCollider PHYwheelRR;

	public float PHYmaxSteer = 50f;

	public float PHYmaxTorque = 100f;

	public float PHYtopSpeed = 150f;

	public float PHYdecelerationSpeed = 10f;

	private float distanciaAnterior;

	private float distanciaNova;

	/// <summary>
	/// Units per second fed to MoveTowards in non-physics mode; it also spins the wheels and drives
	/// the engine sound.
	/// </summary>
	public float currentSpeed;

	[Header("NON-PHYSICS AI")]
	public float accel = 0.5f;

	/// <summary>
	/// Per-frame multiplier in Slow. At 0.9, each frame removes 10% of the speed until it falls to
	/// minSpeed and snaps to zero.
	/// </summary>
	public float inertia = 0.9f;

	public float rotationDamping = 6f;

	public float speedLimit = 10f;

	public float minSpeed = 1f;

	private float stopTime = 1f;

	private float topSpeed = 120f;

	/// <summary>
	/// Current target. Update removes the car when this is null.
	/// </summary>
	public Transform waypoint;

	/// <summary>
	/// Component of the last waypoint reached, cleared in OnEnable. Until a waypoint is reached,
	/// ResetaSpeed restores the two distances and then throws into its catch at the first access.
	/// </summary>
	private WaiPointCYVEVIA scriptDoWaypoint;

	private bool aplicaAltPoint;

	private float distanciaDoWaypointAtual;

	/// <summary>
	/// Latch so the next waypoint is chosen only once inside the 2-unit arrival radius; cleared
	/// once the car is farther away.
	/// </summary>
	private bool jahCalculouNextWaypoint;

	private bool temAlguemNaFrente;

	public Transform[] Wheels;

	private float pitch;

	/// <summary>
	/// Origin and facing of all forward rays; also handed to the frontal sphere's script.
	/// </summary>
	public Transform posicaoDosRaycast;

	private AudioSource componenteAudio;

	public AudioClip somParado;

	public AudioClip somAndando;

	private Rigidbody corpoRigido;

	private RaycastHit hit;

	private RaycastHit hitL;

	private RaycastHit hitR;

	private float distanciaDoCarroDaFrente;

	private float distanciaDoCarroEsquerda;

	private float distanciaDoCarroDireita;

	private Vector3 thePositionC;

	private Vector3 thePositionL;

	private Vector3 thePositionR;

	private Vector3 forwardRay;

	/// <summary>
	/// Both flags are rebuilt every FixedUpdate and read by Update.
	/// </summary>
	public bool mustStop;

	public bool mustSlowDown;

	/// <summary>
	/// Keeps RemoveCar to a single call per activation.
	/// </summary>
	private bool jaPediuPraMatar;

	private bool killedBecauseItWasOverlapping;

	private Quaternion rotation;

	private NovoAI_SegueWaypoint scriptCarroDaFrente;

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
	/// Its temQuePararImediatamente flag forces a stop in FixedUpdate and freezes MakeMovement.
	/// </summary>
	private MEPAI_CarFrontalCollider scriptColisorFrontal;

	private GameObject objColisorFrontal;

	/// <summary>
	/// Copied from each reached waypoint; Update keeps the frontal sphere active only while it is
	/// true.
	/// </summary>
	private bool doExtraCheckAtFront;

	/// <summary>
	/// Cooldown flag for the brake sound, held for 5 to 10 seconds by TocaSomFreio.
	/// </summary>
	private bool acabouDeTocarSomFreio;

	/// <summary>
	/// Marks the other car crashed and switches it to physics. If the other object lacks the
	/// component, nothing happens.
	/// </summary>
	private void HandleAICarCollision(Collider other)
	{
		if (!aplicarColisao)
		{
			return;
		}
		try
		{
			NovoAI_SegueWaypoint component = other.GetComponent<NovoAI_SegueWaypoint>();
			if ((bool)component)
			{
				component.hasCrashed = true;
				component.MakeTheCollision();
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Only a car that has already crashed spreads the crash to AIBus objects it touches, and not
	/// during the spawn grace period.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		if (!aplicarColisao)
		{
			return;
		}
		if (acabouDeSpawnar)
		{
			return;
		}
		if (hasCrashed && other.CompareTag("AIBus"))
		{
			HandleAICarCollision(other);
		}
	}

	/// <summary>
	/// Contact with the player crashes this car and pushes the player's body; contact with an AIBus
	/// matters only if this car has already crashed.
	/// </summary>
	private void OnCollisionEnter(Collision other)
	{
		if (!aplicarColisao)
		{
			return;
		}
		if (acabouDeSpawnar)
		{
			return;
		}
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
			// The push runs as a coroutine so that it is applied after the next physics step.
			StartCoroutine(AplicaForcaColisao(other));
		}
	}

	/// <summary>
	/// After one FixedUpdate, pushes the other body at each contact point along the contact normal,
	/// scaled by impact speed times 100. A relative speed of 5 gives 500 per contact. A missing
	/// Rigidbody throws per contact and is swallowed.
	/// </summary>
	private IEnumerator AplicaForcaColisao(Collision c)
	{
		yield return new WaitForFixedUpdate();
		foreach (ContactPoint item in c.contacts)
		{
			try
			{
				Debug.DrawRay(item.point, item.normal, Color.white);
				c.collider.gameObject.GetComponent<Rigidbody>().AddForceAtPosition(item.normal * c.relativeVelocity.magnitude * 100f, item.point);
			}
			catch
			{
			}
		}
		yield return null;
	}

	/// <summary>
	/// Each callback cancels the pending 3-second reset that Update keeps scheduling, so the
	/// overlap flag clears about 3 seconds after the last contact. With collisions inactive, any
	/// AIBus overlap removes this car at once.
	/// </summary>
	private void OnTriggerStay(Collider other)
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
				else if (acabouDeSpawnar)
				{
					killedBecauseItWasOverlapping = true;
					MataCarroAgora();
				}
			}
		}
		else if (other.CompareTag("AIBus"))
		{
			killedBecauseItWasOverlapping = true;
			MataCarroAgora();
		}
	}

	/// <summary>
	/// Same overlap bookkeeping as OnTriggerStay for solid colliders, but it does nothing while
	/// collisions are inactive.
	/// </summary>
	private void OnCollisionStay(Collision other)
	{
		if (!aplicarColisao)
		{
			return;
		}
		if (other.collider.CompareTag("AIBus"))
		{
			tahColidindoComOutro = true;
			CancelInvoke("ResetaContadorColisorSobreposto");
			if (crashAlreadyConfigured)
			{
				HandleAICarCollision(other.collider);
			}
			else if (acabouDeSpawnar)
			{
				killedBecauseItWasOverlapping = true;
				MataCarroAgora();
			}
		}
	}

	/// <summary>
	/// Turns this car into a physics body with its crash wheel colliders.
	/// </summary>
	public void MakeTheCollision()
	{
		ColidiuPraValer(colidiu: true);
		UpdateCollidersAndWheelColliders(willUsePhysics: true);
	}

	public void MataCarroAgora()
	{
		if (jaPediuPraMatar) return;
		jaPediuPraMatar = true;
		MEPAI_Traffic_System_Controller.RemoveCar(base.gameObject);
	}

	/// <summary>
	/// Runs once per object. It parks the car, randomizes the driver once, sets up audio, rigidbody
	/// and the frontal sphere, detaches the trailers, and then deactivates the object.
	/// </summary>
	private void Awake()
	{
		base.transform.position = posInicial;
		UpdateDriverBehavior();
		try
		{
			componenteAudio = GetComponent<AudioSource>();
			// The legacy AudioSource is removed when the new sound system is used or car sounds
			// are globally off.
			if (useNewSoundSystem || !CyveviaMobileControls.usarSomCarros)
			{
				Object.Destroy(componenteAudio);
			}
		}
		catch
		{
		}
		try
		{
			corpoRigido = GetComponent<Rigidbody>();
			// Lowers the centre of mass by one unit and uses continuous collision detection for
			// fast contacts.
			corpoRigido.centerOfMass = new Vector3(0f, -1f, 0f);
			corpoRigido.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
		}
		catch
		{
		}
		try
		{
			// Frontal trigger sphere of radius 2, created as its own object and linked back to
			// this car through its script.
			objColisorFrontal = new GameObject();
			objColisorFrontal.tag = "AIColFront";
			SphereCollider sphereCollider = objColisorFrontal.AddComponent<SphereCollider>();
			sphereCollider.radius = 2f;
			sphereCollider.isTrigger = true;
			scriptColisorFrontal = objColisorFrontal.AddComponent<MEPAI_CarFrontalCollider>();
			scriptColisorFrontal.meuAI = base.transform;
			scriptColisorFrontal.minhaPosicao = posicaoDosRaycast;
		}
		catch
		{
		}
		GameObject[] array = trailers;
		foreach (GameObject gameObject in array)
		{
			try
			{
				gameObject.transform.parent = null;
			}
			catch
			{
			}
		}
		// Deactivating runs OnDisable, so the car waits parked and silent until it is enabled.
		base.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// Clears all crash, overlap, stop and waypoint state left from a previous activation, makes
	/// the body kinematic, and applies the global collision option.
	/// </summary>
	private void OnEnable()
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
		darPreferencia = Random.Range(0, 100) >= 30;
		aiUsesPhysics = MEPAI_Traffic_System_Controller.useRealisticMovement;
		UpdateCollidersAndWheelColliders(aiUsesPhysics);
		ColidiuPraValer(colidiu: false);
		ConfiguraColisaoNoStart(CyveviaMobileControls.temColisao);
		acabouDeSpawnar = true;
		// Ends the spawn grace period after 5 seconds.
		Invoke("CancelaAcabouDeSpawnar", 5f);
		GameObject[] array = trailers;
		foreach (GameObject gameObject in array)
		{
			try
			{
				gameObject.SetActive(value: true);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// With collisions enabled, all child box and mesh colliders, including inactive ones, become
	/// solid; otherwise they become triggers, so cars pass through each other but still get trigger
	/// callbacks.
	/// </summary>
	private void ConfiguraColisaoNoStart(bool ehPraAtivar)
	{
		try
		{
			BoxCollider[] componentsInChildren = base.transform.GetComponentsInChildren<BoxCollider>(includeInactive: true);
			foreach (BoxCollider boxCollider in componentsInChildren)
			{
				boxCollider.isTrigger = !ehPraAtivar;
			}
		}
		catch
		{
		}
		try
		{
			MeshCollider[] componentsInChildren2 = base.transform.GetComponentsInChildren<MeshCollider>(includeInactive: true);
			foreach (MeshCollider meshCollider in componentsInChildren2)
			{
				meshCollider.isTrigger = !ehPraAtivar;
			}
		}
		catch
		{
		}
	}

	private void CancelaAcabouDeSpawnar()
	{
		acabouDeSpawnar = false;
	}

	private void OnDestroy()
	{
		GameObject[] array = trailers;
		foreach (GameObject gameObject in array)
		{
			try
			{
				gameObject.SetActive(value: false);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Parks the car, resets its rotation, silences the legacy audio and hides the trailers.
	/// </summary>
	private void OnDisable()
	{
		base.transform.position = posInicial;
		UpdateCollidersAndWheelColliders(willUsePhysics: false);
		base.transform.rotation = Quaternion.identity;
		base.transform.position = Vector3.zero;
		base.transform.localPosition = Vector3.zero;
		if (CyveviaMobileControls.usarSomCarros && !useNewSoundSystem)
		{
			componenteAudio.Stop();
			componenteAudio.enabled = false;
		}
		GameObject[] array = trailers;
		foreach (GameObject gameObject in array)
		{
			try
			{
				gameObject.SetActive(value: false);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// true makes the body dynamic, enables the crash wheel colliders and schedules hazard lights 1
	/// to 10 seconds later; false restores kinematic driving.
	/// </summary>
	private void ColidiuPraValer(bool colidiu)
	{
		try
		{
			if (colidiu)
			{
				crashAlreadyConfigured = true;
				corpoRigido.isKinematic = false;
				wheelCollidersColisao.SetActive(value: true);
				if (!ligarPiscaPqBateu)
				{
					Invoke("LigaPiscaAgora", Random.Range(1f, 10f));
				}
			}
			else
			{
				crashAlreadyConfigured = false;
				corpoRigido.isKinematic = true;
				wheelCollidersColisao.SetActive(value: false);
			}
		}
		catch
		{
		}
	}

	private void LigaPiscaAgora()
	{
		ligarPiscaPqBateu = true;
	}

	private void UpdateCollidersAndWheelColliders(bool willUsePhysics)
	{
	}

	/// <summary>
	/// Called only from Awake, so each object rolls its driver once. If accel rolls above its
	/// inspector value, a wider spread is used for the speed limit and gaps and a stronger braking
	/// inertia is used. The Default snapshot is taken afterwards.
	/// </summary>
	private void UpdateDriverBehavior()
	{
		try
		{
			float num = accel;
			accel = Random.Range(accel * 0.9f, accel * 1.05f);
			if (accel > num)
			{
				// Dividing by speedBoost lowers inertia, so Slow brakes harder per frame;
				// speedLimit is multiplied by it instead. With accel 0.5 rolled to 0.51 and
				// speedLimit 10, the limit lands between 10 and 13, times speedBoost.
				inertia = Random.Range(inertia * 0.85f, inertia * 0.95f) * (1f / MEPAI_Traffic_System_Controller.speedBoost);
				speedLimit = Random.Range(speedLimit * 1f, speedLimit * 1.3f) * MEPAI_Traffic_System_Controller.speedBoost;
				distanceFromCarAhead = Random.Range(distanceFromCarAhead * 0.9f, distanceFromCarAhead * 1.3f);
				distanceFromCarAheadPlayer = Random.Range(distanceFromCarAheadPlayer * 0.9f, distanceFromCarAheadPlayer * 1.3f);
			}
			else
			{
				inertia = Random.Range(inertia * 0.9f, inertia * 1f) * (1f / MEPAI_Traffic_System_Controller.speedBoost);
				speedLimit = Random.Range(speedLimit * 0.9f, speedLimit * 1.05f) * MEPAI_Traffic_System_Controller.speedBoost;
				distanceFromCarAhead = Random.Range(distanceFromCarAhead * 0.9f, distanceFromCarAhead * 1.1f);
				distanceFromCarAheadPlayer = Random.Range(distanceFromCarAheadPlayer * 0.9f, distanceFromCarAheadPlayer * 1.1f);
			}
		}
		catch
		{
		}
		minSpeedDefault = minSpeed;
		accelDefault = accel;
		inertiaDefault = inertia;
		speedLimitDefault = speedLimit;
		try
		{
			if (useNewSoundSystem)
			{
				somMngAI.maxRPMLimit = speedLimit;
				somMngAI.maxSpeed = speedLimit;
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Invoked 3 seconds after Update reports an overlap, unless a Stay callback cancels it first.
	/// </summary>
	private void ResetaContadorColisorSobreposto()
	{
		tahColidindoComOutro = false;
		temporizadorColisorSobreposto = 0f;
	}

	/// <summary>
	/// Each frame Update tracks overlap time, follows waypoints, applies range checks, drives the
	/// car, animates lights and sound, and finally calls MakeMovement.
	/// </summary>
	private void Update()
	{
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
		if ((bool)waypoint)
		{
			AssumeNovoWaypoint();
			if (checaNovosParametrosWaypointAgora)
			{
				WaiPointCYVEVIA component = waypoint.GetComponent<WaiPointCYVEVIA>();
				ativaLuzSetaD = component.rightBlinker;
				ativaLuzSetaE = component.leftBlinker;
				checaNovosParametrosWaypointAgora = false;
			}
			if (hasCrashed && ligarPiscaPqBateu)
			{
				ativaLuzSetaD = true;
				ativaLuzSetaE = true;
			}
			// Distance to the camera sets the 100-unit range for lights, sound and collisions.
			distanciaDoPlayer = Vector3.Distance(base.transform.position, CyveviaMobileControls.transformCamera.position);
			animarLuzesAIs = distanciaDoPlayer <= 100f;
			aplicarColisao = CyveviaMobileControls.temColisao && animarLuzesAIs;
			// Wheels animate only within the controller's animation distance. Removal for distance
			// is checked only beyond that, against the spawn distance.
			if (distanciaDoPlayer <= MEPAI_Traffic_System_Controller.distanciaMaximaPraAnimarAI)
			{
				try
				{
					if (aiUsesPhysics)
					{
						// rpm / 60 × 360 × deltaTime gives degrees for this frame; 60 rpm at 0.02
						// s gives 7.2 degrees.
						Wheels[0].Rotate(PHYwheelFL.rpm / 60f * 360f * Time.deltaTime, 0f, 0f);
						Wheels[1].Rotate(PHYwheelFR.rpm / 60f * 360f * Time.deltaTime, 0f, 0f);
						Wheels[2].Rotate(PHYwheelRL.rpm / 60f * 360f * Time.deltaTime, 0f, 0f);
						Wheels[3].Rotate(PHYwheelRR.rpm / 60f * 360f * Time.deltaTime, 0f, 0f);
						// Visual wheels follow the wheel colliders' height for suspension travel.
						Wheels[0].position = new Vector3(Wheels[0].position.x, PHYwheelFL.transform.position.y, Wheels[0].position.z);
						Wheels[1].position = new Vector3(Wheels[1].position.x, PHYwheelFR.transform.position.y, Wheels[1].position.z);
						Wheels[2].position = new Vector3(Wheels[2].position.x, PHYwheelRL.transform.position.y, Wheels[2].position.z);
						Wheels[3].position = new Vector3(Wheels[3].position.x, PHYwheelRR.transform.position.y, Wheels[3].position.z);
					}
					else if (!hasCrashed && Wheels.Length != 0)
					{
						Transform[] wheels = Wheels;
						foreach (Transform transform in wheels)
						{
							transform.Rotate(currentSpeed * 100f * Time.deltaTime, 0f, 0f);
						}
					}
				}
				catch
				{
				}
			}
			else if (distanciaDoPlayer > MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn)
			{
				MataCarroAgora();
			}
			// Priority: mustStop brakes, then mustSlowDown eases off, and otherwise the car
			// accelerates.
			if (!hasCrashed)
			{
				if (aiUsesPhysics)
				{
					PHYGetSteer();
					PHYMove();
					PHYSensors();
				}
				else if (mustStop)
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
			MataCarroAgora();
		}
		try
		{
			// Keeps the frontal sphere active only while the current waypoint asks for the extra
			// check.
			if (objColisorFrontal.activeInHierarchy && !doExtraCheckAtFront)
			{
				objColisorFrontal.SetActive(value: false);
			}
			else if (!objColisorFrontal.activeInHierarchy && doExtraCheckAtFront)
			{
				objColisorFrontal.SetActive(value: true);
			}
		}
		catch
		{
		}
		if (animarLuzesAIs)
		{
			try
			{
				objLuzFarol.SetActive(CyveviaMobileControls.EhNoite || CyveviaMobileControls.TahChovendo);
			}
			catch
			{
			}
			try
			{
				objLuzFreio.SetActive(ativaLuzFreio);
			}
			catch
			{
			}
			temporizadorSetas += Time.deltaTime;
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
			if (CyveviaMobileControls.usarSomCarros)
			{
				if (useNewSoundSystem)
				{
					try
					{
						somMngAI.isEngineOn = true;
						if (!somMngAI.gameObject.activeInHierarchy)
						{
							somMngAI.gameObject.SetActive(value: true);
						}
					}
					catch
					{
					}
					somMngAI.currentSpeed = currentSpeed;
					// The engine RPM value is clamped between 2 and the speed limit.
					somMngAI.engineCurrentRPM = Mathf.Clamp(currentSpeed, 2f, speedLimit);
				}
				else
				{
					try
					{
						componenteAudio.enabled = true;
						if (CyveviaMobileControls.audioTrafegoAlto)
						{
							componenteAudio.volume = 0.8f;
						}
						else
						{
							componenteAudio.volume = 0.5f;
						}
						// Below minSpeed the idle clip is chosen, otherwise the moving clip.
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
		}
		else
		{
			try
			{
				objLuzFarol.SetActive(value: false);
			}
			catch
			{
			}
			try
			{
				objLuzFreio.SetActive(value: false);
			}
			catch
			{
			}
			try
			{
				objLuzSetaD.SetActive(value: false);
			}
			catch
			{
			}
			try
			{
				objLuzSetaE.SetActive(value: false);
			}
			catch
			{
			}
			if (CyveviaMobileControls.usarSomCarros && !useNewSoundSystem)
			{
				componenteAudio.Stop();
				componenteAudio.enabled = false;
			}
		}
		// Runs every frame regardless of distance from the camera.
		MakeMovement();
	}

	/// <summary>
	/// Rebuilds mustStop and mustSlowDown each physics step. forwardRay only gives the direction,
	/// so hits count up to the 100-unit maximum distance.
	/// </summary>
	private void FixedUpdate()
	{
		bool flag = false;
		thePositionC = posicaoDosRaycast.transform.TransformPoint(0f, 0f, 0f);
		forwardRay = posicaoDosRaycast.transform.TransformDirection(Vector3.forward) * 30f;
		mustStop = false;
		mustSlowDown = false;
		// Side rays 1.3 units left and right. An AIBus hit is ignored when its centre lies within
		// 60 degrees of straight ahead (dot above 0.5), so these rays catch only the player or
		// cars off to the side. Within 12 units they brake immediately.
		if (MEPAI_Traffic_System_Controller.MEPAI_MelhorDetecaoDoPlayer)
		{
			thePositionL = posicaoDosRaycast.transform.TransformPoint(-1.3f, 0f, 0f);
			thePositionR = posicaoDosRaycast.transform.TransformPoint(1.3f, 0f, 0f);
			if (Physics.Raycast(thePositionL, forwardRay, out hitL, 100f))
			{
				bool flag2 = hitL.collider.gameObject.CompareTag("Player") || hitL.collider.gameObject.CompareTag("Player2");
				bool flag3 = hitL.collider.gameObject.CompareTag("AIBus");
				if (flag3 && Vector3.Dot(base.transform.forward, (hitL.transform.position - base.transform.position).normalized) > 0.5f)
				{
					flag3 = false;
				}
				if (flag2 | flag3)
				{
					distanciaDoCarroEsquerda = hitL.distance;
					if (distanciaDoCarroEsquerda < 12f)
					{
						mustStop = true;
						mustSlowDown = false;
						if (aiUsesPhysics)
						{
							PHYSensors();
						}
						else
						{
							Slow();
						}
					}
				}
				else
				{
					distanciaDoCarroEsquerda = 100f;
				}
			}
			if (Physics.Raycast(thePositionR, forwardRay, out hitR, 100f))
			{
				bool flag4 = hitR.collider.gameObject.CompareTag("Player") || hitR.collider.gameObject.CompareTag("Player2");
				bool flag5 = hitR.collider.gameObject.CompareTag("AIBus");
				if (flag5 && Vector3.Dot(base.transform.forward, (hitR.transform.position - base.transform.position).normalized) > 0.5f)
				{
					flag5 = false;
				}
				if (flag4 | flag5)
				{
					distanciaDoCarroDireita = hitR.distance;
					if (distanciaDoCarroDireita < 12f)
					{
						mustStop = true;
						mustSlowDown = false;
						if (aiUsesPhysics)
						{
							PHYSensors();
						}
						else
						{
							Slow();
						}
					}
				}
				else
				{
					distanciaDoCarroDireita = 100f;
				}
			}
		}
		// The centre ray reassigns mustStop whenever it hits anything, overriding the side-ray
		// result. When an AIBus behind or an unyielded blinker is hit, the previous distance is
		// kept.
		if (Physics.Raycast(thePositionC, forwardRay, out hit, 100f))
		{
			if (hit.collider.gameObject.CompareTag("CYVEVIAForceAIStop"))
			{
				distanciaDoCarroDaFrente = hit.distance;
				hasTrafficLightAhead = true;
			}
			else if (hit.collider.gameObject.CompareTag("AIBus"))
			{
				// The car adopts the leader's driving values while it is faster than minSpeed, so
				// it settles to the leader's pace.
				if (Vector3.Dot(base.transform.forward, (hit.transform.position - base.transform.position).normalized) > 0f)
				{
					distanciaDoCarroDaFrente = hit.distance;
					hasTrafficLightAhead = false;
					if (currentSpeed > minSpeed)
					{
						try
						{
							scriptCarroDaFrente = hit.collider.gameObject.GetComponent<NovoAI_SegueWaypoint>();
							if ((bool)scriptCarroDaFrente)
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
				distanciaDoCarroDaFrente = hit.distance;
				hasTrafficLightAhead = false;
				flag = true;
			}
			else if (hit.collider.gameObject.CompareTag("PlayerBlinkerLights"))
			{
				// Yields to the player's blinker only on a favourable roll and when the trigger
				// lies within 60 degrees ahead.
				if (darPreferencia && Vector3.Dot(base.transform.forward, (hit.transform.position - base.transform.position).normalized) > 0.5f)
				{
					distanciaDoCarroDaFrente = hit.distance;
					hasTrafficLightAhead = true;
				}
			}
			else
			{
				distanciaDoCarroDaFrente = 1000f;
				hasTrafficLightAhead = false;
			}
			// With a gap of 3, the car stops under 3 units and slows under 21 units, unless it is
			// stopping for a marker.
			if (flag)
			{
				mustStop = distanciaDoCarroDaFrente < distanceFromCarAheadPlayer;
			}
			else
			{
				mustStop = distanciaDoCarroDaFrente < distanceFromCarAhead;
			}
			bool flag6 = ativaLuzFreio;
			// The brake light turns on under 10 units. The sound plays only on the frame the light
			// turns on and outside its cooldown.
			ativaLuzFreio = distanciaDoCarroDaFrente < 10f;
			if (useNewSoundSystem && ativaLuzFreio && !flag6 && !acabouDeTocarSomFreio)
			{
				StartCoroutine(TocaSomFreio());
			}
			if (hasTrafficLightAhead)
			{
				mustSlowDown = false;
			}
			else
			{
				mustSlowDown = distanciaDoCarroDaFrente < distanceFromCarAhead * 7f;
			}
		}
		else
		{
			// A clear road restores the car's own driving values.
			scriptCarroDaFrente = null;
			ResetaSpeed();
		}
		// The frontal sphere overrides everything else and forces both flags.
		if (scriptColisorFrontal.temQuePararImediatamente)
		{
			mustStop = true;
			mustSlowDown = true;
		}
	}

	/// <summary>
	/// Plays a random brake clip after a 0 to 1.5 second delay, then holds the cooldown flag for 5
	/// to 10 seconds.
	/// </summary>
	private IEnumerator TocaSomFreio()
	{
		if (acabouDeTocarSomFreio)
		{
			yield return null;
		}
		acabouDeTocarSomFreio = true;
		yield return new WaitForSeconds(Random.Range(0f, 1.5f));
		try
		{
			ASsomFreioPisada.clip = multiSomFreioPisada[Random.Range(0, multiSomFreioPisada.Length)];
			TocaSom(ASsomFreioPisada);
		}
		catch
		{
		}
		yield return new WaitForSeconds(Random.Range(5f, 10f));
		acabouDeTocarSomFreio = false;
		yield return null;
	}

	private void TocaSom(AudioSource somPraTocar)
	{
		if (!somPraTocar)
		{
			return;
		}
		try
		{
			somPraTocar.PlayOneShot(somPraTocar.clip);
		}
		catch
		{
		}
	}

	/// <summary>
	/// Restores the gaps. It applies the last reached waypoint's speed multiplier when that
	/// waypoint asks for it; for example, a multiplier of 0.5 halves the speed limit, acceleration
	/// and minimum speed.
	/// </summary>
	private void ResetaSpeed()
	{
		try
		{
			distanceFromCarAheadPlayer = distanceFromCarAheadPlayerDefault;
			distanceFromCarAhead = distanceFromCarAheadDefault;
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
	/// Within 2 units, the car faces the waypoint and picks the next one. The alternate is taken
	/// when a roll over 0 to 15 exceeds 10, about one time in three. With no next waypoint, the car
	/// is removed. Otherwise it turns smoothly unless both the frontal stop and mustStop hold.
	/// </summary>
	private void AssumeNovoWaypoint()
	{
		try
		{
			distanciaDoWaypointAtual = Vector3.Distance(base.transform.position, waypoint.position);
			if (distanciaDoWaypointAtual < 2f)
			{
				base.transform.LookAt(waypoint.position);
				if (!jahCalculouNextWaypoint)
				{
					jahCalculouNextWaypoint = true;
					scriptDoWaypoint = waypoint.GetComponent<WaiPointCYVEVIA>();
					if ((bool)scriptDoWaypoint.nextWayPoint)
					{
						doExtraCheckAtFront = scriptDoWaypoint.doExtraCheckAtFront;
						aplicaAltPoint = false;
						if ((bool)scriptDoWaypoint.altWayPoint)
						{
							aplicaAltPoint = 10f < Random.Range(0f, 15f);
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
						MataCarroAgora();
					}
				}
			}
			else
			{
				jahCalculouNextWaypoint = false;
				if (!scriptColisorFrontal.temQuePararImediatamente || !mustStop)
				{
					rotation = Quaternion.LookRotation(waypoint.position - base.transform.position);
					base.transform.rotation = Quaternion.Slerp(base.transform.rotation, rotation, Time.deltaTime * rotationDamping);
				}
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// The waypoint is flattened to the car's height and put into local space. x / magnitude is the
	/// sine of its bearing, in the range -1 to 1, and it is written to the front wheels as the
	/// steer angle.
	/// </summary>
	private void PHYGetSteer()
	{
		float steerAngle = 0f;
		try
		{
			Vector3 position = new Vector3(waypoint.position.x, base.transform.position.y, waypoint.position.z);
			Vector3 vector = base.transform.InverseTransformPoint(position);
			steerAngle = vector.x / vector.magnitude;
		}
		catch
		{
		}
		PHYwheelFL.steerAngle = steerAngle;
		PHYwheelFR.steerAngle = steerAngle;
	}

	/// <summary>
	/// Estimates speed as 6 × radius × rpm × 60 / 1000, rounded; a radius of 0.4 at 500 rpm gives
	/// 72. Torque is applied up to PHYtopSpeed, and above it the car brakes.
	/// </summary>
	private void PHYMove()
	{
		try
		{
			PHYcurrentSpeed = 6f * PHYwheelRL.radius * PHYwheelRL.rpm * 60f / 1000f;
			PHYcurrentSpeed = Mathf.Round(PHYcurrentSpeed);
			if (PHYcurrentSpeed <= PHYtopSpeed)
			{
				PHYwheelRL.motorTorque = PHYmaxTorque;
				PHYwheelRR.motorTorque = PHYmaxTorque;
				PHYwheelRL.brakeTorque = 0f;
				PHYwheelRR.brakeTorque = 0f;
			}
			else
			{
				PHYwheelRL.motorTorque = 0f;
				PHYwheelRR.motorTorque = 0f;
				PHYwheelRL.brakeTorque = PHYdecelerationSpeed;
				PHYwheelRR.brakeTorque = PHYdecelerationSpeed;
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Update calls this after PHYMove, so a stop replaces that frame's motor torque with braking.
	/// </summary>
	private void PHYSensors()
	{
		try
		{
			if (mustStop)
			{
				PHYwheelRL.motorTorque = 0f;
				PHYwheelRR.motorTorque = 0f;
				PHYwheelRL.brakeTorque = PHYdecelerationSpeed;
				PHYwheelRR.brakeTorque = PHYdecelerationSpeed;
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Per-frame and tied to frame rate. With accel 0.5 and a limit of 10, the limit is reached
	/// after 40 frames.
	/// </summary>
	private void Accell()
	{
		currentSpeed += accel * accel;
		if (currentSpeed >= speedLimit)
		{
			currentSpeed = speedLimit;
		}
	}

	/// <summary>
	/// From 10 with inertia 0.9 and minSpeed 1, the speed drops to zero after 22 frames.
	/// </summary>
	private void Slow()
	{
		currentSpeed *= inertia;
		if (currentSpeed <= minSpeed)
		{
			currentSpeed = 0f;
		}
	}

	/// <summary>
	/// Each frame adds accel squared and keeps 98%, so speed tends toward 49 × accel squared and
	/// never goes below minSpeed. From 20 with accel 0.5, the next speed is 19.845.
	/// </summary>
	private void SlowDown()
	{
		currentSpeed = (currentSpeed + accel * accel) * 0.98f;
		if (currentSpeed < minSpeed)
		{
			currentSpeed = minSpeed;
		}
	}

	private void MakeRotation()
	{
	}

	/// <summary>
	/// Same choice as in AssumeNovoWaypoint, but with no latch check. It also turns the car to face
	/// the new target at once; MakeMovement uses it when the car lands within 0.05 units.
	/// </summary>
	private void PegaProximoWaypointAgoraPorra()
	{
		try
		{
			jahCalculouNextWaypoint = true;
			scriptDoWaypoint = waypoint.GetComponent<WaiPointCYVEVIA>();
			if ((bool)scriptDoWaypoint.nextWayPoint)
			{
				doExtraCheckAtFront = scriptDoWaypoint.doExtraCheckAtFront;
				aplicaAltPoint = false;
				if ((bool)scriptDoWaypoint.altWayPoint)
				{
					aplicaAltPoint = 10f < Random.Range(0f, 15f);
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
				base.transform.LookAt(waypoint.position);
			}
			else
			{
				MataCarroAgora();
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// MoveTowards never overshoots, so a car that is not stopped reaches each waypoint exactly and
	/// then takes the next one.
	/// </summary>
	private void MakeMovement()
	{
		if (hasCrashed)
		{
			return;
		}
		if (Vector3.Distance(base.transform.position, waypoint.position) <= 0.05f)
		{
			PegaProximoWaypointAgoraPorra();
		}
		else if (scriptColisorFrontal.temQuePararImediatamente)
		{
			currentSpeed = 0f;
		}
		else
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, waypoint.position, Time.deltaTime * currentSpeed);
		}
	}
}
