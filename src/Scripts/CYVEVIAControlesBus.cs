/*
 * Sets up a bus controller when its scene starts and saves its animated-part state for the next
 * session. Start first turns away restricted buses that are not mods, then configures whichever
 * physics stack scriptCarroTipo selects: the EVP components for Default, or the VPP controllers
 * for VPPRO, including tire friction, retarder, differential, audio sources and gearbox/clutch
 * type. It then caches dashboard needle rotations and suspension distances and sets the starting
 * ignition state, directly for Default and through the LigaDesligaVPPNoInicio coroutine for VPPRO.
 * AjeitaPecasAnimadasNoInicio restores windows, wipers, wheels and custom animations from per-bus
 * CyveviaPrefs keys, which SalvaPecasAnimadasAoSair writes back. Most steps sit in their own try
 * with an empty catch, so a missing reference skips only that step and setup carries on.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using VehiclePhysics;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

namespace Cyvevia
{
    public partial class CYVEVIAControlesBus : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            // The restriction check runs only for built-in buses; mods skip it entirely.
            if (ehMod == false)
            {
                // The bus id comes from the "bus" preference, with "pbc" as the default when none
                // is stored.
                if (listaOnibusRestritos.PodeJogarComEsseBus(CyveviaPrefs.GetString("bus", "pbc")) == false)
                {
                    // The flag tells the startup canvas which special warning to show once scene 0
                    // has loaded.
                    CYVEVIACanvasStart.mostrarMsgEspecialNoStartup = CYVEVIACanvasStart.TiposMsgsEspeciais.AvisoBusRestrito;
                    SceneManager.LoadScene(0);
                    // Returning here skips the rest of Start, so nothing below runs for a rejected
                    // bus.
                    return;
                }
            }

            // The interval is halved on every Start, so an inspector value of 1.0 becomes 0.5 for
            // the run.
            intervaloDasSetas *= 0.5f;

            // Default means the EVP vehicle scripts drive the bus; the VPPRO branch below handles
            // the VehiclePhysics stack instead.
            if (scriptCarroTipo == tipoControleCarro.Default)
            {
                try
                {
                    // GetComponent returns null instead of throwing when the component is absent,
                    // so scriptDirigivel may still be null after this step.
                    scriptDirigivel = this.GetComponent<EVP.VehicleController>();
                }
                catch
                {
                }

                try
                {
                    // Hides the VPP-only on-screen buttons, which have no use with the EVP
                    // controller.
                    CyveviaMobileControls.instance.EscondeBotoesVPP();
                }
                catch
                { }

                try
                {
                    scriptAudio = this.GetComponent<EVP.VehicleAudioCyvevia>();
                    if (scriptAudio != null)
                    {
                        //se tiver o realistic sound script, desabilita o audiosource que o evp coloca
                        try
                        {
                            // With the realistic sound script present, the engine AudioSource of
                            // every VehicleAudioCyvevia under the bus is disabled.
                            if (scriptRES != null)
                            {
                                try
                                {

                                    EVP.VehicleAudioCyvevia[] retorno = this.GetComponentsInChildren<EVP.VehicleAudioCyvevia>();
                                    foreach (EVP.VehicleAudioCyvevia go in retorno)
                                    {
                                        // Only the engine source is turned off; any other sources
                                        // on these components keep their state.
                                        go.engine.audioSource.enabled = false;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // Without scriptRES the realistic sound path cannot run, so the
                                // flag is cleared and later code sees it off.
                                useRealisticSoundScript = false;
                            }
                        }
                        catch
                        {
                        }
                    }

                }
                catch
                {
                }

                try
                {
                    scriptInput = this.GetComponent<EVP.VehicleStandardInputCyvevia>();
                }
                catch
                {
                }
                // EVP has no locked differential handling here, so the flag always starts false in
                // this branch.
                diferencialTravado = false;
            }
            else if (scriptCarroTipo == tipoControleCarro.VPPRO)
            {
                try
                {
                    // This list is reused by AplicaSteeringAids, so it has to be filled before
                    // that method is called.
                    listaVPVehicleControllers = transform.GetComponentsInChildren<VPVehicleController>();

                    // New tires are forced only for built-in buses with the option on; mods keep
                    // the friction they shipped with.
                    if (colocarPneusNovosAutomaticamente == true && ehMod == false)
                    {
                        foreach (VPVehicleController scriptVPVCarroAtual in listaVPVehicleControllers)
                        {
                            // A fresh TireFriction per controller means the controllers do not
                            // share a single instance.
                            VehiclePhysics.TireFriction tireFrictionPneuNovo = new VehiclePhysics.TireFriction();
                            tireFrictionPneuNovo.model = VehiclePhysics.TireFriction.Model.Parametric;

                            tireFrictionPneuNovo.settings.adherent = new Vector2(0.5f, 0.9f);
                            tireFrictionPneuNovo.settings.peak = new Vector2(1.8f, 1.1f);
                            tireFrictionPneuNovo.settings.limit = new Vector2(9.94f, 0.63f);

                            // Clamp01 leaves these constants unchanged because each is already
                            // within 0 to 1; for example 0.8 stays 0.8.
                            tireFrictionPneuNovo.settings.a = Mathf.Clamp01(0.8f);
                            tireFrictionPneuNovo.settings.b = Mathf.Clamp01(0.0f);
                            tireFrictionPneuNovo.settings.c = Mathf.Clamp01(0.1f);
                            tireFrictionPneuNovo.settings.d = Mathf.Clamp01(0.0f);

                            scriptVPVCarroAtual.tireFriction = tireFrictionPneuNovo;
                        }
                    }

                    if (colocarRetarderAutomaticamente == true && ehMod == false)
                    {
                        foreach (VPVehicleController scriptVPVCarroAtual in listaVPVehicleControllers)
                        {
                            // Only controllers with no retarder get five levels; one already set
                            // to 3 keeps 3.
                            if (scriptVPVCarroAtual.retarder.levels == 0) scriptVPVCarroAtual.retarder.levels = 5;
                        }
                    }
                }
                catch
                {
                }

                //seleciona o script dirigivel
                try
                {
                    // An inspector-assigned controller wins; GetComponent runs only when the field
                    // is empty.
                    if (scriptDirigivelVP == null)
                    {
                        scriptDirigivelVP = this.GetComponent<VPVehicleController>();
                    }
                }
                catch
                {
                }
                // Unlike its neighbours this read is not inside a try, so scriptDirigivelVP must
                // be set by now or Start stops here.
                maxSteerAngle = scriptDirigivelVP.steering.maxSteerAngle;

                try
                {
                    // The engine-side settings come from the traction controller only when both
                    // the flag is on and that controller is assigned; otherwise the main
                    // controller is used.
                    scriptMotorVPP = scriptDirigivelVP;
                    if (usarScriptDirigivelTracao == true)
                    {
                        if (scriptDirigivelVPTracao != null)
                        {
                            scriptMotorVPP = scriptDirigivelVPTracao;
                        }
                    }
                    // The level count drives the retarder UI below: zero levels hides its buttons,
                    // any positive count shows them.
                    retarderMaxLevels = scriptMotorVPP.retarder.levels;
                    try
                    {
                        CyveviaMobileControls.instance.MostraEscondeBotoesRetarder((retarderMaxLevels > 0));
                    }
                    catch
                    {
                    }
                    // A Flat curve has one constant torque value, so maxTorque is the peak; other
                    // curves report their top value in peakTorque.
                    if (scriptMotorVPP.retarder.curve == VehiclePhysics.PowertrainDevice.Curve.Flat)
                    {
                        maxRetarderTorque = scriptMotorVPP.retarder.maxTorque;
                    }
                    else
                    {
                        maxRetarderTorque = scriptMotorVPP.retarder.peakTorque;
                    }

                    //guarda o tipo de differential
                    tipoDiferencialStart = scriptMotorVPP.differential.type;
                    // The flag is true only for the Locked type; Open or any other type leaves it
                    // false.
                    diferencialTravado = (scriptMotorVPP.differential.type == VehiclePhysics.Differential.Type.Locked);
                }
                catch
                {
                }

                //Desativa da audio prefabicado
                try
                {
                    scriptAudioVP = this.GetComponent<VPAudio>();

                    // When realistic sound is wanted, VPAudio's own seven engine sources are
                    // silenced so the synthesizer is the only engine sound.
                    if (useRealisticSoundScript == true)
                    {
                        if (scriptAudioVP)
                        {
                            //verifica se o script realistic sound synthetizer esta atachado ao onibus porque os audiosources nao podem ficar sem o synthetizer
                            if (scriptRES != null)
                            {
                                // All seven must go off together, otherwise VPAudio and the
                                // synthesizer would both play engine sound.
                                scriptAudioVP.engine.audioSource.enabled = false;
                                scriptAudioVP.engine.audioSource1.enabled = false;
                                scriptAudioVP.engine.audioSource2.enabled = false;
                                scriptAudioVP.engine.audioSource3.enabled = false;
                                scriptAudioVP.engine.audioSource4.enabled = false;
                                scriptAudioVP.engine.audioSource5.enabled = false;
                                scriptAudioVP.engine.audioSource6.enabled = false;
                            }
                            else
                            {
                                // VPAudio present but no synthesizer: realistic sound is turned
                                // off so VPAudio keeps playing.
                                useRealisticSoundScript = false;
                            }
                        }
                    }
                    else
                    {
                        // When realistic sound is not in use, the synthesizer component is removed
                        // from the bus.
                        if (scriptRES != null)
                        {
                            Destroy(scriptRES);
                        }
                    }
                }
                catch
                {
                }

                //pega o script de input do VPP
                try
                {
                    // A missing input component leaves scriptInputVP null; nothing here checks it.
                    scriptInputVP = this.GetComponent<VPStandardInputCyvevia>();
                }
                catch
                {
                }

                try
                {
                    // If the traction flag is on but scriptDirigivelVPTracao is null, the call
                    // throws, the catch swallows it, and vpBase keeps its previous value.
                    if (usarScriptDirigivelTracao == true)
                    {
                        vpBase = scriptDirigivelVPTracao.GetComponent<VehiclePhysics.VehicleBase>();
                    }
                    else
                    {
                        vpBase = scriptDirigivelVP.GetComponent<VehiclePhysics.VehicleBase>();
                    }
                }
                catch
                { }

                if (ehMod == false)
                {
                    // A stored 1 selects a friction clutch for manual buses; 0 or no stored value
                    // gives the torque converter.
                    bool usarEmbreagem = (((CyveviaPrefs.GetInt("usarEmbreagem", 0) == 1) ? true : false));
                    // Gearbox and clutch are rewritten only for built-in buses; mods keep their
                    // own powertrain setup.
                    if (ehCambioManual)
                    {
                        scriptDirigivelVP.gearbox.type = VehiclePhysics.Gearbox.Type.Manual;
                        if (usarEmbreagem)
                        {
                            scriptDirigivelVP.clutch.type = VehiclePhysics.Engine.ClutchType.DiskFriction;
                        }
                        else
                        {
                            // With the clutch preference off, a torque converter lets a manual bus
                            // pull away without a clutch pedal.
                            scriptDirigivelVP.clutch.type = VehiclePhysics.Engine.ClutchType.TorqueConverter;
                        }
                    }
                    else
                    {
                        // Buses marked ehSoAutomatico are left exactly as authored; only the
                        // others are switched to automatic here.
                        if (ehSoAutomatico == false)
                        {
                            scriptDirigivelVP.gearbox.type = VehiclePhysics.Gearbox.Type.Automatic;
                            scriptDirigivelVP.clutch.type = VehiclePhysics.Engine.ClutchType.TorqueConverter;

                            //bota o script de conversao se precisar
                            try
                            {
                                // An existing converter component keeps its own values; the RPM
                                // defaults below apply only when one is added now.
                                CyveviaAlteraVPPManualPraAutomatico scriptConversorManualPraAuto = this.GetComponent<CyveviaAlteraVPPManualPraAutomatico>();
                                if (scriptConversorManualPraAuto == null)
                                {
                                    scriptConversorManualPraAuto = this.gameObject.AddComponent<CyveviaAlteraVPPManualPraAutomatico>();

                                    // Shift points scale with the needle's max RPM: 3000 gives a
                                    // downshift at 1200 and an upshift at 2550.
                                    scriptConversorManualPraAuto.gearDownRPM = (PNRPMmaxRPM * 0.4f);
                                    scriptConversorManualPraAuto.gearUpRPM = (PNRPMmaxRPM * 0.85f);
                                    // With PNRPMmaxRPM at 0 both products are 0, so the fixed
                                    // fallbacks of 1500 and 2600 RPM are used instead.
                                    if (scriptConversorManualPraAuto.gearDownRPM <= 1f) scriptConversorManualPraAuto.gearDownRPM = 1500;
                                    if (scriptConversorManualPraAuto.gearUpRPM <= 1f) scriptConversorManualPraAuto.gearUpRPM = 2600;
                                }

                                if (scriptConversorManualPraAuto != null)
                                {
                                    // Every automatic-gearbox and clutch-lock setting is copied
                                    // from the converter, so editing its fields changes the bus's
                                    // automatic behaviour.
                                    scriptDirigivelVP.clutch.lockRpm = scriptConversorManualPraAuto.clutchLockRPM;
                                    scriptDirigivelVP.clutch.lockRatioBias = scriptConversorManualPraAuto.clutchRatioBias;
                                    scriptDirigivelVP.gearbox.forwardGearRatios = scriptConversorManualPraAuto.fwdGearRatios;
                                    scriptDirigivelVP.gearbox.reverseGearRatios = scriptConversorManualPraAuto.revGearRatios;
                                    scriptDirigivelVP.gearbox.automaticTransitionTime = scriptConversorManualPraAuto.gearTransitionTime;
                                    scriptDirigivelVP.gearbox.automaticShiftInterval = scriptConversorManualPraAuto.shiftInterval;
                                    scriptDirigivelVP.gearbox.automaticGearDownRevs = scriptConversorManualPraAuto.gearDownRPM;
                                    scriptDirigivelVP.gearbox.automaticGearUpRevs = scriptConversorManualPraAuto.gearUpRPM;
                                    scriptDirigivelVP.gearbox.automaticStartGear = scriptConversorManualPraAuto.startGear;
                                    scriptDirigivelVP.gearbox.auto2ndGearMinSpeed = scriptConversorManualPraAuto.nextGearMinSpeed;
                                }
                            }
                            catch
                            {
                                if (Zebug.Zebugar)
                                {
                                    // Logging happens only when Zebug is enabled; otherwise a
                                    // failure here is silent and the gearbox keeps whatever was
                                    // already set.
                                    Zebug.LogError("falhou ao configurar o automatico do vpp");
                                }
                            }
                        }
                    }
                }
            }
            //aciona os luzeiros
            try
            {
                // When no separate lit background image is assigned, the lit panel image stands in
                // for it.
                if (imgFundoPainelAceso == null && imgPainelAceso != null) imgFundoPainelAceso = imgPainelAceso;
            }
            catch
            {
            }

            //copia a velocidade maxima...+ 2 crezinho hehe
            speedLimit += 2f;

            // These two calls run for both physics branches, before the needle rotations are
            // captured.
            AcertaUltimaPosicao();
            LoadBancoPosicoes();

            if (terceirizarAnimacoes == false)
            {
                //guarda as rotacoes iniciais de config
                try
                {
                    // The start, mid and max rotations are read once from the scene, giving the
                    // fixed reference poses for the speed needle.
                    rotLocalPntVelocidadeStart = transformPntVelocidade.localRotation;
                    rotLocalPntVelocidadeMaximo = pntVelocidadeMax.transform.localRotation;
                    rotLocalPntVelocidadeMid = pntVelocidadeMeio.transform.localRotation;
                }
                catch
                {
                }
                try
                {
                    // Same capture for the RPM needle; a missing reference leaves all three
                    // rotations at their previous values.
                    rotLocalPntRPMStart = transformPntRPM.localRotation;
                    rotLocalPntRPMMaximo = pntRPMMax.transform.localRotation;
                    rotLocalPntRPMMid = pntRPMMeio.transform.localRotation;
                }
                catch
                {
                }
            }

            // The preference can only switch multi-sound braking off; a bus authored without it is
            // never turned on here.
            if (usarMultiSomFreoPisada == true)
            {
                // A stored 0, or no stored value, keeps the multi-sound; any other value selects
                // the simple brake sound.
                usarMultiSomFreoPisada = (CyveviaPrefs.GetInt("tgUsarFreioSimplesBT5", 0) == 0);
            }

            // Mods do not get audio sources created by this script.
            if (ehMod == false)
            CriaOsAudioSources();

            try
            {
                if (scriptCarroTipo == CYVEVIAControlesBus.tipoControleCarro.Default)
                {
                    // For EVP buses the engine on/off buttons are disabled and the state is set
                    // directly.
                    scriptMobileControls.DesativaBotoesLigaDesligaMotor();
                    if (CyveviaMobileControls.iniciarComBusLigadoEngatado == true)
                    {
                        onibusLigado = true;
                        motorLigado = true;
                        NDR = 1;
                        freioDeMaoAtivado = false;
                        // The engaged start sets running, NDR 1 and released handbrake first, then
                        // LigaDesligaOnibus acts on that state.
                        LigaDesligaOnibus();
                    }
                    else
                    {
                        onibusLigado = false;
                        motorLigado = false;
                        NDR = 0;
                        freioDeMaoAtivado = true;
                    }
                }
                else
                {
                    onibusLigado = false;
                    motorLigado = false;
                    // Manual buses keep their current NDR value; only automatics are forced back
                    // to 0.
                    if (!ehCambioManual)
                        NDR = 0;
                    freioDeMaoAtivado = true;
                    // VPP ignition is delayed through a coroutine so the start sequence can run
                    // over several seconds.
                    StartCoroutine(LigaDesligaVPPNoInicio());
                }

                // The destination sign follows onibusLigado, which is false at this point for VPP
                // buses and is refreshed again by the coroutine.
                scriptLetreiro.LigaDesligaLetreiros(onibusLigado);
            }
            catch
            {
            }

            //cria a camera de re
            CriaCamera2();

            //pega o dude dos claxons
            scriptVoz = (VozesPassageiros)FindObjectOfType(typeof(VozesPassageiros));
            // Caching whether the passenger-voice script exists spares later code from searching
            // the scene again.
            if (scriptVoz == null)
            {
                temScriptVoz = false;
            }
            else
            {
                temScriptVoz = true;
            }

            //fim da pegada do dude dos claxons

            if (terceirizarAnimacoes == false)
            {
                // Restoring windows, wipers, wheels and custom animations happens only when this
                // script animates the parts itself.
                AjeitaPecasAnimadasNoInicio();

                // Lite mode turns animations off right after they have been restored.
                if (CyveviaMobileControls.usarBusLite == true)
                {
                    DesativaAnimacoes();
                }



                if (temArCondicionado == true)
                {
                    // The cabin starts 3 degrees above the outside temperature, so 25 outside
                    // gives 28 inside.
                    temperaturaInternaNatural = CyveviaMobileControls.temperaturaExterna + 3f;
                    temperaturaInterna = temperaturaInternaNatural;
                }
            }

            // Each assigned wheel collider's suspension distance is stored once at start;
            // unassigned colliders leave their stored value untouched.
            if(wcL1 != null)
            {
                wcl1y = wcL1.suspensionDistance;
            }
            if (wcL2 != null)
            {
                wcl2y = wcL2.suspensionDistance;
            }
            if (wcL3 != null)
            {
                wcl3y = wcL3.suspensionDistance;
            }
            if (wcL4 != null)
            {
                wcl4y = wcL4.suspensionDistance;
            }
            if (wcR1 != null)
            {
                wcr1y = wcR1.suspensionDistance;
            }
            if (wcR2 != null)
            {
                wcr2y = wcR2.suspensionDistance;
            }
            if (wcR3 != null)
            {
                wcr3y = wcR3.suspensionDistance;
            }
            if (wcR4 != null)
            {
                wcr4y = wcR4.suspensionDistance;
            }

            //aumenta as luzes se tiver o tah usando
            try
            {
                // Light ranges are doubled once per Start when effects are in use, so a range of
                // 10 becomes 20.
                if (CyveviaMobileControls.TahUsandoEfeitos())
                {
                    foreach (Light lg in luzesDoBusao)
                    {
                        lg.range = lg.range * 2f;
                    }
                }
            }
            catch
            {
            }

            if (ehMod == false)
            {
                //aciona o cobrador
                InstanciaCobrador();
            }

            //verifica se tem efeito de raspar o freio
            try
            {
                // A null ASsomFreioRaspando throws inside the try, and the flag then keeps its
                // previous value.
                if (ASsomFreioRaspando.clip != null)
                {
                    temSomFreioRaspando = true;
                }
                else
                {
                    temSomFreioRaspando = false;
                }
            }
            catch
            {
            }

            //verifica se tem volante animado
            if (transformVolante != null)
            {
                // The flag caches the null check so later code can test a bool instead of the
                // transform.
                temTransformVolante = true;
            }
            else
            {
                temTransformVolante = false;
            }

            //verifica se tem animacao de fumaca no escapamento
            animarFumacaEscapamento = (fumacaEscapamento != null);
            //se tem fumaca mas as particulas desligadas no celular
            if (animarFumacaEscapamento == true && CyveviaMobileControls.usarParticulasJogador == false)
            {
                // The smoke object itself is destroyed when player particles are off, and the flag
                // is cleared so nothing animates it afterwards.
                Destroy(fumacaEscapamento.gameObject);
                animarFumacaEscapamento = false;
            }

            //faz a logica de ajeitar os controles
            CyveviaMobileControls.instance.AlteraControleAgora();

            //AJEITA OS CONTROLES NO INICIO SE EH MOD
            if (ehMod == true)
            {
                try
                {
                    // Mods without a reverse camera have the special reverse-camera object hidden.
                    if (temCameraRe == false && camEspRe != null)
                    {
                        camEspRe.SetActive(false);
                    }
                }
                catch
                {
                }
            }

            // Runs after AlteraControleAgora so the custom animation buttons reflect the newly
            // arranged controls.
            CyveviaMobileControls.instance.MostraEscondeBotoesCustomAnim();

            //aplica ajeitao do forceVertexLit
            if (CyveviaMobileControls.forceVertexLit == true)
            {
                // The shader swap is applied only when the vertex-lit option is on.
                AjeitaShadersVertexLit();
            }
        }

        /// <summary>
        /// Switches every child MeshRenderer to legacy shaders based on its object name: names
        /// containing "ZTR" (built-in buses only), "_transparent_", "_glass" or "_windows_wet" get
        /// shaderTransparentDiffuse, names containing "_emissive_" or "_additive_" are left alone,
        /// and all others get shaderDiffuse. A failure on any renderer stops the loop for the rest,
        /// since the try wraps the whole loop.
        /// </summary>
        private void AjeitaShadersVertexLit()
        {
            if(Zebug.Zebugar)
                Zebug.Log("Trocando shaders tudo para legacy por conta do Vertex Lit!");

            try
            {
                MeshRenderer[] lstMr = transform.GetComponentsInChildren<MeshRenderer>();
                bool ehZTRAux;
                foreach (MeshRenderer go in lstMr)
                {
                    ehZTRAux = false;
                    // The "ZTR" naming rule applies only to built-in buses; mod meshes named that
                    // way get the opaque shader.
                    if(ehMod == false)
                        ehZTRAux = (go.gameObject.name.Contains("ZTR"));

                    if (ehZTRAux || go.gameObject.name.Contains("_transparent_") || 
                        go.gameObject.name.Contains("_glass") || go.gameObject.name.Contains("_windows_wet"))
                    {
                        go.material.shader = shaderTransparentDiffuse;
                    }
                    else if (!go.gameObject.name.Contains("_emissive_") && !go.gameObject.name.Contains("_additive_"))
                    {
                        go.material.shader = shaderDiffuse;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pushes the driver-assist choices to every VPP controller in listaVPVehicleControllers.
        /// The booleans switch ABS, traction control, stability control and anti-spin, pick
        /// LimitFirst or HelpFirst priority, and enable assisted steering and the Street limit
        /// mode; the ratios and custom slip are fixed values. On Default buses the list is never
        /// filled, so the loop throws, the catch swallows it, and nothing is applied.
        /// </summary>
        public void AplicaSteeringAids(bool useABS, bool useTCS, bool useESC, bool useASR, bool useSteeringHelp, bool useLimit, bool limitFirst)
        {
            try
            {
                foreach (VPVehicleController lc in listaVPVehicleControllers)
                {
                    lc.antiLock.enabled = useABS;
                    lc.tractionControl.enabled = useTCS;
                    lc.stabilityControl.enabled = useESC;
                    lc.antiSpin.enabled = useASR;

                    if (limitFirst == true)
                    {
                        lc.steeringAids.priority = VehiclePhysics.SteeringAids.Priority.LimitFirst;
                    }
                    else
                    {
                        lc.steeringAids.priority = VehiclePhysics.SteeringAids.Priority.HelpFirst;
                    }

                    if (useSteeringHelp == true)
                    {
                        lc.steeringAids.helpMode = VehiclePhysics.SteeringAids.HelpMode.AssistedSteerAngle;
                    }
                    else
                    {
                        lc.steeringAids.helpMode = VehiclePhysics.SteeringAids.HelpMode.Disabled;
                    }
                    // Help ratio is always 1 whether help is on or off; only helpMode decides if
                    // it acts.
                    lc.steeringAids.helpRatio = 1f;

                    if (useLimit == true)
                    {
                        lc.steeringAids.limitMode = VehiclePhysics.SteeringAids.LimitMode.Street;
                    }
                    else
                    {
                        lc.steeringAids.limitMode = VehiclePhysics.SteeringAids.LimitMode.Disabled;
                    }

                    // Both limit ratios are fixed at 0.5, and Clamp01 leaves that value as it is.
                    lc.steeringAids.limitRatio = Mathf.Clamp01(0.5f);
                    lc.steeringAids.limitProportionality = Mathf.Clamp01(0.5f);
                    lc.steeringAids.limitCustomSlip = 2f;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the VPP start sequence: both preferences are read before the first wait, then after
        /// 0.3 s the ignition is switched, the start button is held for 3 s, neutral is selected
        /// and the sign is refreshed; 1 s later the handbrake is released if the preference asks
        /// for it. With both preferences at their defaults of 1 the sequence ends at about 4.9 s
        /// and the handbrake stays on.
        /// </summary>
        IEnumerator LigaDesligaVPPNoInicio()
        {
            bool ligarBus = (CyveviaPrefs.GetInt("iniciarLigado", 1) == 1);
            bool ativarFreioDeMao = (CyveviaPrefs.GetInt("freioEstacionamento", 1) == 1);

            yield return new WaitForSeconds(0.3f);

            // When the bus should not start running, only the one-second wait and the handbrake
            // step remain, ending at about 1.3 s.
            if (ligarBus == true)
            {
                ClicouLigaDesligaOnibus();
                yield return new WaitForSeconds(0.3f);

                yield return new WaitForSeconds(0.3f);

                // The static button flags simulate a press of the start button; keeping them set
                // for 3 s acts as holding it so the engine has time to crank.
                BotaoLigaMotor.botaoLigaMotorTahApertado = true;
                BotaoDesligaMotor.botaoDesligaMotorTahApertado = false;
                yield return new WaitForSeconds(3f);
                // Both flags are cleared afterwards so later frames do not see a held button.
                BotaoLigaMotor.botaoLigaMotorTahApertado = false;
                BotaoDesligaMotor.botaoDesligaMotorTahApertado = false;

                // Neutral is selected once the engine has had the 3 s start window.
                ClicouMarchaN(false);

                scriptLetreiro.LigaDesligaLetreiros(onibusLigado);
            }

            yield return new WaitForSeconds(1f);

            // ClicouFreioDeMao is called only when the preference is 0, releasing the handbrake
            // that Start engaged.
            if (ativarFreioDeMao == false)
            {
                ClicouFreioDeMao();
            }

            yield return null;
        }

        /// <summary>
        /// Spawns the fare collector from the "cobrador" resource only when the global option and
        /// the bus's temCobrador are both on. The instance is parented to posCobrador with zeroed
        /// local position and rotation so it sits exactly on that anchor, and its cobradorFala
        /// component is kept in scriptCobrador; any failure leaves no collector and is swallowed.
        /// </summary>
        public void InstanciaCobrador()
        {
            if(CyveviaMobileControls.usarCobrador == true && temCobrador == true)
            {
                try
                {
                    GameObject instanciaCobrador = Instantiate(Resources.Load("cobrador")) as GameObject;

                    if (instanciaCobrador != null)
                    {
                        instanciaCobrador.transform.SetParent(posCobrador);
                        instanciaCobrador.transform.localPosition = Vector3.zero;
                        instanciaCobrador.transform.localRotation = Quaternion.identity;

                        try
                        {
                            scriptCobrador = instanciaCobrador.GetComponent<cobradorFala>();
                        }
                        catch
                        {
                            if (Zebug.Zebugar) Zebug.LogError("Deu ruim ao associar o script do cobrador!");
                        }
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Shows or hides the steering wheel object; an unassigned transformVolante makes the call
        /// do nothing.
        /// </summary>
        public void MostraEscondeVolante(bool ehPraMostrar)
        {
            try
            {
                transformVolante.gameObject.SetActive(ehPraMostrar);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restores per-bus part state at start: window, cover and sunshade flags are read from
        /// CyveviaPrefs keys prefixed with the GameObject name, each defaulting to 1 (true), and
        /// the matching Clicou methods are called afterwards. It also sets the sound RPM limit,
        /// wipers, needle references, wheel parents, lite or normal wheel meshes and the starting
        /// state of up to ten custom animations.
        /// </summary>
        private void AjeitaPecasAnimadasNoInicio()
        {
            //le as variaveis para ver se as portas estao abertas ou fechadas
            //janelas AWBK
            janelasAWBKabertas = (CyveviaPrefs.GetInt(this.gameObject.name + "_AWBKopen", 1) == 1);

            //janelas AWFR
            janelasAWFRabertas = (CyveviaPrefs.GetInt(this.gameObject.name + "_AWFRopen", 1) == 1);

            //janelas AWD
            janelasAWDabertas = (CyveviaPrefs.GetInt(this.gameObject.name + "_AWDopen", 1) == 1);

            //tampoes AEM1
            tampaoAEM1aberto = (CyveviaPrefs.GetInt(this.gameObject.name + "_AEM1open", 1) == 1);

            //tampoes ASU
            parasolAtivadoASU = (CyveviaPrefs.GetInt(this.gameObject.name + "_ASUopen", 1) == 1);

            // The Clicou calls come after every flag has been read, so each one acts on the
            // restored value.
            ClicouAbrirJanelasAWBK();
            ClicouAbrirJanelasAWFR();
            ClicouAbrirJanelasAWD();
            ClicouAbrirTampoesAEM1();
            ClicouAbrirParasolASU();

            // Turn signal, ignition key and both gear levers are refreshed after the parts, so the
            // dashboard matches the restored state.
            AtualizaSetaAnimada();
            AtualizaChaveIgnicao();
            AtualizaCambioManual();
            AtualizaCambioAutomatico();

            //recarrega max rpm de novo
            try
            {
                // The RPM limit is chosen in order: the needle's max RPM, then busMaxRPM, then
                // 3000; for example PNRPMmaxRPM 0 and busMaxRPM 2800 gives 2800.
                if (!ehMod)
                {
                    if (useRealisticSoundScript == true)
                    {
                        if (PNRPMmaxRPM > 0f)
                        {
                            scriptRES.maxRPMLimit = PNRPMmaxRPM;
                        }
                        else if (busMaxRPM > 0f)
                        {
                            scriptRES.maxRPMLimit = busMaxRPM;
                        }
                        else
                        {
                            scriptRES.maxRPMLimit = 3000f;
                        }
                    }
                }
            }
            catch
            {
            }

            //corrige os wiper blades no modo do animarLimpadoresNovoAWIP
            try
            {
                if (animarLimpadoresNovoAWIP == true)
                {
                    // Every wiper from index 1 up is disabled and only index 0 stays on; with
                    // qtdeLimpadoresAnimados at 3, indices 1 and 2 go off.
                    for (int i = 1; i < qtdeLimpadoresAnimados; i++)
                    {
                        limpadoresAWIP[i].enabled = false;
                    }
                    limpadoresAWIP[0].enabled = true;
                }
            }
            catch
            { }

            //corrige os sets dos ponteiros
            try
            {
                // The new-style speed needle is used only when its transform is assigned; its
                // starting Euler angles become the zero pose.
                usarPNSPD = (PNSPDtransformPonteiroVelocidade != null);
                if (usarPNSPD == true)
                {
                    PNSPDstartEulerAngles = PNSPDtransformPonteiroVelocidade.localEulerAngles;
                    MApntVelocidade = PNSPDtransformPonteiroVelocidade.GetComponent<Renderer>().material;
                }
            }
            catch
            {
            }

            try
            {
                // Same set-up for the RPM needle, keeping its starting angles and renderer
                // material.
                usarPNRPM = (PNRPMtransformPonteiroRPM != null);
                if (usarPNRPM == true)
                {
                    PNRPMstartEulerAngles = PNRPMtransformPonteiroRPM.localEulerAngles;
                    MApntRPM = PNRPMtransformPonteiroRPM.GetComponent<Renderer>().material;
                }
            }
            catch
            {
            }

            try
            {
                // Wheel meshes are moved under their side and axle parents by name match, only for
                // built-in buses with ConfigurarRodasRuntime on.
                if (ConfigurarRodasRuntime == true && ehMod == false)
                {
                    Transform[] listaPartesOnibus = this.transform.GetComponentsInChildren<Transform>();
                    foreach(Transform rodaActual in listaPartesOnibus)
                    {
                        try
                        {
                            // Both the normal ("WL1") and lite ("WLL1") mesh names go to the same
                            // parent, so either version lines up on the axle.
                            if (rodaActual.name.Contains("WL1") || rodaActual.name.Contains("WLL1"))
                            {
                                if (parentRodaE1 != null)
                                {
                                    rodaActual.SetParent(parentRodaE1);
                                    // Zeroing the local position after reparenting puts the mesh
                                    // on the parent's pivot.
                                    rodaActual.localPosition = Vector3.zero;
                                }
                            }
                        }
                        catch
                        { }
                        try
                        {
                            if (rodaActual.name.Contains("WL2") || rodaActual.name.Contains("WLL2"))
                            {
                                if (parentRodaE2 != null)
                                {
                                    rodaActual.SetParent(parentRodaE2);
                                    rodaActual.localPosition = Vector3.zero;
                                }
                            }
                        }
                        catch
                        { }
                        try
                        {
                            if (rodaActual.name.Contains("WL3") || rodaActual.name.Contains("WLL3"))
                            {
                                if (parentRodaE3 != null)
                                {
                                    rodaActual.SetParent(parentRodaE3);
                                    rodaActual.localPosition = Vector3.zero;
                                }
                            }
                        }
                        catch
                        { }

                        // The right side follows the same pattern with "WR" and "WRR" names and
                        // the parentRodaD transforms.
                        try
                        {
                            if (rodaActual.name.Contains("WR1") || rodaActual.name.Contains("WRR1"))
                            {
                                if (parentRodaD1 != null)
                                {
                                    rodaActual.SetParent(parentRodaD1);
                                    rodaActual.localPosition = Vector3.zero;
                                }
                            }
                        }
                        catch
                        { }
                        try
                        {
                            if (rodaActual.name.Contains("WR2") || rodaActual.name.Contains("WRR2"))
                            {
                                if (parentRodaD2 != null)
                                {
                                    rodaActual.SetParent(parentRodaD2);
                                    rodaActual.localPosition = Vector3.zero;
                                }
                            }
                        }
                        catch
                        { }
                        try
                        {
                            if (rodaActual.name.Contains("WR3") || rodaActual.name.Contains("WRR3"))
                            {
                                if (parentRodaD3 != null)
                                {
                                    rodaActual.SetParent(parentRodaD3);
                                    rodaActual.localPosition = Vector3.zero;
                                }
                            }
                        }
                        catch
                        { }
                    }
                }
            }
            catch
            {
            }

            //troca as rodas e se nao tiver eles ele ignora
            try
            {
                // The lite/normal swap runs only if the left front lite wheel exists; buses
                // without "WLL1" under parentRodaE1 keep their wheels untouched.
                if (parentRodaE1.Find("WLL1") != null)
                {
                    try
                    {
                        // In lite mode the lite wheels are shown; otherwise they are hidden.
                        parentRodaE1.Find("WLL1").gameObject.SetActive(CyveviaMobileControls.usarBusLite);
                    }
                    catch
                    {}
                    try
                    {
                        parentRodaE2.Find("WLL2").gameObject.SetActive(CyveviaMobileControls.usarBusLite);
                    }
                    catch
                    { }
                    try
                    {
                        parentRodaE3.Find("WLL3").gameObject.SetActive(CyveviaMobileControls.usarBusLite);
                    }
                    catch
                    { }

                    try
                    {
                        parentRodaD1.Find("WRR1").gameObject.SetActive(CyveviaMobileControls.usarBusLite);
                    }
                    catch
                    { }
                    try
                    {
                        parentRodaD2.Find("WRR2").gameObject.SetActive(CyveviaMobileControls.usarBusLite);
                    }
                    catch
                    { }
                    try
                    {
                        parentRodaD3.Find("WRR3").gameObject.SetActive(CyveviaMobileControls.usarBusLite);
                    }
                    catch
                    { }

                    //desativa as rodas comuns
                    try
                    {
                        // The normal wheels get the opposite state, so exactly one version of each
                        // wheel is visible when both exist.
                        parentRodaE1.Find("WL1").gameObject.SetActive(!CyveviaMobileControls.usarBusLite);
                    }
                    catch
                    {
                    }
                    try
                    {
                        parentRodaE2.Find("WL2").gameObject.SetActive(!CyveviaMobileControls.usarBusLite);
                    }
                    catch
                    {
                    }
                    try
                    {
                        parentRodaE3.Find("WL3").gameObject.SetActive(!CyveviaMobileControls.usarBusLite);
                    }
                    catch
                    {
                    }
                    try
                    {
                        parentRodaD1.Find("WR1").gameObject.SetActive(!CyveviaMobileControls.usarBusLite);
                    }
                    catch
                    {
                    }
                    try
                    {
                        parentRodaD2.Find("WR2").gameObject.SetActive(!CyveviaMobileControls.usarBusLite);
                    }
                    catch
                    {
                    }
                    try
                    {
                        parentRodaD3.Find("WR3").gameObject.SetActive(!CyveviaMobileControls.usarBusLite);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            //AKI COMEÇA OS AJUSTES DA ANIMACAO ON/OFF DIRETO DA BARRA DE ANIMACAO

            //animacao 001
            if (temCustomAnim001 == true)
            {
                // Each custom animation first has all its onObjects deactivated, giving a known
                // off state before FazAnimacoesCustomAnim is asked to turn it on.
                try
                {
                    foreach (GameObject gtm in anim001.onObjects)
                    {
                        gtm.SetActive(false);
                    }

                    if (customAnimStartOn001 == true)
                    {
                        // Only animations flagged to start on are triggered, with false as the
                        // second argument.
                        FazAnimacoesCustomAnim(1, false);
                    }
                }
                catch
                {
                }
            }

            //animacao 002
            if (temCustomAnim002 == true)
            {
                try
                {
                    foreach (GameObject gtm in anim002.onObjects)
                    {
                        gtm.SetActive(false);
                    }

                    if (customAnimStartOn002 == true)
                    {
                        FazAnimacoesCustomAnim(2, false);
                    }
                }
                catch
                {
                }
            }

            //animacao 003
            if (temCustomAnim003 == true)
            {
                try
                {
                    foreach (GameObject gtm in anim003.onObjects)
                    {
                        gtm.SetActive(false);
                    }

                    if (customAnimStartOn003 == true)
                    {
                        FazAnimacoesCustomAnim(3, false);
                    }
                }
                catch
                {
                }
            }

            //animacao 004
            if (temCustomAnim004 == true)
            {
                try
                {
                    foreach (GameObject gtm in anim004.onObjects)
                    {
                        gtm.SetActive(false);
                    }

                    if (customAnimStartOn004 == true)
                    {
                        FazAnimacoesCustomAnim(4, false);
                    }
                }
                catch
                {
                }
            }

            //animacao 005
            if (temCustomAnim005 == true)
            {
                // Animations 005 to 010 repeat the same reset-then-optional-start sequence with
                // their own fields and index.
                try
                {
                    foreach (GameObject gtm in anim005.onObjects)
                    {
                        gtm.SetActive(false);
                    }

                    if (customAnimStartOn005 == true)
                    {
                        FazAnimacoesCustomAnim(5, false);
                    }
                }
                catch
                {
                }
            }

            //animacao 006
            if (temCustomAnim006 == true)
            {
                try
                {
                    foreach (GameObject gtm in anim006.onObjects)
                    {
                        gtm.SetActive(false);
                    }

                    if (customAnimStartOn006 == true)
                    {
                        FazAnimacoesCustomAnim(6, false);
                    }
                }
                catch
                {
                }
            }

            //animacao 007
            if (temCustomAnim007 == true)
            {
                try
                {
                    foreach (GameObject gtm in anim007.onObjects)
                    {
                        gtm.SetActive(false);
                    }

                    if (customAnimStartOn007 == true)
                    {
                        FazAnimacoesCustomAnim(7, false);
                    }
                }
                catch
                {
                }
            }

            //animacao 008
            if (temCustomAnim008 == true)
            {
                try
                {
                    foreach (GameObject gtm in anim008.onObjects)
                    {
                        gtm.SetActive(false);
                    }

                    if (customAnimStartOn008 == true)
                    {
                        FazAnimacoesCustomAnim(8, false);
                    }
                }
                catch
                {
                }
            }

            //animacao 009
            if (temCustomAnim009 == true)
            {
                try
                {
                    foreach (GameObject gtm in anim009.onObjects)
                    {
                        gtm.SetActive(false);
                    }

                    if (customAnimStartOn009 == true)
                    {
                        FazAnimacoesCustomAnim(9, false);
                    }
                }
                catch
                {
                }
            }

            //animacao 010
            if (temCustomAnim010 == true)
            {
                try
                {
                    foreach (GameObject gtm in anim010.onObjects)
                    {
                        gtm.SetActive(false);
                    }

                    if (customAnimStartOn010 == true)
                    {
                        // The last custom slot uses index 10, matching anim010 and
                        // customAnimStartOn010.
                        FazAnimacoesCustomAnim(10, false);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes the five part flags back under the same name-prefixed keys that
        /// AjeitaPecasAnimadasNoInicio reads. Each key stores the inverse of its flag: an open AWBK
        /// window writes 0, which the next load reads as janelasAWBKabertas = false before
        /// ClicouAbrirJanelasAWBK runs.
        /// </summary>
        private void SalvaPecasAnimadasAoSair()
        {
            //janelas AWBK
            if (janelasAWBKabertas == true)
            {
                CyveviaPrefs.SetInt(this.gameObject.name + "_AWBKopen", 0);
            }
            else
            {
                CyveviaPrefs.SetInt(this.gameObject.name + "_AWBKopen", 1);
            }

            //janelas AWFR
            if (janelasAWFRabertas == true)
            {
                CyveviaPrefs.SetInt(this.gameObject.name + "_AWFRopen", 0);
            }
            else
            {
                CyveviaPrefs.SetInt(this.gameObject.name + "_AWFRopen", 1);
            }

            //janelas AWD
            if (janelasAWDabertas == true)
            {
                CyveviaPrefs.SetInt(this.gameObject.name + "_AWDopen", 0);
            }
            else
            {
                CyveviaPrefs.SetInt(this.gameObject.name + "_AWDopen", 1);
            }

            //tampoes AEM1
            if (tampaoAEM1aberto == true)
            {
                CyveviaPrefs.SetInt(this.gameObject.name + "_AEM1open", 0);
            }
            else
            {
                CyveviaPrefs.SetInt(this.gameObject.name + "_AEM1open", 1);
            }

            //tampoes ASU
            if (parasolAtivadoASU == true)
            {
                CyveviaPrefs.SetInt(this.gameObject.name + "_ASUopen", 0);
            }
            else
            {
                CyveviaPrefs.SetInt(this.gameObject.name + "_ASUopen", 1);
            }

            // The save is forced once, after all five keys have been set.
            CyveviaPrefs.SaveNow();
        }
    }
}
