/*
 * Loads a bus mod's sounds, skin textures and wheel settings from files into the scene objects and
 * components that run the bus. Awake caches shaders by name, and CriaAudioSource turns one sound
 * file into a configured AudioSource that it parents to the sound manager or to an articulated
 * piece's root. It then hands that source to the matching slot of the controls script.
 * CarregaSkinAgora fills one texture slot and its flag through ref parameters. ConfiguraRoda
 * copies one INI section's values onto a wheel collider. objSomManager, scriptSetupMods and
 * scriptCyveviaControlesBusProsSons must be assigned before CriaAudioSource is called for a file
 * that loads.
 */
using UnityEngine;
using VehiclePhysics;
using System.IO;
using UnityEngine.Networking;

public partial class CarregaModBusV1 : MonoBehaviour
{
    public ModBanV1 scriptModBan;
    string busFile;
    string busBaseDir;
    /// <summary>
    /// CriaAudioSource writes each new AudioSource into a field of this script, and for some sound
    /// types also a flag, volume, pitch or clip, so it must be non-null whenever a loaded sound
    /// hits a case of the type switch.
    /// </summary>
    Cyvevia.CYVEVIAControlesBus scriptCyveviaControlesBusProsSons;
    Vector3 posicaoSomMotorProSom;
    bool usarMeshColliders;
    bool temMeshCollider1, temMeshCollider2, temMeshCollider3;    // T0 (main res piece), T1 (articulated piece), T2 (articulated piece)

    VPVehicleController scriptVPVehicle;
    VPVehicleController scriptVPVehicleT1;
    VPVehicleController scriptVPVehicleT2;
    GameObject busPronto;
    GameObject baseDoBus1;
    GameObject objSomManager;
    bool ehArticulado;
    bool ehBiarticulado;

    SetupModsCyveviaBus scriptSetupMods;
    bool ehPraConfigurarArCondicionado;

    /// <summary>
    /// Caches the shaders once when the component is created. Shader.Find returns null for a shader
    /// that is not found, so a missing shader leaves its field null rather than failing here.
    /// </summary>
    private void Awake()
    {
        shaderDiffuse = Shader.Find("Diffuse");
        shaderTransparentDiffuse = Shader.Find("Transparent/Diffuse");
        shaderStandard = Shader.Find("Standard");
        shaderEmissive = Shader.Find("Self-Illumin/Diffuse");
        shaderAdditive = Shader.Find("Mobile/Particles/Additive");
    }

