/*
 * Plays one looping engine-related sound driven by a parent CyveviaSomMotorManager: rpm, speed and
 * retarder ratios, pedal input, gear and master volume. Start finds the manager, or destroys the
 * object when none is found or an optional turbo is off in preferences, and then CreateOn adds and
 * starts the AudioSource. Each Update first decides from engine state and the active camera
 * whether the sound is heard. It then applies one mode (idle, transmission, retarder V2 or the
 * default rpm curve) to set volume and pitch.
 */
using UnityEngine;

public class CyveviaSomMotor : MonoBehaviour
{

    public CyveviaSomMotorManager somMng;

    public float lowPassFilterCutoffOn = 6000;

    /// <summary>
    /// allCams skips the camera check in Update. internalCam accepts both the driver and passenger
    /// interior views.
    /// </summary>
    public enum whenToPlay { allCams, driverCam, passengerCam, externalCam, internalCam };
    public whenToPlay typeCam;

    public AudioClip onClip;
    public float onPitchMultiplier = 1;

    public bool useLowPassFilterOn;

    public float volMultiplier = 1;

    public AnimationCurve volCurve;
    public AnimationCurve pitchCurve;

    public float onMinDist = 1;
    public float onMaxDist = 100f;

    [Range(0, 1)]
    public float dopplerAmount = 0.8f;

    AudioSource asOn;

    //include new behaviors started from 0.5.6
    public bool isIdle = false;
    /// <summary>
    /// In the default mode this silences the sound unless the manager reports the bus losing speed.
    /// </summary>
    public bool isRetarder = false;
    [Range(0,1)]
    public float retarderMinVolume = 0;
    public bool isRetarderV2 = false;
    [Range(0, 3)]
    public float retarderMinPitch = 0.5f;
    [Range(0, 3)]
    public float retarderMaxPitch = 1.2f;
    [Range(0, 1)]
    public float retarderMaxVolume = 1f;
    public bool isTransmission = false;
    [Range(0, 3)]
    public float transmissionMinPitch = 0.2f;
    [Range(0, 3)]
    public float transmissionMaxPitch = 1.1f;
    [Range(0, 1)]
    public float transmissionMinVolume = 0.1f;
    [Range(0, 1)]
    public float transmissionMaxVolume = 0.2f;

    /// <summary>
    /// When set, Start destroys the object unless preference useTurboAudio is 1.
    /// </summary>
    public bool isOptionalTurbo = false;
    public bool playOnlyWhenAccelerating;
    public bool playOnlyOnSelectedGears;
    public int minGearToPlay = 1;
    public int maxGearToPlay = 3;

    void Start()
    {
        if(isOptionalTurbo)
        {
            if(CyveviaPrefs.GetInt("useTurboAudio",0) != 1)
            {
                Destroy(this.gameObject);
                return;
            }
        }

        try
        {
            if (somMng == null)
            {
                // Only the direct parent is searched. A missing parent throws and is caught, which
                // leaves somMng null, so the object is destroyed below.
                somMng = this.transform.parent.GetComponent<CyveviaSomMotorManager>();
            }
        }
        catch { }

        if (somMng == null)
        {
            if (Zebug.Zebugar)
                Zebug.LogError("Nao achou o manager do som do bus no objeto " + this.gameObject.name);
            Destroy(this.gameObject);
            return;
        }

        CreateOn();
    }

    void CreateOn()
    {
        if (onClip != null)
        {
            asOn = this.gameObject.AddComponent<AudioSource>();
            // A spatialBlend of 0 is fully 2D and 1 is fully 3D, so 0.8 is mostly positional.
            asOn.spatialBlend = dopplerAmount;

            // Idle sounds ignore the gas pedal, while the other modes start scaled by
            // gasPedalValue.
            if (isIdle)
                asOn.volume = volCurve.Evaluate(somMng.rpmRatio) * somMng.masterVolume * volMultiplier;
            else
                asOn.volume = volCurve.Evaluate(somMng.rpmRatio) * somMng.masterVolume * somMng.gasPedalValue * volMultiplier;
            asOn.pitch = pitchCurve.Evaluate(somMng.rpmRatio);
            asOn.minDistance = onMinDist;
            asOn.maxDistance = onMaxDist;
            asOn.clip = onClip;
            asOn.loop = true;
            // Priority 0 is Unity's highest priority.
            asOn.priority = 0;

            if (useLowPassFilterOn)
            {
                AudioLowPassFilter filter = this.gameObject.AddComponent<AudioLowPassFilter>();
                filter.cutoffFrequency = lowPassFilterCutoffOn;
                filter.lowpassResonanceQ = 1;
            }

            asOn.Play();
        }
    }

