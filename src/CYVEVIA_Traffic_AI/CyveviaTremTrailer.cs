/*
 * Moves a train wagon behind the wagon ahead of it: each frame it faces the front wagon and moves
 * toward it at the front script's currentSpeed until it is within the stop distance. By camera
 * distance it also spins the wheels, switches the light objects, plays an idle or moving sound
 * clip, and deactivates itself beyond the maximum spawn distance. OnEnable detaches the wagon from
 * its parent three seconds later, so from then on it moves on its own in world space. Sound is
 * turned on by a saved preference, and when that is off the AudioSource is destroyed in Awake.
 */
using UnityEngine;


public class CyveviaTremTrailer : MonoBehaviour
{
    /// <summary>
    /// Gap in world units kept behind the front wagon; with 10, the wagon stops closing in once it
    /// is within 10 units.
    /// </summary>
    public float distanciaPraPararDoWaypoint = 10;
    public Transform vagaoDaFrente;
    public NovoAI_SegueWaypoint scriptDoVagaoDaFrente;
    bool animarLuzesAIs = false; 
    public Transform[] Wheels;
    
    float topSpeed = 120f;

    float pitch = 0f;

    bool usarSom = true;
    AudioSource componenteAudio;
    public AudioClip somParado, somAndando;






    Rigidbody corpoRigido;

    public bool mustStop = false, mustSlowDown = false;
    bool jaPediuPraMatar;


    bool killedBecauseItWasOverlapping;
    Quaternion rotation;
    float minSpeedDefault, accelDefault, inertiaDefault, speedLimitDefault;

    #region LUZES DO CARRO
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
    #endregion

    /// <summary>
    /// Setting the parent to null keeps the world position, but parent motion no longer carries the
    /// wagon.
    /// </summary>
    void SeparaPartes()
    {
        transform.parent = null;
    }
    private void OnEnable()
    {
         Invoke(nameof(SeparaPartes), 3);
    }
    void Awake()
    {
        // Missing references only produce a log, and only when Zebug logging is on.
        if(vagaoDaFrente == null || scriptDoVagaoDaFrente == null)
        {
            if (Zebug.Zebugar == true) { Zebug.LogError("Faltou coisar o vagao da frente!"); }
        }
        // The preference defaults to 1, so sound is on unless a 0 was stored.
        usarSom = CyveviaPrefs.GetInt("somCarros", 1) == 1;
        try
        {
            componenteAudio = GetComponent<AudioSource>();
            if(!usarSom)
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
            // Moves the center of mass one unit below the local origin.
            corpoRigido.centerOfMass = new Vector3(0, -1, 0);
        }
        catch
        {

        }
    }
    void OnDisable()
    {
        // Only stops audio when sound is in use, because otherwise Awake destroyed the
        // AudioSource.
        if (usarSom)
        { 
            componenteAudio.Stop();
            componenteAudio.enabled = false;
        }
    }
    void Update()
    {
        // The step per frame is deltaTime times the front speed, e.g. speed 20 at 0.02 s gives 0.4
        // units, and MoveTowards never overshoots the target.
        if (Vector3.Distance(transform.position, vagaoDaFrente.position) > distanciaPraPararDoWaypoint)
        {
            transform.LookAt(vagaoDaFrente.position);
            transform.position = Vector3.MoveTowards(transform.position, vagaoDaFrente.position, Time.deltaTime * scriptDoVagaoDaFrente.currentSpeed);
        }

        
        float distanciaDoPlayer = Vector3.Distance(transform.position, CyveviaMobileControls.transformCamera.position);
        // Lights and sound use a fixed 100 unit radius that is separate from the controller's
        // animation distance.
        animarLuzesAIs = distanciaDoPlayer <= 100;



        if (distanciaDoPlayer <= MEPAI_Traffic_System_Controller.distanciaMaximaPraAnimarAI )
        {
            try
            {
                if (Wheels.Length > 0)
                {
                    foreach (Transform tansformRoda in Wheels)
                    {
                        // Wheels turn by speed times 100 times deltaTime degrees around local X,
                        // e.g. speed 10 at 0.02 s gives 20 degrees per frame.
                        tansformRoda.Rotate(scriptDoVagaoDaFrente.currentSpeed * 100 * Time.deltaTime, 0, 0);
                    }
                }
            }
            catch { }




        }
        else if (distanciaDoPlayer > MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn)
        {
            // Between the animation distance and the maximum spawn distance the wagon stays active
            // but its wheels do not turn.
            gameObject.SetActive(false);


        }

        if (animarLuzesAIs)
        {
            try
            {
                // Headlights are on at night or in rain.
                objLuzFarol.SetActive(CyveviaMobileControls.EhNoite || CyveviaMobileControls.TahChovendo);
            }
            catch { }
            try
            {
                objLuzFreio.SetActive(ativaLuzFreio);
            }
            catch { }
            try
            {
                // The turn signal objects follow the blink flags, not the steady ativaLuzSeta
                // flags.
                objLuzSetaD.SetActive(ativaLuzSetaD_blink);
            }
            catch { }
            try
            {
                objLuzSetaE.SetActive(ativaLuzSetaE_blink);
            }
            catch { }
            if (usarSom)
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

                    // Below 1 unit per second the idle clip is chosen, and the isPlaying check
                    // restarts playback when it has stopped.
                    if (scriptDoVagaoDaFrente.currentSpeed < 1)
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
                catch { }
            }
        }
        else
        {
            // Outside 100 units every light is forced off and the sound is stopped and disabled
            // again each frame.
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

            if (usarSom)
            {
                componenteAudio.Stop();
                componenteAudio.enabled = false;
            }
        }
    }
}