    /// <summary>
    /// Returns null when the file does not exist or the clip does not load, so callers must check
    /// the result. parteDoBus selects the parent: 1 is the sound manager, 2 and 3 are the T1 and T2
    /// roots, and any other value leaves the object at the scene root.
    /// </summary>
    GameObject CriaAudioSource(string arquivo, TiposDeSons tipo, int parteDoBus, Vector3 pos, bool isLoop, float volume, float pitch, float minDist, float maxDist, float spatialBlend)
    {
        GameObject obj = null;
        if (File.Exists(arquivo))
        {
            AudioClip clip = CyveviaUtils.CarregaSom(arquivo);
            if (clip != null)
            {
                // The object is created at the scene root and reparented below, so the position
                // set afterwards is relative to whichever parent was chosen.
                obj = new GameObject();
                switch (parteDoBus)
                {
                    // Cases 2 and 3 read scriptSetupMods, so it must be set when a sound belongs
                    // to an articulated piece.
                    case 1: obj.transform.SetParent(objSomManager.transform); break;
                    case 2: obj.transform.SetParent(scriptSetupMods.rootT1Tech); break;
                    case 3: obj.transform.SetParent(scriptSetupMods.rootT2Tech); break;
                }
                // This runs after SetParent on purpose. For example, parteDoBus 2 with pos (0, 1,
                // -3) places the sound 1 unit up and 3 units back in rootT1Tech's local space; set
                // before parenting, the offset would be measured from the scene root.
                obj.transform.localPosition = pos;
                AudioSource audio = obj.AddComponent<AudioSource>();
                // With playOnAwake off, the source stays silent until something calls Play on it.
                audio.playOnAwake = false;
                audio.loop = isLoop;
                audio.clip = clip;
                audio.minDistance = minDist;
                audio.maxDistance = maxDist;
                // Unity treats spatialBlend 0 as fully 2D and 1 as fully 3D, with minDist and
                // maxDist shaping the 3D falloff.
                audio.spatialBlend = spatialBlend;
                audio.volume = volume;
                audio.pitch = pitch;
                // A sound type without a case still gets its object and AudioSource returned, but
                // no field of the controls script points to it.
                switch (tipo)
                {
                    // Besides the source, the configured volume is copied, so the controls script
                    // keeps the value read from the mod.
                    case TiposDeSons.hasOpenDoor: scriptCyveviaControlesBusProsSons.ASsomPortaAberta = audio; scriptCyveviaControlesBusProsSons.somPortaAbertaVolume = volume; break;
                    case TiposDeSons.horn: scriptCyveviaControlesBusProsSons.ASsomBuzina = audio; break;
                    case TiposDeSons.gearButton: scriptCyveviaControlesBusProsSons.ASsomLigaBotaoDeMarcha = audio; break;
                    case TiposDeSons.beamsButton: scriptCyveviaControlesBusProsSons.ASsomBotoesFaroisESetas = audio; break;
                    case TiposDeSons.reverse: scriptCyveviaControlesBusProsSons.ASsomDeRe = audio; break;
                    case TiposDeSons.turnElectricOn: scriptCyveviaControlesBusProsSons.ASsomLigandoEletrica = audio; break;
                    case TiposDeSons.turnElectricOff: scriptCyveviaControlesBusProsSons.ASsomDesligandoEletrica = audio; break;
                    case TiposDeSons.turnEngineOn: scriptCyveviaControlesBusProsSons.ASsomLigandoMotor = audio; break;
                    case TiposDeSons.turnEngineOff: scriptCyveviaControlesBusProsSons.ASsomDesligandoMotor = audio; break;
                    case TiposDeSons.genericButtonOn: scriptCyveviaControlesBusProsSons.ASsomLigaBotaoGenerico = audio; break;
                    case TiposDeSons.genericButtonOff: scriptCyveviaControlesBusProsSons.ASsomDesligaBotaoGenerico = audio; break;
                    case TiposDeSons.parkingBrakeOn: scriptCyveviaControlesBusProsSons.ASsomFreioDeMaoLigando = audio; break;
                    case TiposDeSons.parkingBrakeOff: scriptCyveviaControlesBusProsSons.ASsomFreioDeMaoDesLigando = audio; break;
                    case TiposDeSons.genericBeep: scriptCyveviaControlesBusProsSons.ASsomBeepGenerico = audio; break;
                    case TiposDeSons.turnstile: scriptCyveviaControlesBusProsSons.ASsomCatraca = audio; break;
                    case TiposDeSons.ticketMachine: scriptCyveviaControlesBusProsSons.ASsomValidador = audio; break;
                    case TiposDeSons.blinkers: scriptCyveviaControlesBusProsSons.ASsomDasSetas = audio; break;
                    case TiposDeSons.rightDoor1Open: scriptCyveviaControlesBusProsSons.ASsomPorta1Abre = audio; break;
                    case TiposDeSons.rightDoor1Close: scriptCyveviaControlesBusProsSons.ASsomPorta1Fecha = audio; break;
                    case TiposDeSons.rightDoor2Open: scriptCyveviaControlesBusProsSons.ASsomPorta2Abre = audio; break;
                    case TiposDeSons.rightDoor2Close: scriptCyveviaControlesBusProsSons.ASsomPorta2Fecha = audio; break;
                    case TiposDeSons.rightDoor3Open: scriptCyveviaControlesBusProsSons.ASsomPorta3Abre = audio; break;
                    case TiposDeSons.rightDoor3Close: scriptCyveviaControlesBusProsSons.ASsomPorta3Fecha = audio; break;
                    case TiposDeSons.rightDoor4Open: scriptCyveviaControlesBusProsSons.ASsomPorta4Abre = audio; break;
                    case TiposDeSons.rightDoor4Close: scriptCyveviaControlesBusProsSons.ASsomPorta4Fecha = audio; break;
                    case TiposDeSons.rightDoor5Open: scriptCyveviaControlesBusProsSons.ASsomPorta5Abre = audio; break;
                    case TiposDeSons.rightDoor5Close: scriptCyveviaControlesBusProsSons.ASsomPorta5Fecha = audio; break;
                    case TiposDeSons.rightDoor6Open: scriptCyveviaControlesBusProsSons.ASsomPorta6Abre = audio; break;
                    case TiposDeSons.rightDoor6Close: scriptCyveviaControlesBusProsSons.ASsomPorta6Fecha = audio; break;
                    case TiposDeSons.leftDoor1Open: scriptCyveviaControlesBusProsSons.ASsomPortaEsquerda1Abre = audio; break;
                    case TiposDeSons.leftDoor1Close: scriptCyveviaControlesBusProsSons.ASsomPortaEsquerda1Fecha = audio; break;
                    case TiposDeSons.leftDoor2Open: scriptCyveviaControlesBusProsSons.ASsomPortaEsquerda2Abre = audio; break;
                    case TiposDeSons.leftDoor2Close: scriptCyveviaControlesBusProsSons.ASsomPortaEsquerda2Fecha = audio; break;
                    case TiposDeSons.leftDoor3Open: scriptCyveviaControlesBusProsSons.ASsomPortaEsquerda3Abre = audio; break;
                    case TiposDeSons.leftDoor3Close: scriptCyveviaControlesBusProsSons.ASsomPortaEsquerda3Fecha = audio; break;
                    case TiposDeSons.leftDoor4Open: scriptCyveviaControlesBusProsSons.ASsomPortaEsquerda4Abre = audio; break;
                    case TiposDeSons.leftDoor4Close: scriptCyveviaControlesBusProsSons.ASsomPortaEsquerda4Fecha = audio; break;
                    case TiposDeSons.leftDoor5Open: scriptCyveviaControlesBusProsSons.ASsomPortaEsquerda5Abre = audio; break;
                    case TiposDeSons.leftDoor5Close: scriptCyveviaControlesBusProsSons.ASsomPortaEsquerda5Fecha = audio; break;
                    case TiposDeSons.leftDoor6Open: scriptCyveviaControlesBusProsSons.ASsomPortaEsquerda6Abre = audio; break;
                    case TiposDeSons.leftDoor6Close: scriptCyveviaControlesBusProsSons.ASsomPortaEsquerda6Fecha = audio; break;
                    case TiposDeSons.stopRequest: scriptCyveviaControlesBusProsSons.ASsomCampainha = audio; break;
                    case TiposDeSons.brakePedal: scriptCyveviaControlesBusProsSons.ASsomFreioPisada = audio; break;
                    case TiposDeSons.brakingWheels: scriptCyveviaControlesBusProsSons.ASsomFreioRaspando = audio; break;
                    // This case also raises the presence flag that matches this extra body noise
                    // source.
                    case TiposDeSons.noiseExtra: scriptCyveviaControlesBusProsSons.ASsomBarulhosCarroceria2 = audio; scriptCyveviaControlesBusProsSons.temSomBarulhosCarroceria2 = true; break;
                    // The clip is stored alongside the source, so the controls script has the clip
                    // itself as well as the playing source.
                    case TiposDeSons.peopleTalking: scriptCyveviaControlesBusProsSons.ASsomPassageirosConversando = audio; scriptCyveviaControlesBusProsSons.somPassageirosConversando = clip; break;
                    // Either air conditioning sound sets temArCondicionado. Each also stores its
                    // own configured pitch and volume next to its flag.
                    case TiposDeSons.airConditioningSlow: scriptCyveviaControlesBusProsSons.ASsomArCondicionado1 = audio; scriptCyveviaControlesBusProsSons.temArCondicionado = true; scriptCyveviaControlesBusProsSons.temSomArCondicionado1 = true; scriptCyveviaControlesBusProsSons.pitchSomArCond1 = pitch; scriptCyveviaControlesBusProsSons.volumeSomArCond1 = volume; break;
                    case TiposDeSons.airConditioningFast: scriptCyveviaControlesBusProsSons.ASsomArCondicionado2 = audio; scriptCyveviaControlesBusProsSons.temArCondicionado = true; scriptCyveviaControlesBusProsSons.temSomArCondicionado2 = true; scriptCyveviaControlesBusProsSons.pitchSomArCond2 = pitch; scriptCyveviaControlesBusProsSons.volumeSomArCond2 = volume; break;
                    case TiposDeSons.wiper1Start: scriptCyveviaControlesBusProsSons.ASsomWiper1Start = audio; break;
                    case TiposDeSons.wiper1End: scriptCyveviaControlesBusProsSons.ASsomWiper1End = audio; break;
                    case TiposDeSons.wiper2Start: scriptCyveviaControlesBusProsSons.ASsomWiper2Start = audio; break;
                    case TiposDeSons.wiper2End: scriptCyveviaControlesBusProsSons.ASsomWiper2End = audio; break;
                }
            }
        }
        // obj is null on both early-out paths and on any exception-free path where the clip failed
        // to load.
        return obj;
    }