    void Update()
    {
        var toca = somMng.isEngineOn;

        try
        {
            // This check runs only while the engine is on. Example: passengerCam plays under
            // camSalao and is muted under camInterna. A camera value not listed keeps toca true.
            if (toca && typeCam != whenToPlay.allCams)
            {
                switch (MouseOrbitCSHARP.CYVEVIA_SelCamera)
                {
                    case MouseOrbitCSHARP.ZipoCamera.camInterna:
                        toca = (typeCam == whenToPlay.driverCam) || (typeCam == whenToPlay.internalCam);
                        break;
                    case MouseOrbitCSHARP.ZipoCamera.camSalao:
                        toca = (typeCam == whenToPlay.passengerCam) || (typeCam == whenToPlay.internalCam);
                        break;
                    case MouseOrbitCSHARP.ZipoCamera.camExternaGiro:
                    case MouseOrbitCSHARP.ZipoCamera.camExternaLivre:
                    case MouseOrbitCSHARP.ZipoCamera.camExternaMouseLivre:
                        toca = typeCam == whenToPlay.externalCam;
                        break;
                    case MouseOrbitCSHARP.ZipoCamera.camBotoesPainel:
                        toca = (typeCam == whenToPlay.driverCam) || (typeCam == whenToPlay.internalCam);
                        break;
                }
            }

            if (toca)
            {
                if (!asOn.isPlaying)
                    asOn.Play();
            }
            else
            {
                // When muted, the sound goes to volume 0 and pitch 1 and stops. The return keeps
                // every mode below from raising it this frame.
                asOn.volume = 0;
                asOn.pitch = 1;
                if (asOn.isPlaying)
                    asOn.Stop();
                return;
            }

            // The modes are exclusive in this order: isIdle, then isTransmission, then
            // isRetarderV2, then the default.
            if (isIdle)
            {
                asOn.volume = volCurve.Evaluate(somMng.rpmRatio) * somMng.masterVolume * volMultiplier;
                asOn.pitch = pitchCurve.Evaluate(somMng.rpmRatio) * onPitchMultiplier;
            } else if(isTransmission)
            {
                // Example: speedRatio 0.5 with the defaults gives pitch 0.65 and volume 0.15
                // before the master and multiplier scaling.
                ProcessContinuousAudio(asOn, somMng.speedRatio, transmissionMinPitch, transmissionMaxPitch, transmissionMinVolume, transmissionMaxVolume);
            } else if (isRetarderV2)
            {
                if (somMng.retarderV2Enabled)
                    ProcessContinuousAudio(asOn, somMng.retarderRatio, retarderMinPitch, retarderMaxPitch, retarderMinVolume, retarderMaxVolume);
                else
                    asOn.volume = Mathf.Clamp01(asOn.volume * 0.99f * Time.deltaTime);
            }
            else
            {
                float vol = volCurve.Evaluate(somMng.rpmRatio);

                // Each gate below sets vol to 0, and the later multiplications keep it at 0.
                if (isRetarder && !somMng.tahPerdendoVelocidade)
                    vol = 0;

                if (playOnlyOnSelectedGears && (somMng.engineCurrentGear < minGearToPlay || somMng.engineCurrentGear > maxGearToPlay))
                    vol = 0;

                if (playOnlyWhenAccelerating)
                {
                    if (somMng.gasPedalPressing)
                        vol *= (1f + somMng.gasPedalValueToSet);
                    else
                        vol = 0f;
                }

                    vol = Mathf.Clamp01(vol * volMultiplier * somMng.masterVolume); 
                asOn.volume = vol;
                asOn.pitch = pitchCurve.Evaluate(somMng.rpmRatio) * onPitchMultiplier;
            }
        }
        catch { }
    }

    void ProcessContinuousAudio(AudioSource audio, float ratio, float minPitch, float maxPitch, float minVolume, float maxVolume)
    {
        if (audio == null)
            return;

        // Mathf.Lerp clamps ratio to the range 0 to 1, so values outside it give the min or max.
        audio.pitch = Mathf.Lerp(minPitch, maxPitch, ratio);
        audio.volume = Mathf.Lerp(minVolume, maxVolume, ratio) * somMng.masterVolume * volMultiplier;

        // Garante que tocará senão tem audio na parada e depois entra
        if (!audio.isPlaying)
            audio.Play();

        audio.loop = true;
    }
}
