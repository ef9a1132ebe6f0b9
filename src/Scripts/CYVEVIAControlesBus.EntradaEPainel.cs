/*
 * Sets up a bus controller when it loads, keeps dashboard parts in step with the bus's state,
 * turns panel clicks and input buttons into bus actions, and saves per-bus counters. Awake runs
 * first. It stores the static instance, looks up shaders and sibling components, zeroes rigidbody
 * drag, adjusts the cab camera's head-movement joints, wraps the cab camera point in a container
 * and loads saved distance and turnstile totals. AtualizaVariaveisDosObjetos caches transforms and
 * per-renderer materials, and AnimaPonteiros later uses those transforms to turn the steering
 * wheel and gauge needles. ProcessaInput routes input to action methods defined elsewhere in the
 * class. OnDestroy writes the counters back and clears the instance. Many steps sit in empty catch
 * blocks, so a missing reference skips just that step.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using VehiclePhysics;
using UnityEngine.UI;
using NAudio.Wave;

namespace Cyvevia {
    public partial class CYVEVIAControlesBus : MonoBehaviour {

        /// <summary>
        /// Unity calls Awake once when the component loads, before Start. Everything else in this
        /// file reads fields that are filled in here.
        /// </summary>
        private void Awake() {
            // The static instance is set here and set back to null in OnDestroy, so code reading
            // it sees null once this bus is gone.
            instance = this;
            // Copies whatever CyveviaMobileControls.instance holds right now. Unity does not fix
            // the Awake order between different objects, so this depends on that component having
            // awoken first.
            scriptMobileControls = CyveviaMobileControls.instance;

            // Shader.Find returns null for a shader name it cannot resolve, so any of these fields
            // may be null if a shader is not available in the build.
            shaderStandard = Shader.Find("Standard");
            shaderEmissive = Shader.Find("Self-Illumin/Diffuse");
            shaderAdditive = Shader.Find("Mobile/Particles/Additive");
            shaderDiffuse = Shader.Find("Diffuse");
            shaderTransparentDiffuse = Shader.Find("Transparent/Diffuse");
            shaderVertexLit = Shader.Find("VertexLit");

            // AnimaPonteiros multiplies busSteer by this value. With busSteer at 0.5 the wheel
            // turns 450 degrees, and at -1 it turns -900 degrees.
            maxGrausGiroVolante = 900;

            // Drag and angular drag are zeroed on the main body and on the two optional T1/T2
            // bodies. The null checks let a bus without those extra bodies skip them.
            if (corpoRigido != null) {
                corpoRigido.drag = 0.0f;
                corpoRigido.angularDrag = 0.0f;
            }

            if (corpoRigidoT1 != null) {
                corpoRigidoT1.drag = 0.0f;
                corpoRigidoT1.angularDrag = 0.0f;
            }

            if (corpoRigidoT2 != null) {
                corpoRigidoT2.drag = 0.0f;
                corpoRigidoT2.angularDrag = 0.0f;
            }

            try {
                // Door controller on the same GameObject. ProcessaInput sends every door-button
                // click to it.
                scritptPortas = GetComponent<CYVEVIACtrlPortasPeds>();
            }
            catch {
            }

            try {
                // Itinerary sign component on the same GameObject. It is only looked up here.
                scriptLetreiro = GetComponent<TrocaItinerario>();
            }
            catch {
            }

            // When corpoRigido is null, the error is logged only if Zebug.Zebugar is set. Reading
            // .mass then throws, the empty catch swallows it, and massaPadraoDoBusao keeps its
            // previous value.
            try {
                if (corpoRigido == null)
                    if (Zebug.Zebugar)
                        Zebug.LogError("FAVOR CONFIGURAR O CORPORIGIDO NO SCRIPT CyveviaControlesBus!");

                // Records the mass the rigidbody had in the scene as the bus's baseline mass.
                massaPadraoDoBusao = corpoRigido.mass;
            }
            catch {
            }

            try {
                // Falls back to a ConfigurableJoint on this same GameObject only when none was
                // assigned in the inspector.
                if (jointArticulado1 == null)
                    jointArticulado1 = GetComponent<ConfigurableJoint>();
            }
            catch {
            }

            // With higher-quality mirrors on, the right and left mirror render distances become
            // 100 and 150. Otherwise they keep the values they already had.
            if (CyveviaMobileControls.espelhosMaisQualidade) {
                distRenderEspelhoDir = 100f;
                distRenderEspelhoEsq = 150f;
            }

            AtualizaEspelhosMobile();

            // When animations are handed off to other code, material and transform caching is
            // skipped. ProcessaInput also returns early in that mode.
            if (!terceirizarAnimacoes)
                AtualizaVariaveisDosObjetos();

            // The flag is true when the saved "travaDasPortas" value is 1, and also when nothing
            // is saved, because the default is 1.
            temAnjoDaGuarda = CyveviaPrefs.GetInt("travaDasPortas", 1) == 1;

            if (!ehMod) {
                // With head movement off, the non-mod bus strips the hinge, configurable joint and
                // rigidbody from the cab camera's parent. Each removal has its own try, so one
                // missing component does not stop the others. The joints go before the Rigidbody
                // they depend on.
                if (!CyveviaMobileControls.usarMovimentoDaCabeca) {
                    try {
                        Destroy(posicaoCamF1.parent.gameObject.GetComponent<HingeJoint>());
                    }
                    catch {
                    }

                    try {
                        Destroy(posicaoCamF1.parent.gameObject.GetComponent<ConfigurableJoint>());
                    }
                    catch {
                    }

                    try {
                        Destroy(posicaoCamF1.parent.gameObject.GetComponent<Rigidbody>());
                    }
                    catch {
                    }
                }
                else {
                    // True only for GameObjects named exactly "Mond08" or "Mond08lite". Those keep
                    // their existing head joint setup under the new head-movement mode.
                    bool botiGenteBiruleibaLindoPalhaçoDeShopNome = gameObject.name.Equals("Mond08") || gameObject.name.Equals("Mond08lite");

                    // Under the new head-movement mode, the old physics pieces are removed and a
                    // replacement joint is built by CriaJoint against corpoRigido.
                    if (CyveviaMobileControls.usarNovoMovimentoCabeca && !botiGenteBiruleibaLindoPalhaçoDeShopNome) {
                        try {
                            Destroy(posicaoCamF1.parent.gameObject.GetComponent<HingeJoint>());
                        }
                        catch {
                        }

                        try {
                            Destroy(posicaoCamF1.parent.gameObject.GetComponent<ConfigurableJoint>());
                        }
                        catch {
                        }

                        try {
                            Destroy(posicaoCamF1.parent.gameObject.GetComponent<Rigidbody>());
                        }
                        catch {
                        }

                        CyveviaConfiguraJointDaCabeca.CriaJoint(true, corpoRigido, posicaoCamF1.parent.gameObject);
                    }
                }
            }

            // Inserts an empty containerCamF1 between posicaoCamF1 and its old parent. The
            // container sits at the parent's local origin with no rotation, so re-parenting
            // posicaoCamF1 keeps its pose. Unlike earlier steps this block has no try, so
            // posicaoCamF1 must be assigned.
            goContainerCamF1 = new GameObject("containerCamF1");
            containerCamF1 = goContainerCamF1.transform;
            containerCamF1.SetParent(posicaoCamF1.parent);
            containerCamF1.localPosition = Vector3.zero;
            containerCamF1.localRotation = Quaternion.identity;
            posicaoCamF1.SetParent(containerCamF1);

            // The bus's own reflection probe is created only when reflections are on and
            // screen-space reflections are off. It is parented at the bus origin so it travels
            // with the bus.
            if (CyveviaMobileControls.usarReflexos && !CyveviaMobileControls.usarReflexosSSR) {
                refProbe = Instantiate(Resources.Load("refProbeReflexosBus") as GameObject);
                refProbe.transform.SetParent(transform);
                refProbe.transform.localPosition = Vector3.zero;
                refProbe.transform.localRotation = Quaternion.identity;
            }

            // Cached main camera. CriaCamera2 copies its settings, and ProcessaInput casts rays
            // from it when the XFrame path is used.
            cameraAtual = Camera.main;
            // Distance and per-bus turnstile totals are stored under keys that include the current
            // bus name, so each bus keeps its own totals. CatracadosGeral is shared across all
            // buses. The session count restarts at zero on every load and is never saved.
            distPercorridaTotal = CyveviaPrefs.GetFloat("DPT_" + CyveviaMobileControls.strNomeDoBusAtual, 0f);

            qtdeCatracadosSessao = 0;
            qtdeCatracadosEsteBusTotal = CyveviaPrefs.GetInt("Catracados_" + CyveviaMobileControls.strNomeDoBusAtual, 0);
            qtdeCatracadosGeral = CyveviaPrefs.GetInt("CatracadosGeral", 0);
        }

        /// <summary>
        /// Creates the second-screen camera only when the option is on and more than one display
        /// exists. This needs cameraAtual, which Awake sets.
        /// </summary>
        private void CriaCamera2() {
            if (CyveviaMobileControls.usarCamera2 && Display.displays.Length > 1) {
                // The new camera renders to display index 1, which Activate switches on, and
                // copies the main camera's rendering settings. Its tag stays Untagged, so
                // Camera.main still finds the original camera. Its position is not set here.
                camera2obj = new GameObject();
                camera2obj.name = "cam2";
                camera2 = camera2obj.AddComponent<Camera>();
                camera2.targetDisplay = 1;
                camera2.tag = "Untagged";
                camera2.allowHDR = cameraAtual.allowHDR;
                camera2.allowMSAA = cameraAtual.allowMSAA;
                camera2.fieldOfView = cameraAtual.fieldOfView;
                camera2.farClipPlane = cameraAtual.farClipPlane;
                camera2.nearClipPlane = cameraAtual.nearClipPlane;
                camera2.renderingPath = cameraAtual.renderingPath;
                camera2.cullingMask = cameraAtual.cullingMask;
                Display.displays[1].Activate();
                temCamera2 = true;
            }
        }

        /// <summary>
        /// Saves the counters and animated parts before clearing the static instance, so the save
        /// calls still run while the instance is valid.
        /// </summary>
        private void OnDestroy() {
            SalvaCatracados();
            SalvaPecasAnimadasAoSair();
            instance = null;
        }

        /// <summary>
        /// Public, so the totals can also be saved outside of OnDestroy. It writes the same keys
        /// Awake reads: distance and per-bus count keyed by bus name, plus the shared total.
        /// </summary>
        public void SalvaCatracados() {
            CyveviaPrefs.SetFloat("DPT_" + CyveviaMobileControls.strNomeDoBusAtual, distPercorridaTotal);
            CyveviaPrefs.SetInt("Catracados_" + CyveviaMobileControls.strNomeDoBusAtual, qtdeCatracadosEsteBusTotal);
            CyveviaPrefs.SetInt("CatracadosGeral", qtdeCatracadosGeral);
        }

        /// <summary>
        /// Caches transforms and materials. Each lookup has its own try, so an unassigned field
        /// leaves only its own cache null and the rest carry on. Reading Renderer.material gives
        /// that renderer its own material instance, so later changes affect only that renderer. The
        /// T1 and T2 blocks repeat the main set for the extra body sections.
        /// </summary>
        private void AtualizaVariaveisDosObjetos() {
            try {
                transformVolante = pecaVolante.transform;
            }
            catch {
            }

            try {
                transformPntVelocidade = pntVelocidade.transform;
            }
            catch {
            }

            try {
                transformPntRPM = pntRPM.transform;
            }
            catch {
            }

            try {
                MAtexLanternasAcesas = texLanternasAcesas.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjetosAcesosBusaoLigado = texObjetosAcesosBusaoLigado.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzFarolAlto = texObjLuzFarolAlto.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzFarolBaixo = texObjLuzFarolBaixo.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasE = texObjSetasE.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasD = texObjSetasD.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasRe = texObjSetasRe.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasFreio = texObjSetasFreio.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasFreio2 = texObjSetasFreio2.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzInterna1 = texObjLuzInterna1.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzInterna2 = texObjLuzInterna2.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzInterna3 = texObjLuzInterna3.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjParadaSolicitada = texObjParadaSolicitada.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexLanternasAcesasT1 = texLanternasAcesasT1.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjetosAcesosBusaoLigadoT1 = texObjetosAcesosBusaoLigadoT1.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzFarolAltoT1 = texObjLuzFarolAltoT1.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzFarolBaixoT1 = texObjLuzFarolBaixoT1.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasET1 = texObjSetasET1.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasDT1 = texObjSetasDT1.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasReT1 = texObjSetasReT1.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasFreioT1 = texObjSetasFreioT1.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasFreio2T1 = texObjSetasFreio2T1.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzInterna1T1 = texObjLuzInterna1T1.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzInterna2T1 = texObjLuzInterna2T1.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzInterna3T1 = texObjLuzInterna3T1.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjParadaSolicitadaT1 = texObjParadaSolicitadaT1.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexLanternasAcesasT2 = texLanternasAcesasT2.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjetosAcesosBusaoLigadoT2 = texObjetosAcesosBusaoLigadoT2.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzFarolAltoT2 = texObjLuzFarolAltoT2.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzFarolBaixoT2 = texObjLuzFarolBaixoT2.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasET2 = texObjSetasET2.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasDT2 = texObjSetasDT2.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasReT2 = texObjSetasReT2.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasFreioT2 = texObjSetasFreioT2.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjSetasFreio2T2 = texObjSetasFreio2T2.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzInterna1T2 = texObjLuzInterna1T2.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzInterna2T2 = texObjLuzInterna2T2.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjLuzInterna3T2 = texObjLuzInterna3T2.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexObjParadaSolicitadaT2 = texObjParadaSolicitadaT2.GetComponent<Renderer>().material;
            }
            catch {
            }

            // Needle and unanimated-part materials, followed by the dashboard warning-light
            // materials.
            try {
                MApntVelocidade = pntVelocidade.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MApntRPM = pntRPM.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MApntNaoAnimados = pntNaoAnimados.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexPainelAceso = texPainelAceso.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexPaiSetas = texPaiSetas.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexPaiSetasD = texPaiSetasD.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexPaiSetasE = texPaiSetasE.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexPaiBateria = texPaiBateria.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexPaiFreioMaoLuz = texPaiFreioMaoLuz.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexPaiFarolBaixo = texPaiFarolBaixo.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexPaiFarolAlto = texPaiFarolAlto.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexPaiParadaSolicitada = texPaiParadaSolicitada.GetComponent<Renderer>().material;
            }
            catch {
            }

            try {
                MAtexPaiFreio = texPaiFreio.GetComponent<Renderer>().material;
            }
            catch {
            }

            // These six fields are already Renderers, so their material is read directly. There is
            // one ON and one OFF material for each of the D, N and R automatic gear buttons.
            try {
                MAtexcambioAAUDXOFF = cambioAAUDXOFF.material;
            }
            catch {
            }

            try {
                MAtexcambioAAUDXON = cambioAAUDXON.material;
            }
            catch {
            }

            try {
                MAtexcambioAAUNXOFF = cambioAAUNXOFF.material;
            }
            catch {
            }

            try {
                MAtexcambioAAUNXON = cambioAAUNXON.material;
            }
            catch {
            }

            try {
                MAtexcambioAAURXOFF = cambioAAURXOFF.material;
            }
            catch {
            }

            try {
                MAtexcambioAAURXON = cambioAAURXON.material;
            }
            catch {
            }
        }

        /// <summary>
        /// Turns the steering wheel and gauge needles from the current steering, speed and RPM.
        /// Each part sits in its own try, so a missing needle does not stop the others.
        /// </summary>
        private void AnimaPonteiros() {
            if (ehMod) {
                // Não retirar a checagem, os mods podem não ter volante na versão lite
                if (temTransformVolante)
                    transformVolante.localRotation = Quaternion.Euler(0.0f, busSteer * maxGrausGiroVolante, 0.0f);
            }
            else {
                // Non-mod buses turn the wheel around Z by writing only z of a stored Euler
                // vector, so its x and y stay as they were set. For example, busSteer 0.2 gives
                // 180 degrees.
                volanteRotacionadoEulerAngles.z = busSteer * maxGrausGiroVolante;

                try {
                    transformVolante.localEulerAngles = volanteRotacionadoEulerAngles;
                }
                catch {
                }
            }

            try {
                // Speed is turned into a 0 to 1 fraction. Non-VPPRO buses divide by their max
                // forward speed, and VPPRO divides km/h by 120, so 60 km/h gives 0.5.
                if (scriptCarroTipo != tipoControleCarro.VPPRO)
                    speedFactor = scriptDirigivel.speed / scriptDirigivel.maxSpeedForward;
                else
                    speedFactor = speedkmh / 120f;

                // The needle uses two Slerp segments: fractions 0 to 0.5 run from start to mid,
                // and 0.5 to 1 run from mid to max. At 90 km/h on VPPRO the fraction is 0.75,
                // which gives t = 0.5, halfway from mid to max. Quaternion.Slerp clamps t, so the
                // needle rests at max above 120 km/h and at start for negative values.
                if (speedFactor <= 0.5f)
                    relativeRotation = Quaternion.Slerp(rotLocalPntVelocidadeStart, rotLocalPntVelocidadeMid, speedFactor * 2.0f);
                else
                    relativeRotation = Quaternion.Slerp(rotLocalPntVelocidadeMid, rotLocalPntVelocidadeMaximo, (speedFactor - 0.5f) * 2.0f);

                transformPntVelocidade.localRotation = relativeRotation;
            }
            catch {
            }

            try {
                // The RPM needle uses the same two-segment mapping. For example, 1500 of 3000 RPM
                // gives 0.5, which puts the needle exactly at mid.
                rpmFactor = busRPM / busMaxRPM;

                // When speedkmh is negative the RPM needle is not updated and keeps its last
                // rotation.
                if (speedkmh >= 0) {
                    if (0.5f >= rpmFactor)
                        relativeRotation = Quaternion.Slerp(rotLocalPntRPMStart, rotLocalPntRPMMid, rpmFactor * 2.0f);
                    else
                        relativeRotation = Quaternion.Slerp(rotLocalPntRPMMid, rotLocalPntRPMMaximo, (rpmFactor - 0.5f) * 2.0f);

                    transformPntRPM.localRotation = relativeRotation;
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Debug readout shown only when on-screen debug is enabled and the bus uses VPPRO. It
        /// shows the live max steer angle next to the raw steering input.
        /// </summary>
        private void OnGUI() {
            if (!CyveviaMobileControls.showDebugOnScreen)
                return;

            if (scriptCarroTipo != tipoControleCarro.VPPRO)
                return;

            GUI.Label(new Rect(10, 10, 800, 20), "Max Steer Angle: " + scriptDirigivelVP.steering.maxSteerAngle.ToString());
            GUI.Label(new Rect(10, 30, 800, 20), "Cyvevia Input Steer: " + CyveviaMobileControls.inputVolante);
        }

        /// <summary>
        /// Only on VPPRO. With the high-speed toggle on, the steer limit drops linearly with speed
        /// and is clamped between 5 and maxSteerAngle. For example, with max 40 and slider 4, 60
        /// km/h gives 40 - 15 = 25, and 160 km/h gives 0, which clamps to 5. With the toggle off,
        /// the full maxSteerAngle is restored.
        /// </summary>
        public void LimitSteerAngle() {
            if (scriptCarroTipo == tipoControleCarro.VPPRO) {
                if (CyveviaMobileControls.instance.tgForcasRodasAltaVelocidade.isOn) {
                    float steerAngle = maxSteerAngle - (speedkmh / CyveviaMobileControls.instance.sliderForcaRodasAltaVelocidade.value);
                    scriptDirigivelVP.steering.maxSteerAngle = Mathf.Clamp(steerAngle, 5f, maxSteerAngle);
                }
                else
                    scriptDirigivelVP.steering.maxSteerAngle = maxSteerAngle;
            }
        }

        private void ProcessaInput() {
            // Worked out before the early returns, so it stays current even while input is
            // blocked. Panel clicks only count while Ctrl is held or the panel-button camera is
            // selected.
            allowMouseClicks = CyveviaMobileControls.apertandoCtrl || MouseOrbitCSHARP.CYVEVIA_SelCamera == MouseOrbitCSHARP.ZipoCamera.camBotoesPainel;

            // Impede de processar os Inputs enquanto faz as configurações iniciais de carregamento e setadas
            if (!CyveviaMobileControls.allowGameInput)
                return;

            // In hand-off mode no clicks or keys are handled here at all.
            if (terceirizarAnimacoes)
                return;

            if (allowMouseClicks && Input.GetMouseButtonDown(0)) {
                RaycastHit hitCYVEVIA;
                Ray rayCYVEVIA;

                // The ray comes from the XFrame manager when that accelerator is in use, and from
                // Camera.main otherwise.
                if (CyveviaMobileControls.usarXFrameAccelerator)
                    rayCYVEVIA = XFrameEffect.XFrameManager.instance.ScreenPointToRay(cameraAtual, Input.mousePosition);
                else
                    rayCYVEVIA = Camera.main.ScreenPointToRay(Input.mousePosition);

                // Only colliders on the clickable-button layers, within 100 units, can be hit.
                if (Physics.Raycast(rayCYVEVIA, out hitCYVEVIA, 100.0f, layerMaskBotoesClicaveis)) {
                    // The hit object's name picks the action by substring match. Each branch
                    // accepts a short uppercase code or a longer lowercase name. The chain is
                    // else-if, so if a name contains tokens for two buttons, only the earlier
                    // branch runs.
                    string nomeClicado = hitCYVEVIA.transform.gameObject.name;

                    if (nomeClicado.Contains("AR1X") || nomeClicado.Contains("_rdoorbutton1_o")) {
                        scritptPortas.AbreFechaPortaDir1();
                    }

                    else if (nomeClicado.Contains("AR2X") || nomeClicado.Contains("_rdoorbutton2_o")) {
                        scritptPortas.AbreFechaPortaDir2();
                    }

                    else if (nomeClicado.Contains("AR3X") || nomeClicado.Contains("_rdoorbutton3_o")) {
                        scritptPortas.AbreFechaPortaDir3();
                    }

                    else if (nomeClicado.Contains("AR4X") || nomeClicado.Contains("_rdoorbutton4_o")) {
                        scritptPortas.AbreFechaPortaDir4();
                    }

                    else if (nomeClicado.Contains("AR5X") || nomeClicado.Contains("_rdoorbutton5_o")) {
                        scritptPortas.AbreFechaPortaDir5();
                    }

                    else if (nomeClicado.Contains("AR6X") || nomeClicado.Contains("_rdoorbutton6_o")) {
                        scritptPortas.AbreFechaPortaDir6();
                    }

                    else if (nomeClicado.Contains("AL1X") || nomeClicado.Contains("_ldoorbutton1_o")) {
                        scritptPortas.AbreFechaPortaEsq1();
                    }

                    else if (nomeClicado.Contains("AL2X") || nomeClicado.Contains("_ldoorbutton2_o")) {
                        scritptPortas.AbreFechaPortaEsq2();
                    }

                    else if (nomeClicado.Contains("AL3X") || nomeClicado.Contains("_ldoorbutton3_o")) {
                        scritptPortas.AbreFechaPortaEsq3();
                    }

                    else if (nomeClicado.Contains("AL4X") || nomeClicado.Contains("_ldoorbutton4_o")) {
                        scritptPortas.AbreFechaPortaEsq4();
                    }

                    else if (nomeClicado.Contains("AL5X") || nomeClicado.Contains("_ldoorbutton5_o")) {
                        scritptPortas.AbreFechaPortaEsq5();
                    }

                    else if (nomeClicado.Contains("AL6X") || nomeClicado.Contains("_ldoorbutton6_o")) {
                        scritptPortas.AbreFechaPortaEsq6();
                    }

                    else if (nomeClicado.Contains("AHBKX") || nomeClicado.Contains("_parking_brake_o")) {
                        ClicouFreioDeMao();
                    }

                    else if (nomeClicado.Contains("AWBF1") || nomeClicado.Contains("MUWIP2") || nomeClicado.Contains("_multiplex_mwiper1fast_") || nomeClicado.Contains("_btwipers1fast_o")) {
                        // The "1" wiper set passes false and the "2" set passes true to the same
                        // wiper methods.
                        ClicouLimpadoresRapidos(false);
                    }

                    else if (nomeClicado.Contains("AWB1X") || nomeClicado.Contains("MUWIP1") || nomeClicado.Contains("_multiplex_mwiper1_") || nomeClicado.Contains("_btwipers1_o")) {
                        ClicouLimpadores(false);
                    }

                    else if (nomeClicado.Contains("_multiplex_mwiper2fast_") || nomeClicado.Contains("_btwipers2fast_o")) {
                        ClicouLimpadoresRapidos(true);
                    }

                    else if (nomeClicado.Contains("_multiplex_mwiper2_") || nomeClicado.Contains("_btwipers2_o")) {
                        ClicouLimpadores(true);
                    }

                    else if (nomeClicado.Contains("ABLBX") || nomeClicado.Contains("_btlowbeam_o")) {
                        ClicouFarolBaixo();
                    }

                    else if (nomeClicado.Contains("ABHBX") || nomeClicado.Contains("_bthighbeam_o")) {
                        ClicouFarolAlto();
                    }

                    else if (nomeClicado.Contains("ABL1X") || nomeClicado.Contains("MUL1") || nomeClicado.Contains("_multiplex_mlight1_") || nomeClicado.Contains("_btlight1_o")) {
                        ClicouLuzInterna1();
                    }

                    else if (nomeClicado.Contains("ABL2X") || nomeClicado.Contains("MUL2") || nomeClicado.Contains("_multiplex_mlight2_") || nomeClicado.Contains("_btlight2_o")) {
                        ClicouLuzInterna2();
                    }

                    else if (nomeClicado.Contains("ABL3X") || nomeClicado.Contains("MUL3") || nomeClicado.Contains("_multiplex_mlight3_") || nomeClicado.Contains("_btlight3_o")) {
                        ClicouLuzInterna3();
                    }

                    else if (nomeClicado.Contains("ASUX") || nomeClicado.Contains("_sunshade_o")) {
                        ClicouAbrirParasolASU();
                    }

                    else if (nomeClicado.Contains("AWBKX") || nomeClicado.Contains("_passenger_windows_back_o")) {
                        // The back and front window buttons both toggle both window groups.
                        ClicouAbrirJanelasAWFR();
                        ClicouAbrirJanelasAWBK();
                    }

                    else if (nomeClicado.Contains("AWFRX") || nomeClicado.Contains("passenger_windows_front_o")) {
                        ClicouAbrirJanelasAWFR();
                        ClicouAbrirJanelasAWBK();
                    }

                    else if (nomeClicado.Contains("AWDX") || nomeClicado.Contains("_driver_window_o")) {
                        ClicouAbrirJanelasAWD();
                    }

                    else if (nomeClicado.Contains("AEM1X") || nomeClicado.Contains("_vent1_o")) {
                        ClicouAbrirTampoesAEM1();
                    }

                    else if (nomeClicado.Contains("AKEYX") || nomeClicado.Contains("_key_")) {
                        ClicouChaveAKEY();
                    }

                    else if (nomeClicado.Contains("AAUDX") || nomeClicado.Contains("_autogear_d_")) {
                        ClicouMarchaD();
                    }

                    else if (nomeClicado.Contains("AAUNX") || nomeClicado.Contains("_autogear_n_")) {
                        ClicouMarchaN(true);
                    }

                    else if (nomeClicado.Contains("AAURX") || nomeClicado.Contains("_autogear_r_")) {
                        ClicouMarchaR();
                    }

                    else if (nomeClicado.Contains("AIRC1") || nomeClicado.Contains("_airconditioner_button1_")) {
                        ClicouLigaDesligaArCondicionado();
                    }

                    else if (nomeClicado.Contains("AIRC5") || nomeClicado.Contains("_airconditioner_down_")) {
                        ClicouArCondicionadoTemperaturaDown();
                    }

                    else if (nomeClicado.Contains("AIRC6") || nomeClicado.Contains("_airconditioner_up_")) {
                        ClicouArCondicionadoTemperaturaUp();
                    }

                    else if (nomeClicado.Contains("AIRC9") || nomeClicado.Contains("_airconditioner_button2_")) {
                        ClicouArCondicionadoVentilador();
                    }

                    else if (nomeClicado.Contains("_bthazardlight_o")) {
                        ClicouPiscaAlerta();
                    }

                    else if (nomeClicado.Contains("_switch_left_doors_o")) {
                        ClicouSwitchPortas();
                    }

                    else if (nomeClicado.Contains("_btdifferential_lock_o")) {
                        ClicouTravaDiferencial();
                    }

                    else if (nomeClicado.Contains("_btretarder_o")) {
                        ClicouRetarderAuto();
                    }

                    else if (nomeClicado.Contains("_btalldoors_o")) {
                        scritptPortas.AbreFechaTodasAsPortas();
                    }

                    else if (nomeClicado.Contains("_click001_o")) {
                        // Buttons _click001_o through _click010_o map to custom animation indices
                        // 1 to 10.
                        FazAnimacoesCustomAnim(1, false);
                    }

                    else if (nomeClicado.Contains("_click002_o")) {
                        FazAnimacoesCustomAnim(2, false);
                    }

                    else if (nomeClicado.Contains("_click003_o")) {
                        FazAnimacoesCustomAnim(3, false);
                    }

                    else if (nomeClicado.Contains("_click004_o")) {
                        FazAnimacoesCustomAnim(4, false);
                    }

                    else if (nomeClicado.Contains("_click005_o")) {
                        FazAnimacoesCustomAnim(5, false);
                    }

                    else if (nomeClicado.Contains("_click006_o")) {
                        FazAnimacoesCustomAnim(6, false);
                    }

                    else if (nomeClicado.Contains("_click007_o")) {
                        FazAnimacoesCustomAnim(7, false);
                    }

                    else if (nomeClicado.Contains("_click008_o")) {
                        FazAnimacoesCustomAnim(8, false);
                    }

                    else if (nomeClicado.Contains("_click009_o")) {
                        FazAnimacoesCustomAnim(9, false);
                    }

                    else if (nomeClicado.Contains("_click010_o")) {
                        FazAnimacoesCustomAnim(10, false);
                    }
                }
            }

            // The retarder up and down keys are checked outside the else-if chain below, so they
            // can fire in the same frame as another key.
            if (Input.GetButtonUp(CyveviaInputConstants.strRetarderUp))
                ClicouRetarderUp();

            if (Input.GetButtonUp(CyveviaInputConstants.strRetarderDown))
                ClicouRetarderDown();

            // From here only the first released button in this chain is handled each frame.
            if (Input.GetButtonUp(CyveviaInputConstants.strTurnOnElectric))
                ClicouLigaDesligaOnibus();

            else if (Input.GetButtonUp(CyveviaInputConstants.strHighBeam))
                ClicouFarolAlto();

            else if (Input.GetButtonUp(CyveviaInputConstants.strLowBeam))
                ClicouFarolBaixo();

            else if (Input.GetButtonUp(CyveviaInputConstants.strLeftBlinker))
                ClicouSetaEsquerda();

            else if (Input.GetButtonUp(CyveviaInputConstants.strRightBlinker))
                ClicouSetaDireita();

            else if (Input.GetButtonUp(CyveviaInputConstants.strTurnOffBlinkers))
                DesligaTodasAsSetas();

            else if (Input.GetButtonUp(CyveviaInputConstants.strWipers)) {
                // Shift chooses the fast wipers, and Ctrl or Alt chooses the second set. For
                // example, Shift+Ctrl calls ClicouLimpadoresRapidos(true), the same call as the
                // _btwipers2fast_o button.
                if (CyveviaMobileControls.apertandoShift) {
                    ClicouLimpadoresRapidos(CyveviaMobileControls.apertandoCtrl || CyveviaMobileControls.apertandoAlt);
                } else {
                    ClicouLimpadores(CyveviaMobileControls.apertandoCtrl || CyveviaMobileControls.apertandoAlt);
                }
            }

            else if (Input.GetButtonUp(CyveviaInputConstants.strEmergencyLights))
                ClicouPiscaAlerta();

            else if (Input.GetButtonUp(CyveviaInputConstants.strInternalLights1))
                ClicouLuzInterna1();

            else if (Input.GetButtonUp(CyveviaInputConstants.strInternalLights2))
                ClicouLuzInterna2();

            else if (Input.GetButtonUp(CyveviaInputConstants.strInternalLights3))
                ClicouLuzInterna3();

            else if (Input.GetButtonUp(CyveviaInputConstants.strHandbrake))
                ClicouFreioDeMao();

            else if (Input.GetButtonUp(CyveviaInputConstants.strOpenWindows)) {
                // The keyboard toggles back windows before front ones, the reverse of the click
                // path. Both still get toggled.
                ClicouAbrirJanelasAWBK();
                ClicouAbrirJanelasAWFR();
            }

            else if (Input.GetButtonUp(CyveviaInputConstants.strOpenDriverWindow)) {
                ClicouAbrirJanelasAWD();
            }

            else if (Input.GetButtonUp(CyveviaInputConstants.strOpenEmergencyExit)) {
                ClicouAbrirTampoesAEM1();
            }

            else if (Input.GetButtonUp(CyveviaInputConstants.strParasol)) {
                ClicouAbrirParasolASU();
            }

            else if (Input.GetButtonUp(CyveviaInputConstants.strSwitchtoLeftDoors)) {
                ClicouSwitchPortas();
            }

            else if (Input.GetButtonUp(CyveviaInputConstants.strCruiseControl)) {
                AtivaDesativaCruiseControl();
            }

            else if (Input.GetButtonUp(CyveviaInputConstants.strSpeedLimiter)) {
                AtivaDesativaSpeedLimiter();
            }

            else if (Input.GetButtonUp(CyveviaInputConstants.strRetarderAuto)) {
                ClicouRetarderAuto();
            }

            // Automatic gear keys apply only to VPPRO buses and form their own chain, so one of
            // them can fire in the same frame as a key above.
            if (scriptCarroTipo == tipoControleCarro.VPPRO) {
                if (Input.GetButtonUp(CyveviaInputConstants.strAutomaticNeutral)) {
                    ClicouMarchaN(true);
                }

                else if (Input.GetButtonUp(CyveviaInputConstants.strAutomaticDrive)) {
                    ClicouMarchaD();
                }

                else if (Input.GetButtonUp(CyveviaInputConstants.strAutomaticReverse)) {
                    ClicouMarchaR();
                }
            }
        }

        /// <summary>
        /// Clears both the local flag and the engine's cruise control together, so the two stay in
        /// agreement. With no scriptMotorVPP, neither is touched.
        /// </summary>
        public void DesativaCruiseControl() {
            if (scriptMotorVPP != null) {
                cruiseControltahAtivado = false;
                scriptMotorVPP.speedControl.cruiseControl = false;
            }
        }

        /// <summary>
        /// Clears the speed limiter the same way, keeping the local flag and the engine setting in
        /// agreement. With no scriptMotorVPP, neither is touched.
        /// </summary>
        public void DesativaSpeedLimiter() {
            if (scriptMotorVPP != null) {
                speedLimitertahAtivado = false;
                scriptMotorVPP.speedControl.speedLimiter = false;
            }
        }
    }
}