    string filestexturesFolder;
    Shader shaderDiffuse;
    Shader shaderTransparentDiffuse;
    Shader shaderStandard;
    Shader shaderEmissive;
    Shader shaderAdditive;
    /// <summary>
    /// These are ten texture slots, each paired with the same-numbered flag on the next line.
    /// CarregaSkinAgora fills one pair at a time through ref.
    /// </summary>
    Texture2D sk1, sk2, sk3, sk4, sk5, sk6, sk7, sk8, sk9, sk0;
    bool temSk1, temSk2, temSk3, temSk4, temSk5, temSk6, temSk7, temSk8, temSk9, temSk0;


    string FiletxCockpitOn;
    string FileCockpitBackgroundOn;
    string FiletxPointersOn;
    string FiletxExternalOn;
    string FiletxInternalOn;
    string FiletxStopRequestOn;
    string FiletxPassengerOn;
    string FiletxMultiplexOff;
    string FiletxMultiplexOn;
    string FiletxMultiplexActive;
    string FiletxParticleSmoke1;
    string FiletAutoGearOn;

    Vector2 reflexos001;
    Vector2 reflexos002;
    Vector2 reflexos003;
    Vector2 reflexos004;
    Vector2 reflexos005;
    Vector2 reflexos006;
    Vector2 reflexos007;
    Vector2 reflexos008;
    Vector2 reflexos009;
    Vector2 reflexos010;

