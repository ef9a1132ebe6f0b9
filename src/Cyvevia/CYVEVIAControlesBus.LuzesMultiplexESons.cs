/*
 * Turns the bus's state flags into lamp, material, particle and sound feedback, and handles the
 * cab buttons that change those flags. Button handlers such as ClicouPiscaAlerta, ClicouLimpadores
 * or ClicouMarchaN only flip fields like piscaAlertaAtivado, limpadoresAtivados or NDR and play a
 * click. The repeatedly called processors then read those fields: ProcessaLuzesRapidas,
 * ProcessaAnimacoesLentas, AnimaMultiplex and ProcessaSom. The blink state lives in contadorTimer
 * and luzPiscando, and the acabouDeDesativar... flags request a single dark-out pass that the lamp
 * processor clears once done. Door sound methods stop both clips of a door before playing one, and
 * the left-side variants fall back to the plain-numbered door when their clip is missing.
 */
using UnityEngine;
using UnityEngine.UI;
using VehiclePhysics;
using UnityEngine.Rendering.PostProcessing;

namespace Cyvevia
{
    /// <summary>
    /// Esse script é APENAS para controlar sons, luzes, materiais, par-brisas, multiplex, etc.
    /// Ele não controla o carro diretamente. Para o controle do carro, dê uma olhada na CYVEVIAControlesCarro
    /// </summary>
    public partial class CYVEVIAControlesBus : MonoBehaviour
    {
        /// <summary>
        /// Processa todas as luzes rápidas
        /// </summary>
        void ProcessaLuzesRapidas()
        {
            // The countdown drops by the frame's elapsed time, so one full blink cycle lasts 2 ×
            // intervaloDasSetas seconds no matter the frame rate; this needs the method to be
            // called repeatedly.
            contadorTimer = contadorTimer - Time.deltaTime;
            if (contadorTimer < 0)
            {
                // Once the timer passes below zero the cycle restarts at twice the interval; for
                // example, with intervaloDasSetas = 0.4 the timer is reset to 0.8.
                contadorTimer = intervaloDasSetas * 2;

                // The click plays once per cycle, right at the restart, and only while some
                // indicator is on; if the AudioSource is missing the exception is discarded and
                // the lamp logic still runs.
                if (setaDireitaAtivada || setaEsquerdaAtivada || piscaAlertaAtivado)
                    try
                    {
                        ASsomDasSetas.PlayOneShot(ASsomDasSetas.clip);
                    }
                    catch { };
            }

            // The lamp is lit during the first half of the cycle and dark during the second; with
            // interval 0.4 it is lit while the timer falls from 0.8 to 0.4 and dark from 0.4 to 0.
            // The restart sets the timer to 0.8, which is ≥ 0.4, so the click and the lamp coming
            // on land in the same call.
            if (contadorTimer >= intervaloDasSetas)
                luzPiscando = true;
            else
                luzPiscando = false;

            // Hazards override the turn signals. Both sides blink together, and the return below
            // ensures the per-side branch never runs while hazards are on.
            if (piscaAlertaAtivado)
            {
                // Each pair of lamp objects has its own try, so a missing T1 or T2 object does not
                // stop the other pairs from being updated.
                try
                {
                    objluzSetaDireita.SetActive(luzPiscando);
                    objluzSetaEsquerda.SetActive(luzPiscando);
                }
                catch { };
                try
                {
                    objluzSetaDireitaT1.SetActive(luzPiscando);
                    objluzSetaEsquerdaT1.SetActive(luzPiscando);
                }
                catch { };
                try
                {
                    objluzSetaDireitaT2.SetActive(luzPiscando);
                    objluzSetaEsquerdaT2.SetActive(luzPiscando);
                }
                catch { };
                try
                { objLuzPiscaAlerta.SetActive(luzPiscando); }
                catch { };

                // Exterior lens materials get texLanternasExtAcesas, while the dashboard indicator
                // materials (MAtexPai...) get imgPainelAceso; all of them follow the same
                // luzPiscando phase.
                ProcessaMaterialIluminado(MAtexObjSetasD, luzPiscando, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasE, luzPiscando, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasDT1, luzPiscando, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasDT2, luzPiscando, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasET1, luzPiscando, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasET2, luzPiscando, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexPaiSetas, luzPiscando, corBranco, imgPainelAceso);
                ProcessaMaterialIluminado(MAtexPaiSetasD, luzPiscando, corBranco, imgPainelAceso);
                ProcessaMaterialIluminado(MAtexPaiSetasE, luzPiscando, corBranco, imgPainelAceso);
                // Returning here keeps the turn-signal code below from switching off half of the
                // hazard lamps.
                return;
            }
            else if (acabouDeDesativarPiscaAlerta)
            {
                // This is a one-time dark-out after hazards are switched off. Every hazard lamp
                // object and material is forced off whatever phase the blink was in.
                try
                {
                    objluzSetaDireita.SetActive(false);
                    objluzSetaEsquerda.SetActive(false);
                }
                catch { };
                try
                {
                    objluzSetaDireitaT1.SetActive(false);
                    objluzSetaEsquerdaT1.SetActive(false);
                }
                catch { };
                try
                {
                    objluzSetaDireitaT2.SetActive(false);
                    objluzSetaEsquerdaT2.SetActive(false);
                }
                catch { };
                try
                { objLuzPiscaAlerta.SetActive(false); }
                catch { };
                ProcessaMaterialIluminado(MAtexObjSetasD, false, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasE, false, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasDT1, false, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasDT2, false, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasET1, false, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasET2, false, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexPaiSetas, false, corBranco, imgPainelAceso);
                ProcessaMaterialIluminado(MAtexPaiSetasD, false, corBranco, imgPainelAceso);
                ProcessaMaterialIluminado(MAtexPaiSetasE, false, corBranco, imgPainelAceso);
                // The flag is consumed so the dark-out happens only once. Execution then falls
                // through to the turn-signal logic, so a signal that is still selected resumes
                // blinking in this same call.
                acabouDeDesativarPiscaAlerta = false;
            }

            // Left is tested first, so if both side flags are set only the left side blinks.
            if (setaEsquerdaAtivada)
            {
                // The trgSeta objects are set to the active side on every call, outside any try.
                trgSetaEsquerda.SetActive(true);
                trgSetaDireita.SetActive(false);
                // Only the left-side materials and the shared dashboard material MAtexPaiSetas
                // blink here; the right-side materials keep whatever state they last had.
                ProcessaMaterialIluminado(MAtexObjSetasE, luzPiscando, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasET1, luzPiscando, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasET2, luzPiscando, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexPaiSetasE, luzPiscando, corBranco, imgPainelAceso);
                ProcessaMaterialIluminado(MAtexPaiSetas, luzPiscando, corBranco, imgPainelAceso);
                try
                { objluzSetaEsquerda.SetActive(luzPiscando); }
                catch { };
                try
                { objluzSetaEsquerdaT1.SetActive(luzPiscando); }
                catch { };
                try
                { objluzSetaEsquerdaT2.SetActive(luzPiscando); }
                catch { };
            }
            else if (setaDireitaAtivada)
            {
                trgSetaEsquerda.SetActive(false);
                trgSetaDireita.SetActive(true);
                // This mirrors the left branch: the right materials plus the shared MAtexPaiSetas
                // blink, and the left ones are left untouched.
                ProcessaMaterialIluminado(MAtexObjSetasD, luzPiscando, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasDT1, luzPiscando, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasDT2, luzPiscando, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexPaiSetasD, luzPiscando, corBranco, imgPainelAceso);
                ProcessaMaterialIluminado(MAtexPaiSetas, luzPiscando, corBranco, imgPainelAceso);
                try
                { objluzSetaDireita.SetActive(luzPiscando); }
                catch { };
                try
                { objluzSetaDireitaT1.SetActive(luzPiscando); }
                catch { };
                try
                { objluzSetaDireitaT2.SetActive(luzPiscando); }
                catch { };
            }
            else
            {
                // No side is active. If signals were just switched off, both sides' materials and
                // lamp objects are darkened once. Otherwise only the trgSeta objects are
                // deactivated, which means on the dark-out call itself they keep their previous
                // state until the next call.
                if (acabouDeDesativarAsSetas)
                {
                    ProcessaMaterialIluminado(MAtexObjSetasE, false, corBranco, texLanternasExtAcesas);
                    ProcessaMaterialIluminado(MAtexObjSetasET1, false, corBranco, texLanternasExtAcesas);
                    ProcessaMaterialIluminado(MAtexObjSetasET2, false, corBranco, texLanternasExtAcesas);
                    ProcessaMaterialIluminado(MAtexPaiSetasE, false, corBranco, imgPainelAceso);

                    ProcessaMaterialIluminado(MAtexObjSetasD, false, corBranco, texLanternasExtAcesas);
                    ProcessaMaterialIluminado(MAtexObjSetasDT1, false, corBranco, texLanternasExtAcesas);
                    ProcessaMaterialIluminado(MAtexObjSetasDT2, false, corBranco, texLanternasExtAcesas);
                    ProcessaMaterialIluminado(MAtexPaiSetasD, false, corBranco, imgPainelAceso);
                    ProcessaMaterialIluminado(MAtexPaiSetas, false, corBranco, imgPainelAceso);
                    try
                    {
                        objluzSetaDireita.SetActive(false);
                        objluzSetaEsquerda.SetActive(false);
                    }
                    catch { };
                    try
                    {
                        objluzSetaDireitaT1.SetActive(false);
                        objluzSetaEsquerdaT1.SetActive(false);
                    }
                    catch { };
                    try
                    {
                        objluzSetaDireitaT2.SetActive(false);
                        objluzSetaEsquerdaT2.SetActive(false);
                    }
                    catch { };
                    // Cleared so the full dark-out is not repeated every call while the signals
                    // stay off.
                    acabouDeDesativarAsSetas = false;
                }
                else
                {
                    trgSetaEsquerda.SetActive(false);
                    trgSetaDireita.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Avisa ao cobrador que todo mundo já desceu...
        /// </summary>
        void CobradorAvisaQueDesceuTodoMundo()
        {
            try
            {
                // This only acts while a conductor exists and a door is open.
                // cobradorJaAvisouQueDesceuTodoMundo limits the notice to once until something
                // else clears the flag.
                if (temCobrador && temPortaAberta && !cobradorJaAvisouQueDesceuTodoMundo)
                {
                    // FindObjectsOfType scans the whole scene on each call, and the count includes
                    // every Passageiros whose vaiDescer flag is still set.
                    var todosOsPassageiros = FindObjectsOfType(typeof(Passageiros));
                    int contadorPessoas = 0;
                    foreach (Passageiros aux in todosOsPassageiros)
                        if (aux.vaiDescer)
                            contadorPessoas++;

                    // When nobody is left to get off, any pending Invoke or InvokeRepeating of
                    // this method on this component is cancelled by its name string. Renaming the
                    // method would therefore break the cancel.
                    if (contadorPessoas == 0)
                    {
                        CancelInvoke("CobradorAvisaQueDesceuTodoMundo");
                        // A failure inside tocaSomCobrador is discarded, so the flag below is
                        // still set and the notice is not retried.
                        try { scriptCobrador.tocaSomCobrador(); }
                        catch { };
                        cobradorJaAvisouQueDesceuTodoMundo = true;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Processa todas as animações lentas
        /// </summary>
        void ProcessaAnimacoesLentas()
        {
            try
            {
                // Smoke is driven only when the static player option usarParticulasJogador and
                // this bus's animarFumacaEscapamento are both true; otherwise the particle system
                // is left as it is.
                if (CyveviaMobileControls.usarParticulasJogador && animarFumacaEscapamento)
                {
                    if (motorLigado)
                    {
                        if (!fumacaEscapamento.isPlaying)
                            fumacaEscapamento.Play();

                        // The emission rate follows the throttle. It is throttle × 3, floored at
                        // 0.3, then × 30 × multiplicadorFumacaEscapamento. With a multiplier of 1,
                        // idle (0) gives 0.3 × 30 = 9, half throttle gives 1.5 × 30 = 45, and full
                        // throttle gives 90 particles per second.
                        float tanqueAceleradorTemp = busAcelerador * 3;
                        if (tanqueAceleradorTemp < 0.3f)
                            tanqueAceleradorTemp = 0.3f;

                        tanqueAceleradorTemp = tanqueAceleradorTemp * 30 * multiplicadorFumacaEscapamento;
                        fumacaEscapamento.emissionRate = tanqueAceleradorTemp;
                    }
                    else
                    {
                        // Engine off stops the system and zeroes the rate, so a later Play starts
                        // from no emission until the engine branch sets it again.
                        if (!fumacaEscapamento.isStopped)
                            fumacaEscapamento.Stop();

                        fumacaEscapamento.emissionRate = 0;
                    }
                }
            }
            catch { }

            if (temMultiplex)
                AnimaMultiplex();

            // NDR 0/1/2 is shown on the automatic selector as N/D/R, by enabling one of each
            // ON/OFF renderer pair. Any other NDR value hits default and leaves the indicators
            // unchanged. Manual gearboxes never touch them.
            if (animarCambioAutomatico && !ehCambioManual)
                switch (NDR)
                {
                    default:
                        return;
                    // Neutral always turns D and R off. N itself shows as lit only when ehMod is
                    // set; otherwise all three OFF renderers are enabled.
                    case 0:
                        try
                        { cambioAAUDXON.enabled = false; }
                        catch { };

                        try
                        { cambioAAUDXOFF.enabled = true; }
                        catch { };

                        if (ehMod)
                        {
                            try
                            { cambioAAUNXON.enabled = true; }
                            catch { };

                            try
                            { cambioAAUNXOFF.enabled = false; }
                            catch { };
                        }
                        else
                        {
                            try
                            { cambioAAUNXON.enabled = false; }
                            catch { };

                            try
                            { cambioAAUNXOFF.enabled = true; }
                            catch { };
                        }

                        try
                        { cambioAAURXON.enabled = false; }
                        catch { };

                        try
                        { cambioAAURXOFF.enabled = true; }
                        catch { };
                        break;
                    // Drive lights D only; N and R show their OFF renderers.
                    case 1:
                        try
                        { cambioAAUDXON.enabled = true; }
                        catch { };

                        try
                        { cambioAAUDXOFF.enabled = false; }
                        catch { };

                        try
                        { cambioAAUNXON.enabled = false; }
                        catch { };

                        try
                        { cambioAAUNXOFF.enabled = true; }
                        catch { };

                        try
                        { cambioAAURXON.enabled = false; }
                        catch { };

                        try
                        { cambioAAURXOFF.enabled = true; }
                        catch { };
                        break;
                    // Reverse lights R only; D and N show their OFF renderers.
                    case 2:
                        try
                        { cambioAAUDXON.enabled = false; }
                        catch { };

                        try
                        { cambioAAUDXOFF.enabled = true; }
                        catch { };

                        try
                        { cambioAAUNXON.enabled = false; }
                        catch { };

                        try
                        { cambioAAUNXOFF.enabled = true; }
                        catch { };

                        try
                        { cambioAAURXON.enabled = true; }
                        catch { };

                        try
                        { cambioAAURXOFF.enabled = false; }
                        catch { };
                        break;
                }
        }

        /// <summary>
        /// Acende o multiplex solicitado
        /// </summary>
        void AcendeMultiplex(MeshRenderer r, bool ehPraAcender)
        {
            // This does nothing on buses without a multiplex or for an unassigned renderer slot,
            // so callers can pass optional buttons freely.
            if (!temMultiplex) return;

            try
            {
                if (r == null) return;

                // The method picks one of three looks. Bus on with ehPraAcender uses the active
                // texture and emission scale 1.5. Bus on without it uses the lit-idle texture at
                // scale 1. Bus off uses the off texture with zero emission. Renderer.material
                // returns this renderer's own material instance, so only this button changes.
                if (onibusLigado)
                {
                    if (ehPraAcender)
                    {
                        // In the ehMod path the shader is swapped instead of setting emission
                        // properties, and the check avoids reassigning the same shader on every
                        // call.
                        if (ehMod)
                        {
                            if (r.material.shader != shaderEmissive)
                                r.material.shader = shaderEmissive;
                        }
                        else
                        {
                            // Emission color, map and scale are set through the property-name
                            // strings held in the strSD_ fields.
                            r.material.SetColor(strSD_EmissionColor, corBranco);
                            r.material.SetTexture(strSD_EmissionMap, texMultiplexAtivo);
                            r.material.SetFloat(strSD_EmissionScaleUI, 1.5f);
                        }

                        // The main texture is set in both paths so the albedo matches the emission
                        // map.
                        r.material.mainTexture = texMultiplexAtivo;
                    }
                    else
                    {
                        if (ehMod)
                        {
                            if (r.material.shader != shaderEmissive)
                                r.material.shader = shaderEmissive;
                        }
                        else
                        {
                            r.material.SetColor(strSD_EmissionColor, corBranco);
                            r.material.SetTexture(strSD_EmissionMap, texMultiplexAceso);
                            r.material.SetFloat(strSD_EmissionScaleUI, 1f);
                        }

                        r.material.mainTexture = texMultiplexAceso;
                    }
                }
                else
                {
                    // Bus off ignores ehPraAcender entirely. The ehMod path goes back to
                    // shaderStandard, while the other path zeroes emission color and scale but
                    // leaves the emission map as it was.
                    if (ehMod)
                    {
                        if (r.material.shader != shaderStandard)
                            r.material.shader = shaderStandard;
                    }
                    else
                    {
                        r.material.SetColor(strSD_EmissionColor, corZero);
                        r.material.SetFloat(strSD_EmissionScaleUI, 0f);
                    }

                    r.material.mainTexture = texMultiplexApagado;
                }
            }
            catch { }
        }

        /// <summary>
        /// Animar o multiplex para acender os LEDS conforme a situação...
        /// </summary>
        void AnimaMultiplex()
        {
            try
            {
                // The order matters here. Every renderer in multiplexAcesos is first reset to
                // lit-idle, then the specific buttons are raised to active by their state. A
                // button that is both in the list and raised ends up active because the later call
                // wins.
                if (onibusLigado)
                {
                    foreach (MeshRenderer r in multiplexAcesos)
                        AcendeMultiplex(r, false);

                    AcendeMultiplex(multiBtLuz1, luzInterna1Ativada);
                    AcendeMultiplex(multiBtLuz2, luzInterna2Ativada);
                    AcendeMultiplex(multiBtLuz3, luzInterna3Ativada);
                    // These two receive onibusLigado, which is true inside this branch, so the
                    // itinerary button and sign screen are always shown active while the bus is
                    // on.
                    AcendeMultiplex(multiBtLigarItinerario, onibusLigado);

                    AcendeMultiplex(multiBtLigarLimpador1, limpadoresAtivados);
                    AcendeMultiplex(multiBtLigarLimpador2, limpadoresRapidosLigados);

                    // The second wiper set (the ehO2 variant) gets its own pair of buttons,
                    // mirroring the first set above.
                    AcendeMultiplex(multiBtLigarLimpador222, limpadoresAtivados2);
                    AcendeMultiplex(multiBtLigarLimpador222f, limpadoresRapidosLigados2);
                    AcendeMultiplex(multiTelaLetreiroLigado, onibusLigado);
                }
                else
                    foreach (MeshRenderer r in multiplexAcesos)
                        AcendeMultiplex(r, false);
            }
            catch { }
        }

        /// <summary>
        /// Processa o som do ônibus...
        /// </summary>
        void ProcessaSom()
        {
            //Envia as informações de RPM, velocidade e engrenagem para o script de som voyager realistic
            if (useRealisticSoundScript)
            {
                // State is pushed into scriptRES on each call. The gear sent comes from
                // busMarchaManual or busMarchaAutomatica depending on the gearbox type, and the
                // pedal counts as pressed from 0.01 upward.
                scriptRES.isEngineOn = motorLigado;
                scriptRES.engineCurrentRPM = busRPM;
                scriptRES.currentSpeed = speedkmh;
                scriptRES.gasPedalPressing = (busAcelerador >= 0.01f);
                scriptRES.gasPedalValueToSet = busAcelerador;
                if (ehCambioManual) scriptRES.engineCurrentGear = busMarchaManual;
                else scriptRES.engineCurrentGear = busMarchaAutomatica;

                //Envia o status do retarder para o script de som Voyager Realistic Sound que verifica se exibe ou não o som de barulho do intake com retarder
                scriptRES.tahPerdendoVelocidade = tahPerdendoVelocidade;
                scriptRES.tahGanhandoVelocidade = tahGanhandoVelocidade;
                // The retarder is reported as enabled for any level above zero.
                scriptRES.retarderV2Enabled = (currentRetarderLevel > 0);
                scriptRES.maxRetarderTorque = maxRetarderTorque;
                scriptRES.currentRetarderTorque = currentRetarderTorque;
            }

            // contadorSomFreio builds the brake squeal. Any throttle resets it to 0, and hard
            // braking (tavaFreiando with busFreio > 0.25) adds elapsed time while it is at most 5.
            // Since the check comes before the add, it can end slightly above 5. Otherwise it
            // decays back to 0.
            if (temSomFreioRaspando)
            {
                //Roda o som de freio raspando (Inserido na versão 1.13 beta 14)
                if (busAcelerador > .0f)
                    contadorSomFreio = .0f;
                else if (tavaFreiando && busFreio > 0.25f)
                {
                    if (contadorSomFreio <= 5f)
                        contadorSomFreio += Time.deltaTime;
                }
                else if (contadorSomFreio > .0f)
                {
                    contadorSomFreio -= Time.deltaTime;
                    if (contadorSomFreio < 0f)
                        contadorSomFreio = 0f;
                }
                else
                    contadorSomFreio = .0f;

                // The squeal plays once braking has lasted over 0.5 s and speed is at least 0.25
                // but below 50 km/h. Stopping fully or going faster silences it.
                vaiTocarFreioRaspando = (contadorSomFreio > 0.5f && speedkmh < 50f && speedkmh >= 0.25f) ? true : false;

                if (vaiTocarFreioRaspando)
                {
                    // Volume is the counter divided by 8, clamped to 0..1. At 0.5 s it is 0.0625,
                    // and at the ~5 s ceiling it is about 0.63, so it never reaches full volume.
                    volumeFreioRaspando = Mathf.Clamp01(contadorSomFreio / 8);
                    ProcessContinuousAudio(ASsomFreioRaspando, 1f, 1f, 1f, 0f, volumeFreioRaspando);
                }
                else
                    StopAudio(ASsomFreioRaspando);
            }

            // Two rattle modes share one AudioSource. While contadorBarulheiraBump (set by
            // TocaBarulheiraBump) is positive, it decays and drives a bump rattle; otherwise a
            // speed-based continuous rattle plays.
            if (temSomBarulhosCarroceria2)
                if (contadorBarulheiraBump > 0)
                {
                    contadorBarulheiraBump -= Time.deltaTime;

                    if (contadorBarulheiraBump < 0)
                    {
                        // When the counter crosses zero it is clamped and no volume is sent this
                        // call. The next call falls into the continuous branch.
                        contadorBarulheiraBump = 0;
                    }
                    else
                    {
                        // The bump volume is clamp01(speed/30 × counter) × 0.5. At 30 km/h with
                        // counter 2 that gives 0.5, the maximum; at 15 km/h with counter 0.5 it
                        // gives 0.125. At or below 0.01 nothing is sent, and the source is not
                        // stopped in this branch.
                        somBarulhosCarroceria2Volume = Mathf.Clamp01((speedkmh / 30) * contadorBarulheiraBump) * 0.5f;

                        if (somBarulhosCarroceria2Volume > 0.01f)
                            ProcessContinuousAudio(ASsomBarulhosCarroceria2, 1f, 1f, 1f, 0f, somBarulhosCarroceria2Volume);
                    }
                }
                else
                {
                    // The continuous rattle is speed/800, so 80 km/h gives 0.1. It is stopped
                    // whenever the volume is 0.01 or less, which means below 8 km/h.
                    somBarulhosCarroceria2Continuo = Mathf.Clamp01(speedkmh / 800);

                    if (somBarulhosCarroceria2Continuo > 0.01f)
                    {
                        ProcessContinuousAudio(ASsomBarulhosCarroceria2, 1f, 1f, 1f, 0f, somBarulhosCarroceria2Continuo);
                    }
                    else
                        StopAudio(ASsomBarulhosCarroceria2);
                }

            //Som de alvoroço
            if (somPassageirosConversando != null)
                if (qtdePassageirosNoBusao >= 7)
                {
                    // Chatter starts at 7 passengers with volume n/150, capped at 0.2. So 7
                    // passengers give about 0.047 and 30 or more give 0.2.
                    somPassageirosConversandoVolume = Mathf.Clamp(qtdePassageirosNoBusao / 150f, 0f, 0.2f);
                    ProcessContinuousAudio(ASsomPassageirosConversando, 1f, 1f, 1f, 0f, somPassageirosConversandoVolume);
                }
                else
                    StopAudio(ASsomPassageirosConversando);

            //Rodando AR Condicionado
            float arCondVol = 1f;

            // The first air-conditioning unit takes precedence over the second. An open door makes
            // each louder (0.5 vs 0.3, or 0.8 vs 0.6), scaled by that unit's own volume and played
            // at its pitch. Neither source is stopped here when both flags are false.
            if (ehPraTocarArCondicionado1)
            {
                if (temPortaAberta)
                    arCondVol = 0.5f;
                else
                    arCondVol = 0.3f;

                ProcessContinuousAudio(ASsomArCondicionado1, 1f, pitchSomArCond1, pitchSomArCond1, 0f, arCondVol * volumeSomArCond1);
            }
            else if (ehPraTocarArCondicionado2)
            {
                if (temPortaAberta)
                    arCondVol = 0.8f;
                else
                    arCondVol = 0.6f;

                ProcessContinuousAudio(ASsomArCondicionado2, 1f, pitchSomArCond2, pitchSomArCond2, 0f, arCondVol * volumeSomArCond2);
            }
        }

        /// <summary>
        /// Altera a massa do ônibus escolhido
        /// </summary>
        /// <param name="kg"></param>
        public void AlteraMassaBusao(float kg)
        {
            // Mass changes only apply with temNovaSuspensao. kg is added, so negative values
            // remove weight. When the passenger count as it stands at the call is zero or less,
            // the mass is reset to massaPadraoDoBusao whatever kg was.
            if (temNovaSuspensao)
                try
                {
                    corpoRigido.mass = corpoRigido.mass + kg;
                    if (qtdePassageirosNoBusao <= 0)
                        corpoRigido.mass = massaPadraoDoBusao;
                }
                catch { }
        }

        //Tocar Barulheira bump
        public void TocaBarulheiraBump()
        {
            // Random.Range with float bounds gives a rattle lasting between 1.3 and 3.5 s, which
            // ProcessaSom counts down.
            contadorBarulheiraBump = Random.Range(1.3f, 3.5f);
        }

        /// <summary>
        /// Ligar ou desligar o ônibus
        /// </summary>
        public void ClicouLigaDesligaOnibus()
        {
            // Only the Original control type ties the engine to the ignition toggle; other types
            // leave motorLigado for their own scripts. LigaDesligaOnibus then runs with the new
            // onibusLigado value.
            onibusLigado = !onibusLigado;

            if (scriptCarroTipo == tipoControleCarro.Original)
                motorLigado = onibusLigado;

            LigaDesligaOnibus();
        }

        /// <summary>
        /// Toca o som de marcha automática
        /// </summary>
        public void TocaSomDeMarchaAuto()
        {
            TocaSom(ASsomLigaBotaoDeMarcha);
        }

        /// <summary>
        /// Clicou na Marcha Neutro
        /// </summary>
        public void ClicouMarchaN(bool tocarSom = true)
        {
            // Gear buttons are ignored with the bus off. For the Original type, NDR is set
            // directly and then shown by ProcessaAnimacoesLentas. For other types the request goes
            // to scriptInputVP, and also to scriptInputVPT1 when usarInputT1 is set, but only with
            // an automatic gearbox.
            if (!onibusLigado) return;

            if (scriptCarroTipo == tipoControleCarro.Original)
            {
                if (onibusLigado)
                {
                    NDR = 0;
                    if (tocarSom) TocaSomDeMarchaAuto();
                }
            }
            else
            {
                if (!ehCambioManual)
                    try
                    {
                        // tocarSom is passed through so the input script decides whether the
                        // selector click plays.
                        scriptInputVP.TocaMarchaN(tocarSom);
                        if (usarInputT1)
                            scriptInputVPT1.TocaMarchaN(tocarSom);
                    }
                    catch { }
            }
        }

        /// <summary>
        /// Tocar som genérico das portas
        /// </summary>
        public void TocaSomGenericoPortas()
        {
            // Discontinued
        }

        /// <summary>
        /// Tocar som da porta 1 abrindo 
        /// </summary>
        public void TocaSomPorta1Abrindo()
        {
            // Both clips of the same door are stopped first, so an opening sound never overlaps
            // the closing one when a door reverses mid-motion. Every numbered door method below
            // follows this pattern.
            ASsomPorta1Abre.Stop();
            ASsomPorta1Fecha.Stop();
            TocaSom(ASsomPorta1Abre);
        }

        /// <summary>
        ///  Tocar som da porta 2 abrindo
        /// </summary>
        public void TocaSomPorta2Abrindo()
        {
            ASsomPorta2Abre.Stop();
            ASsomPorta2Fecha.Stop();
            TocaSom(ASsomPorta2Abre);
        }

        /// <summary>
        /// Tocar som da porta 3 abrindo
        /// </summary>
        public void TocaSomPorta3Abrindo()
        {
            ASsomPorta3Abre.Stop();
            ASsomPorta3Fecha.Stop();
            TocaSom(ASsomPorta3Abre);
        }

        /// <summary>
        /// Tocar som da porta 4 abrindo
        /// </summary>
        public void TocaSomPorta4Abrindo()
        {
            ASsomPorta4Abre.Stop();
            ASsomPorta4Fecha.Stop();
            TocaSom(ASsomPorta4Abre);
        }

        /// <summary>
        /// Tocar som da porta 5 abrindo 
        /// </summary>
        public void TocaSomPorta5Abrindo()
        {
            ASsomPorta5Abre.Stop();
            ASsomPorta5Fecha.Stop();
            TocaSom(ASsomPorta5Abre);
        }

        /// <summary>
        /// Tocar som da porta 6 abrindo
        /// </summary>
        public void TocaSomPorta6Abrindo()
        {
            ASsomPorta6Abre.Stop();
            ASsomPorta6Fecha.Stop();
            TocaSom(ASsomPorta6Abre);
        }

        /// <summary>
        /// Tocar som da porta 1 fechando
        /// </summary>
        public void TocaSomPorta1Fechando()
        {
            ASsomPorta1Abre.Stop();
            ASsomPorta1Fecha.Stop();
            TocaSom(ASsomPorta1Fecha);
        }

        /// <summary>
        /// Tocar som da porta 2 fechando
        /// </summary>
        public void TocaSomPorta2Fechando()
        {
            ASsomPorta2Abre.Stop();
            ASsomPorta2Fecha.Stop();
            TocaSom(ASsomPorta2Fecha);
        }

        /// <summary>
        /// Tocar som da porta 3 fechando
        /// </summary>
        public void TocaSomPorta3Fechando()
        {
            ASsomPorta3Abre.Stop();
            ASsomPorta3Fecha.Stop();
            TocaSom(ASsomPorta3Fecha);
        }

        /// <summary>
        /// Tocar som da porta 4 fechando
        /// </summary>
        public void TocaSomPorta4Fechando()
        {
            ASsomPorta4Abre.Stop();
            ASsomPorta4Fecha.Stop();
            TocaSom(ASsomPorta4Fecha);
        }

        /// <summary>
        /// Tocar som da porta 5 fechando
        /// </summary>
        public void TocaSomPorta5Fechando()
        {
            ASsomPorta5Abre.Stop();
            ASsomPorta5Fecha.Stop();
            TocaSom(ASsomPorta5Fecha);
        }

        /// <summary>
        /// Tocar som da porta 6 fechando
        /// </summary>
        public void TocaSomPorta6Fechando()
        {
            ASsomPorta6Abre.Stop();
            ASsomPorta6Fecha.Stop();
            TocaSom(ASsomPorta6Fecha);
        }
        
        /// <summary>
        /// Tocar som da porta 1 esquerda abrindo 
        /// </summary>
        public void TocaSomPortaEsquerda1Abrindo()
        {
            // The left-side variant checks only the clip it is about to play. If that clip is
            // null, it plays the plain door 1 sound instead and returns. The same fallback applies
            // to all left doors, opening and closing.
            if (ASsomPortaEsquerda1Abre == null)
            {
                TocaSomPorta1Abrindo();
                return;
            }

            ASsomPortaEsquerda1Abre.Stop();
            ASsomPortaEsquerda1Fecha.Stop();
            TocaSom(ASsomPortaEsquerda1Abre);
        }

        /// <summary>
        ///  Tocar som da porta 2 esquerda abrindo
        /// </summary>
        public void TocaSomPortaEsquerda2Abrindo()
        {
            if (ASsomPortaEsquerda2Abre == null)
            {
                TocaSomPorta2Abrindo();
                return;
            }

            ASsomPortaEsquerda2Abre.Stop();
            ASsomPortaEsquerda2Fecha.Stop();
            TocaSom(ASsomPortaEsquerda2Abre);
        }

        /// <summary>
        /// Tocar som da porta 3 esquerda abrindo
        /// </summary>
        public void TocaSomPortaEsquerda3Abrindo()
        {
            if (ASsomPortaEsquerda3Abre == null)
            {
                TocaSomPorta3Abrindo();
                return;
            }
            
            ASsomPortaEsquerda3Abre.Stop();
            ASsomPortaEsquerda3Fecha.Stop();
            TocaSom(ASsomPortaEsquerda3Abre);
        }

        /// <summary>
        /// Tocar som da porta 4 esquerda abrindo
        /// </summary>
        public void TocaSomPortaEsquerda4Abrindo()
        {
            if (ASsomPortaEsquerda4Abre == null)
            {
                TocaSomPorta4Abrindo();
                return;
            }

            ASsomPortaEsquerda4Abre.Stop();
            ASsomPortaEsquerda4Fecha.Stop();
            TocaSom(ASsomPortaEsquerda4Abre);
        }

        /// <summary>
        /// Tocar som da porta 5 esquerda abrindo 
        /// </summary>
        public void TocaSomPortaEsquerda5Abrindo()
        {
            if (ASsomPortaEsquerda5Abre == null)
            {
                TocaSomPorta5Abrindo();
                return;
            }

            ASsomPortaEsquerda5Abre.Stop();
            ASsomPortaEsquerda5Fecha.Stop();
            TocaSom(ASsomPortaEsquerda5Abre);
        }

        /// <summary>
        /// Tocar som da porta 6 esquerda abrindo
        /// </summary>
        public void TocaSomPortaEsquerda6Abrindo()
        {
            if (ASsomPortaEsquerda6Abre == null)
            {
                TocaSomPorta6Abrindo();
                return;
            }

            ASsomPortaEsquerda6Abre.Stop();
            ASsomPortaEsquerda6Fecha.Stop();
            TocaSom(ASsomPortaEsquerda6Abre);
        }

        /// <summary>
        /// Tocar som da porta 1 esquerda fechando
        /// </summary>
        public void TocaSomPortaEsquerda1Fechando()
        {
            // For closing, the null check is on the Fecha clip, and the fallback is the plain
            // door's closing method.
            if (ASsomPortaEsquerda1Fecha == null)
            {
                TocaSomPorta1Fechando();
                return;
            }

            ASsomPortaEsquerda1Abre.Stop();
            ASsomPortaEsquerda1Fecha.Stop();
            TocaSom(ASsomPortaEsquerda1Fecha);
        }

        /// <summary>
        /// Tocar som da porta 2 esquerda fechando
        /// </summary>
        public void TocaSomPortaEsquerda2Fechando()
        {
            if (ASsomPortaEsquerda2Fecha == null)
            {
                TocaSomPorta2Fechando();
                return;
            }

            ASsomPortaEsquerda2Abre.Stop();
            ASsomPortaEsquerda2Fecha.Stop();
            TocaSom(ASsomPortaEsquerda2Fecha);
        }

        /// <summary>
        /// Tocar som da porta 3 esquerda fechando
        /// </summary>
        public void TocaSomPortaEsquerda3Fechando()
        {
            if (ASsomPortaEsquerda3Fecha == null)
            {
                TocaSomPorta3Fechando();
                return;
            }

            ASsomPortaEsquerda3Abre.Stop();
            ASsomPortaEsquerda3Fecha.Stop();
            TocaSom(ASsomPortaEsquerda3Fecha);
        }

        /// <summary>
        /// Tocar som da porta 4 esquerda fechando
        /// </summary>
        public void TocaSomPortaEsquerda4Fechando()
        {
            if (ASsomPortaEsquerda4Fecha == null)
            {
                TocaSomPorta4Fechando();
                return;
            }

            ASsomPortaEsquerda4Abre.Stop();
            ASsomPortaEsquerda4Fecha.Stop();
            TocaSom(ASsomPortaEsquerda4Fecha);
        }

        /// <summary>
        /// Tocar som da porta 5 esquerda fechando
        /// </summary>
        public void TocaSomPortaEsquerda5Fechando()
        {
            if (ASsomPortaEsquerda5Fecha == null)
            {
                TocaSomPorta5Fechando();
                return;
            }

            ASsomPortaEsquerda5Abre.Stop();
            ASsomPortaEsquerda5Fecha.Stop();
            TocaSom(ASsomPortaEsquerda5Fecha);
        }

        /// <summary>
        /// Tocar som da porta 6 esquerda fechando
        /// </summary>
        public void TocaSomPortaEsquerda6Fechando()
        {
            if (ASsomPortaEsquerda6Fecha == null)
            {
                TocaSomPorta6Fechando();
                return;
            }

            ASsomPortaEsquerda6Abre.Stop();
            ASsomPortaEsquerda6Fecha.Stop();
            TocaSom(ASsomPortaEsquerda6Fecha);
        }

        /// <summary>
        /// Clicou na Marcha Drive
        /// </summary>
        public void ClicouMarchaD()
        {
            if (!onibusLigado) return;

            if (scriptCarroTipo == tipoControleCarro.Original)
            {
                if (onibusLigado)
                {
                    // Drive is NDR 1 and Reverse (below) is NDR 2, matching the cases in
                    // ProcessaAnimacoesLentas. The gear click plays unconditionally here, unlike
                    // ClicouMarchaN's optional sound.
                    NDR = 1;
                    TocaSom(ASsomLigaBotaoDeMarcha);
                }
            }
            else
            {
                if (!ehCambioManual)
                    try
                    {
                        // Non-Original types forward the request to the input scripts only with an
                        // automatic gearbox, as ClicouMarchaN does.
                        scriptInputVP.TocaMarcha1();
                        if (usarInputT1)
                            scriptInputVPT1.TocaMarcha1();
                    }
                    catch { }
            }
        }

        /// <summary>
        /// Clicou na Marcha Reverse
        /// </summary>
        public void ClicouMarchaR()
        {
            if (!onibusLigado) return;

            if (scriptCarroTipo == tipoControleCarro.Original)
            {
                if (onibusLigado)
                {
                    NDR = 2;
                    TocaSom(ASsomLigaBotaoDeMarcha);
                }
            }
            else
            {
                if (!ehCambioManual)
                    try
                    {
                        scriptInputVP.TocaMarchaR();
                        if (usarInputT1)
                            scriptInputVPT1.TocaMarchaR();
                    }
                    catch { }
            }
        }

        /// <summary>
        /// Clicou no botão da diferencial
        /// </summary>
        public void ClicouTravaDiferencial()
        {
            // Only the VPPRO control type has a lockable differential. Unlocking restores
            // tipoDiferencialStart rather than a fixed type.
            if (scriptCarroTipo == tipoControleCarro.VPPRO)
            {
                diferencialTravado = !diferencialTravado;
                if (diferencialTravado)
                    scriptMotorVPP.differential.type = Differential.Type.Locked;
                else scriptMotorVPP.differential.type = tipoDiferencialStart;
            }
        }

        /// <summary>
        /// Clicou em algum dos botões dos limpadores
        /// </summary>
        /// <param name="ehO2"></param>
        public void ClicouLimpadores(bool ehO2 = false)
        {
            //Limpador comum
            if (ehO2)
            {
                // ehO2 selects the second wiper set. With the bus off a click only forces that set
                // off and plays nothing. When on, it toggles; multiplex buses answer with a beep,
                // and other buses play the on or off click for the new state.
                if (!onibusLigado)
                {
                    limpadoresAtivados2 = false;
                    return;
                }

                limpadoresAtivados2 = !limpadoresAtivados2;
                if (temMultiplex)
                {
                    TocaSom(ASsomBeepGenerico);
                    return;
                }
                else
                {
                    if (limpadoresAtivados2) TocaSom(ASsomLigaBotaoGenerico);
                    else TocaSom(ASsomDesligaBotaoGenerico);
                }
            }
            else
            {
                if (!onibusLigado)
                {
                    limpadoresAtivados = false;
                    return;
                }

                limpadoresAtivados = !limpadoresAtivados;
                if (temMultiplex)
                {
                    TocaSom(ASsomBeepGenerico);
                    return;
                }
                else
                {
                    if (limpadoresAtivados) TocaSom(ASsomLigaBotaoGenerico);
                    else TocaSom(ASsomDesligaBotaoGenerico);
                }
            }
        }

        /// <summary>
        /// Clicou nos limpadores rápidos
        /// </summary>
        /// <param name="ehO2"></param>
        public void ClicouLimpadoresRapidos(bool ehO2 = false)
        {
            //Limpador rápido
            if (ehO2)
            {
                // Fast wipers follow the same rules as the regular ones: forced off with the bus
                // off, toggled when on, a beep on multiplex buses, and an on/off click otherwise.
                if (!onibusLigado)
                {
                    limpadoresRapidosLigados2 = false;
                    return;
                }

                limpadoresRapidosLigados2 = !limpadoresRapidosLigados2;
                if (temMultiplex)
                {
                    TocaSom(ASsomBeepGenerico);
                    return;
                }

                if (limpadoresRapidosLigados2) TocaSom(ASsomLigaBotaoGenerico);
                else TocaSom(ASsomDesligaBotaoGenerico);
            }
            else
            {
                if (!onibusLigado)
                {
                    limpadoresRapidosLigados = false;
                    return;
                }

                limpadoresRapidosLigados = !limpadoresRapidosLigados;
                if (temMultiplex)
                {
                    TocaSom(ASsomBeepGenerico);
                    return;
                }
                if (limpadoresRapidosLigados) TocaSom(ASsomLigaBotaoGenerico);
                else TocaSom(ASsomDesligaBotaoGenerico);
            }
        }

        /// <summary>
        /// Clicou no pisca alerta
        /// </summary>
        public void ClicouPiscaAlerta()
        {
            // The hazard button is ignored with the bus off. Each press toggles the flag, plays
            // the on/off click plus the lamp-switch sound, and calls LigaDesligaPisca. The
            // blinking itself is done by ProcessaLuzesRapidas.
            if (!onibusLigado)
                return;
            piscaAlertaAtivado = !piscaAlertaAtivado;

            if (piscaAlertaAtivado)
                TocaSom(ASsomLigaBotaoGenerico);
            else
                TocaSom(ASsomDesligaBotaoGenerico);

            TocaSom(ASsomBotoesFaroisESetas);
            LigaDesligaPisca();
        }
    }
}