    // Reflective glass variables
    ReflectGlass1 newGlass1, newGlass2, newGlass3, newGlass4, newGlass5, newGlass6, newGlass7, newGlass8, newGlass9, newGlass10;
    Material materialStandardMetallic001, materialStandardMetallic002, materialStandardMetallic003, materialStandardMetallic004, materialStandardMetallic005, materialStandardMetallic006, materialStandardMetallic007,
        materialStandardMetallic008, materialStandardMetallic009, materialStandardMetallic010;

    /// <summary>
    /// When the file is missing, both the texture and its flag keep whatever they held before. Only
    /// an exception during loading resets them to null and false.
    /// </summary>
    void CarregaSkinAgora(ref Texture2D textura, ref bool boolDaTextura, string nomeArquivo)
    {
        try
        {
            if (File.Exists(nomeArquivo))
            {
                textura = CyveviaUtils.CarregaTextura(nomeArquivo, true);
                // The flag is set right after the load call returns, so it marks that a load was
                // attempted on an existing file.
                boolDaTextura = true;
            }
        }
        catch
        {
            textura = null;
            boolDaTextura = false;
        }
    }


    Vector3 posAckerman1 = Vector3.zero;
    Vector3 posAckerman2 = Vector3.zero;
    Vector3 posAckerman3 = Vector3.zero;




    // Utils
    void ConfiguraRoda(ref VPWheelCollider w, ref INIParser i, string key, Transform transfPaidaRoda)
    {
        // Any exception in this block is swallowed and nothing is undone. For example, if reading
        // mass throws, the position is already applied while radius and the suspension values keep
        // their earlier values.
        try
        {
            Vector3 WheelPos = Vector3.zero;
            // Each read falls back to the default in the third argument when the key is absent. A
            // section holding only posX=1.2 yields the position (1.2, 3.0, 0.5).
            WheelPos.x = (float)i.ReadValue(key, "posX", -1.0);
            WheelPos.y = (float)i.ReadValue(key, "posY", 3.0);
            WheelPos.z = (float)i.ReadValue(key, "posZ", 0.5);
            // The same local position goes to the collider's transform and to transfPaidaRoda.
            // Both are measured in their own parents' spaces, so they coincide only when those
            // parents share a space.
            w.transform.localPosition = WheelPos;
            transfPaidaRoda.localPosition = WheelPos;
            w.mass = (float)i.ReadValue(key, "mass", 20.0);
            w.radius = (float)i.ReadValue(key, "radius", 0.5);
            // Only the x component of the wheel center is read, so y and z are always 0.
            Vector3 WheelCenter = Vector3.zero;
            WheelCenter.x = (float)i.ReadValue(key, "wcenterx", -0.107);
            w.center = WheelCenter;
            w.suspensionDistance = (float)i.ReadValue(key, "suspensionDistance", 0.2f);
            w.suspensionAnchor = (float)i.ReadValue(key, "suspensionAnchor", 1f);
            w.springRate = (float)i.ReadValue(key, "springRate", 9250);
            w.damperRate = (float)i.ReadValue(key, "damperRate", 925);
            w.groundPenetration = (float)i.ReadValue(key, "groundPenetration", 0.02f);
        }
        catch { }
    }

}
