/*
 * Updates the bus's dashboard, exterior and audio state from fields shared across the partial
 * class. FazAnimacoes turns speed and RPM into either one enabled needle sprite or a rotated
 * needle transform. It runs a back-and-forth counter for two windshield wiper sets that picks the
 * visible wiper frame and triggers start and end sounds, toggles rain overlays on the glass,
 * mirrors boolean state into On/Off button images, and spins turnstile transforms.
 * ProcessaLimpadores swings one external wiper arm between two target rotations on a timer.
 * ProcessaLuzesLentas cancels turn signals when steering crosses centre, reads door state, and
 * drives brake, reverse, battery and air conditioning lights and the matching sounds. Counters
 * advance by Time.deltaTime and persist in fields between calls, so motion depends on repeated
 * calls rather than on frame rate.
 */
using UnityEngine;

namespace Cyvevia
{
    public partial class CYVEVIAControlesBus : MonoBehaviour
    {
        public void FazAnimacoes()
        {
            #region Velocímetros/Conta-giros
            // This outer try covers the gauges, both wiper sets and the rain glass. An exception
            // anywhere inside, such as an index past the end of an array, abandons the rest of
            // this block for the call. The button image and turnstile sections below still run
            // because they sit in their own try blocks.
            try
            {
                // The sprite speedometer has one Behaviour per km/h step: all are hidden, then
                // exactly one is enabled. Because index 125 is used directly,
                // ponteirosVelocidadePPSD needs at least 126 entries.
                if (animarVelocidadeNovoPPSD)
                {
                    for (int a = 0; a <= ponteirosVelocidadePPSD.Length - 1; a++)
                    {
                        ponteirosVelocidadePPSD[a].enabled = false;
                    }

                    // Speeds below 1 show frame 0, and so do negative speeds. Speeds of 125 or
                    // more clamp to frame 125. Anything between is rounded, so 47.4 km/h shows
                    // frame 47 and 0.6 km/h shows frame 0 instead of rounding up to 1.
                    if (speedkmh <= 0.999)
                    {
                        ponteirosVelocidadePPSD[0].enabled = true;
                    }
                    else if (speedkmh >= 125)
                    {
                        ponteirosVelocidadePPSD[125].enabled = true;
                    }
                    else
                    {
                        ponteirosVelocidadePPSD[Mathf.RoundToInt(speedkmh)].enabled = true;
                    }
                }

                // The sprite tachometer uses one frame per 100 RPM and the same
                // hide-all-then-enable-one pattern. Index 36 is used directly, so
                // ponteirosRPMPPRPM needs at least 37 entries.
                if (animarRPMNovoPPRPM)
                {
                    for (int a = 0; a <= ponteirosRPMPPRPM.Length - 1; a++)
                    {
                        ponteirosRPMPPRPM[a].enabled = false;
                    }

                    // busRPM 1460 gives 14.6 and rounds to frame 14.6→15. Anything up to 149 RPM
                    // gives at most 1 and falls into the first branch, so frame 1 itself is never
                    // shown. 3600 RPM and above stays on frame 36.
                    int auxRPM = Mathf.RoundToInt(busRPM / 100f);

                    if (auxRPM <= 1)
                    {
                        ponteirosRPMPPRPM[0].enabled = true;
                    }
                    else if (auxRPM >= 36)
                    {
                        ponteirosRPMPPRPM[36].enabled = true;
                    }
                    else
                    {
                        ponteirosRPMPPRPM[auxRPM].enabled = true;
                    }
                }
                // The needle angle is speed as a fraction of speedkmhMax, mapped onto
                // 0..PNSPDmaxAnguloPonteiro. Mathf.Lerp clamps its fraction to 0..1, so the needle
                // stops at the maximum angle above speedkmhMax and at 0 for negative speed.
                // Example: max 120 km/h, speed 60, max angle 240 gives 120 degrees.
                try
                {
                    if (usarPNSPD)
                    {
                        float pneedleVelPerctage = speedkmh / speedkmhMax;
                        float angle = Mathf.Lerp(0f, PNSPDmaxAnguloPonteiro, pneedleVelPerctage);

                        // With ehMod the needle is rebuilt from identity as a rotation about local
                        // Y. Otherwise it keeps its starting X and Y euler angles and puts the
                        // angle on Z. The own try/catch means a missing transform skips only this
                        // needle.
                        if (ehMod)
                        {
                            PNSPDtransformPonteiroVelocidade.localRotation = Quaternion.Euler(0, angle, 0);
                        }
                        else
                        {
                            PNSPDtransformPonteiroVelocidade.localEulerAngles = new Vector3(PNSPDstartEulerAngles.x, PNSPDstartEulerAngles.y, angle);
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    if (usarPNRPM)
                    {
                        // The RPM needle works the same way against PNRPMmaxRPM: 1500 of 3000 RPM
                        // with a 270 degree maximum gives 135 degrees, clamped the same way past
                        // the maximum.
                        float pneedleRPMPercentage = busRPM / PNRPMmaxRPM;
                        float angle = Mathf.Lerp(0f, PNRPMmaxAnguloPonteiro, pneedleRPMPercentage);

                        if (ehMod)
                        {
                            PNRPMtransformPonteiroRPM.localRotation = Quaternion.Euler(0, angle, 0);
                        }
                        else
                        {
                            PNRPMtransformPonteiroRPM.localEulerAngles = new Vector3(PNRPMstartEulerAngles.x, PNRPMstartEulerAngles.y, angle);
                        }
                    }
                }
                catch
                {
                }
                #endregion

                #region faz animacoes dos limpadores
                // - AQUI ANIMA LIMPADORES DOS PARABRISAS
                if (animarLimpadoresNovoAWIP)
                {
                    // auxLimpadorFinal is the rounded counter value that fires the end sound. It
                    // equals the full frame count in fast mode and half of it in slow mode, using
                    // integer division, so 7 frames gives 3. With zero frames it stays 1.
                    int auxLimpadorFinal = 1;
                    if (qtdeLimpadoresAnimados > 0)
                    {

                        if (limpadoresRapidosLigados)
                        {
                            auxLimpadorFinal = qtdeLimpadoresAnimados; //vai ser bem rapido mesmo entao esse valor ta certo
                        }
                        else
                        {
                            auxLimpadorFinal = qtdeLimpadoresAnimados / 2; //o numero de audios ate eles encostarem na janela eh metade do total de limpadores
                        }
                    }

                    // While the wipers are on, contadorLimpador goes back and forth between 0 and
                    // qtdeLimpadoresAnimados at qtdeLimpadoresAnimados units per second, or double
                    // that in fast mode. One stroke therefore takes 1 second slow and 0.5 seconds
                    // fast, whatever the frame count. Example: 10 frames, slow, deltaTime 0.02
                    // adds 0.2 per call and reaches 10 after 50 calls.
                    if (limpadoresAtivados)
                    {
                        if (limpadorVai)
                        {
                            if (limpadoresRapidosLigados)
                            {
                                //qtdeLimpadoresAnimados *2 pq eh mais rapido ir e volta
                                contadorLimpador += UnityEngine.Time.deltaTime * qtdeLimpadoresAnimados * 2;
                            }
                            else
                            {
                                contadorLimpador += UnityEngine.Time.deltaTime * qtdeLimpadoresAnimados;
                            }
                        }
                        else
                        {
                            if (limpadoresRapidosLigados)
                            {
                                contadorLimpador -= UnityEngine.Time.deltaTime * qtdeLimpadoresAnimados * 2;
                            }
                            else
                            {
                                contadorLimpador -= UnityEngine.Time.deltaTime * qtdeLimpadoresAnimados;
                            }
                        }
                        // Clamping at each end before flipping limpadorVai keeps the counter
                        // inside 0..qtdeLimpadoresAnimados, so a large deltaTime cannot carry
                        // overshoot into the return stroke. When the wipers are off the counter is
                        // left untouched, and the image freezes wherever it stopped.
                        if (contadorLimpador >= (qtdeLimpadoresAnimados))
                        {
                            contadorLimpador = qtdeLimpadoresAnimados;
                            limpadorVai = false;
                        }
                        else if (contadorLimpador <= 0)
                        {
                            contadorLimpador = 0;
                            limpadorVai = true;
                        }

                    }

                    // The rounded counter serves two purposes: it is compared against the sound
                    // trigger points and used as the frame index below.
                    contadorLimpadorInt = Mathf.RoundToInt(contadorLimpador);
                    //ANIMACAO DE AUDIO
                    if (limpadoresAtivados)
                    {
                        #region animacao de audio
                        // The start sound fires at rounded value 0 and the end sound at
                        // auxLimpadorFinal. In fast mode that is the top turnaround. In slow mode
                        // it is the midpoint, which is crossed on both the outgoing and the
                        // returning stroke. The rounded value stays at a trigger for several
                        // calls, and each call checks isPlaying before playing again.
                        if (contadorLimpadorInt == 0)
                        {
                            try
                            {
                                if (!ASsomWiper1Start.isPlaying)
                                {
                                    ASsomWiper1Start.PlayOneShot(ASsomWiper1Start.clip);
                                }
                            }
                            catch
                            {
                            }
                        }
                        else if (contadorLimpadorInt == auxLimpadorFinal)
                        {
                            try
                            {
                                if (!ASsomWiper1End.isPlaying)
                                {
                                    ASsomWiper1End.PlayOneShot(ASsomWiper1End.clip);
                                }
                            }
                            catch
                            {
                            }
                        }
                    #endregion
                    }

                    //A QUESTÃO É QUE NÃO TEM COMO O PEGASUS SABER QUANTO TEMPO O AUDIO VAI LEVAR
                    //SE FOR ASOM DE MEGANE RS PASSA MT TEMPO ATIVO ANTES DE TER QUE DESLIGAR
                    //A IMAGEM DO LIMPADOR
                    for (int a = 0; a <= qtdeLimpadoresAnimados - 1; a++)
                    {
                        // Only the first qtdeLimpadoresAnimados entries are hidden, so
                        // limpadoresAWIP needs at least that many. A counter from
                        // qtdeLimpadoresAnimados-1 up to the top shows the last frame, which keeps
                        // the index in range. With 10 frames a counter of 9.6 would round to 10,
                        // but this branch shows frame 9 instead.
                        limpadoresAWIP[a].enabled = false;
                    }
                    if (contadorLimpador <= 0)
                    {
                        limpadoresAWIP[0].enabled = true;
                    }
                    else if (contadorLimpador >= (qtdeLimpadoresAnimados - 1))
                    {
                        limpadoresAWIP[qtdeLimpadoresAnimados - 1].enabled = true;
                    }
                    else
                    {
                        limpadoresAWIP[contadorLimpadorInt].enabled = true;
                    }
                }

                // - AQUI ANIMA LIMPADORES DOS PARABRISAS SEGUNDO CONJUNTO
                if (animarLimpadoresNovoAWIP2)
                {
                    // The second wiper set repeats the first with its own counter, direction,
                    // speed flag and sounds, so the two sets can run independently at different
                    // speeds.
                    int auxLimpadorFinal = 1;
                    if (qtdeLimpadoresAnimados2 > 0)
                    {

                        if (limpadoresRapidosLigados2)
                        {
                            auxLimpadorFinal = qtdeLimpadoresAnimados2; //vai ser bem rapido mesmo entao esse valor ta certo
                        }
                        else
                        {
                            auxLimpadorFinal = qtdeLimpadoresAnimados2 / 2; //o numero de audios ate eles encostarem na janela eh metade do total de limpadores
                        }
                    }

                    if (limpadoresAtivados2)
                    {
                        if (limpadorVai2)
                        {
                            if (limpadoresRapidosLigados2)
                            {
                                //qtdeLimpadoresAnimados *2 pq eh mais rapido ir e volta
                                contadorLimpador2 += UnityEngine.Time.deltaTime * qtdeLimpadoresAnimados2 * 2;
                            }
                            else
                            {
                                contadorLimpador2 += UnityEngine.Time.deltaTime * qtdeLimpadoresAnimados2;
                            }
                        }
                        else
                        {
                            if (limpadoresRapidosLigados2)
                            {
                                contadorLimpador2 -= UnityEngine.Time.deltaTime * qtdeLimpadoresAnimados2 * 2;
                            }
                            else
                            {
                                contadorLimpador2 -= UnityEngine.Time.deltaTime * qtdeLimpadoresAnimados2;
                            }
                        }
                        // The same clamp-and-reverse as the first set keeps contadorLimpador2
                        // within 0..qtdeLimpadoresAnimados2.
                        if (contadorLimpador2 >= (qtdeLimpadoresAnimados2))
                        {
                            contadorLimpador2 = qtdeLimpadoresAnimados2;
                            limpadorVai2 = false;
                        }
                        else if (contadorLimpador2 <= 0)
                        {
                            contadorLimpador2 = 0;
                            limpadorVai2 = true;
                        }

                    }

                    // As in the first set, this rounded value drives both the sound triggers and
                    // the frame index.
                    contadorLimpadorInt2 = Mathf.RoundToInt(contadorLimpador2);
                    //ANIMACAO DE AUDIO
                    if (limpadoresAtivados2)
                    {
                        #region animacao de audio
                        if (contadorLimpadorInt2 == 0)
                        {
                            try
                            {
                                if (!ASsomWiper2Start.isPlaying)
                                {
                                    ASsomWiper2Start.PlayOneShot(ASsomWiper2Start.clip);
                                }
                            }
                            catch
                            {
                            }
                        }
                        else if (contadorLimpadorInt2 == auxLimpadorFinal)
                        {
                            try
                            {
                                if (!ASsomWiper2End.isPlaying)
                                {
                                    ASsomWiper2End.PlayOneShot(ASsomWiper2End.clip);
                                }
                            }
                            catch
                            {
                            }
                        }
                        #endregion
                    }

                    //A QUESTÃO É QUE NÃO TEM COMO O PEGASUS SABER QUANTO TEMPO O AUDIO VAI LEVAR
                    //SE FOR ASOM DE MEGANE RS PASSA MT TEMPO ATIVO ANTES DE TER QUE DESLIGAR

                    //A IMAGEM DO LIMPADOR
                    for (int a = 0; a <= qtdeLimpadoresAnimados2 - 1; a++)
                    {
                        // limpadoresAWIP2 needs at least qtdeLimpadoresAnimados2 entries. The
                        // top-range branch again keeps the index below the array size when the
                        // counter rounds up to the frame count.
                        limpadoresAWIP2[a].enabled = false;
                    }
                    if (contadorLimpador2 <= 0)
                    {
                        limpadoresAWIP2[0].enabled = true;
                    }
                    else if (contadorLimpador2 >= (qtdeLimpadoresAnimados2 - 1))
                    {
                        limpadoresAWIP2[qtdeLimpadoresAnimados2 - 1].enabled = true;
                    }
                    else
                    {
                        limpadoresAWIP2[contadorLimpadorInt2].enabled = true;
                    }
                }

                //Animacao das janelas chovendo
                if (temVidrosChuva)
                {
                    // The wet overlays follow only the global rain flag, whatever the state of the
                    // wipers.
                    for (int x = 0; x < vidroChuvaSmpMolhadaZTWN.Length; x++)
                    {
                        if ((CyveviaMobileControls.TahChovendo))
                        {
                            vidroChuvaSmpMolhadaZTWN[x].enabled = true;
                        }
                        else
                        {
                            vidroChuvaSmpMolhadaZTWN[x].enabled = false;
                        }
                    }

                    // These overlays are visible only while it is raining and the first wiper set
                    // is off. Otherwise they are hidden.
                    for (int x = 0; x < vidroChuvaLimpoZTWC.Length; x++)
                    {
                        if (CyveviaMobileControls.TahChovendo)
                        {
                            //o codigo abaixo trata o caso de os limpadores estarem ligados, mas de eles ja terem limpado a janela e ela estar limpa
                            if (limpadoresAtivados)
                            {
                                vidroChuvaLimpoZTWC[x].enabled = false;
                            }
                            else
                            {
                                vidroChuvaLimpoZTWC[x].enabled = true;
                            }
                        }
                        else
                        {
                            vidroChuvaLimpoZTWC[x].enabled = false;
                        }
                    }

                    // The second overlay group follows the second wiper set in the same way.
                    for (int x = 0; x < vidroChuvaLimpoZTWC2.Length; x++)
                    {
                        if (CyveviaMobileControls.TahChovendo)
                        {
                            if (limpadoresAtivados2)
                            {
                                vidroChuvaLimpoZTWC2[x].enabled = false;
                            }
                            else
                            {
                                vidroChuvaLimpoZTWC2[x].enabled = true;
                            }
                        }
                        else
                        {
                            vidroChuvaLimpoZTWC2[x].enabled = false;
                        }
                    }
                    //Entra no metodos que mostram/escondem gotas de chuva de cada janela
                    MostraOcultaJanelasAWD();
                    MostraOcultaJanelasAWBK();
                    MostraOcultaJanelasAWFR();
                }
                #endregion
            }
            catch
            {
            }

            // Each button pair is set to opposite values, so exactly one of the On and Off images
            // is enabled. A pair whose animar flag is false is left in whatever state it already
            // had. A null image or a null scritptPortas throws and skips every pair after it in
            // this block.
            try
            {
                #region FAZ ANIMACOES
                //ANIMACAO TEXTURAS ESTATICAS
                #region animacao dos botewsinbhos
                if (animarFreioDeMaoAHBK)
                {
                    freioAHBKOn.enabled = (freioDeMaoAtivado);
                    freioAHBKOff.enabled = (!freioDeMaoAtivado);
                }
                //Luzes internas
                if (animarBtLuzABL1)
                {
                    btABL1On.enabled = (luzInterna1Ativada);
                    btABL1Off.enabled = (!luzInterna1Ativada);
                }
                if (animarBtLuzABL2)
                {
                    btABL2On.enabled = (luzInterna2Ativada);
                    btABL2Off.enabled = (!luzInterna2Ativada);
                }
                if (animarBtLuzABL3)
                {
                    btABL3On.enabled = (luzInterna3Ativada);
                    btABL3Off.enabled = (!luzInterna3Ativada);
                }

                if (animarBtFarolBaixoABLB)
                {
                    btABLBOn.enabled = (farolBaixoAceso);
                    btABLBOff.enabled = (!farolBaixoAceso);
                }
                if (animarBtFarolAltoABHB)
                {
                    btABHBOn.enabled = (farolAltoAceso);
                    btABHBOff.enabled = (!farolAltoAceso);
                }

                if (animarBtPiscaAlerta)
                {
                    btPiscaAlertaOn.enabled = (piscaAlertaAtivado);
                    btPiscaAlertaOff.enabled = (!piscaAlertaAtivado);
                }
                #endregion

                #region animacao das portas
                
                if (animarbtL1)
                {
                    btPortaAL1On.enabled = (L1open);
                    btPortaAL1Off.enabled = (!L1open);
                }
                if (animarbtL2)
                {
                    btPortaAL2On.enabled = (L2open);
                    btPortaAL2Off.enabled = (!L2open);
                }
                if (animarbtL3)
                {
                    btPortaAL3On.enabled = (L3open);
                    btPortaAL3Off.enabled = (!L3open);
                }
                if (animarbtL4)
                {
                    btPortaAL4On.enabled = (L4open);
                    btPortaAL4Off.enabled = (!L4open);
                }
                if (animarbtL5)
                {
                    btPortaAL5On.enabled = (L5open);
                    btPortaAL5Off.enabled = (!L5open);
                }
                if (animarbtL6)
                {
                    btPortaAL6On.enabled = (L6open);
                    btPortaAL6Off.enabled = (!L6open);
                }

                if (animarbtR1)
                {
                    btPortaAR1On.enabled =(R1open);
                    btPortaAR1Off.enabled =( !R1open);
                }
                if (animarbtR2)
                {
                    btPortaAR2On.enabled =(R2open);
                    btPortaAR2Off.enabled =(!R2open);
                }
                if (animarbtR3)
                {
                    btPortaAR3On.enabled = (R3open);
                    btPortaAR3Off.enabled = (!R3open);
                }
                if (animarbtR4)
                {
                    btPortaAR4On.enabled= (R4open);
                    btPortaAR4Off.enabled = (!R4open);
                }
                if (animarbtR5)
                {
                    btPortaAR5On.enabled = (R5open);
                    btPortaAR5Off.enabled = (!R5open);
                }
                if (animarbtR6)
                {
                    btPortaAR6On.enabled = (R6open);
                    btPortaAR6Off.enabled = (!R6open);
                }

                if (animarbtSwitchPortaEsquerda)
                {
                    // This reads ehPraAbrirNaEsquerda from scritptPortas. If scritptPortas is
                    // null, the all-doors, retarder, differential and wiper buttons after it are
                    // not updated for that call.
                    btSwitchLeftDoorOn.enabled = (scritptPortas.ehPraAbrirNaEsquerda);
                    btSwitchLeftDoorOff.enabled = (!scritptPortas.ehPraAbrirNaEsquerda);
                }
                if (animarbtAllDoors)
                {
                    // The all-doors button reflects acabouDeClicarBtTodasAsPortas rather than the
                    // state of any individual door.
                    btAllDoorsOn.enabled = (acabouDeClicarBtTodasAsPortas);
                    btAllDoorsOff.enabled = (!acabouDeClicarBtTodasAsPortas);
                }
                #endregion

                #region animacao dos botoes direita
                if (animarBtRetarderAuto)
                {
                    btRetarderAutoOn.enabled = (retarderAuto);
                    btRetarderAutoOff.enabled = (!retarderAuto);
                }
                if (animarBtTravaDiferencial)
                {
                    btTravaDiferencialOn.enabled = (diferencialTravado);
                    btTravaDiferencialOff.enabled = (!diferencialTravado);
                }

                #endregion

                #region animacao limpadores AWB1
                if (animarbtAWB1)
                {
                    // The AWB buttons mirror the same on and fast flags that drive the wiper
                    // counters above, so button and animation always agree for that call.
                    btLimpadorAWB1On.enabled = (limpadoresAtivados);
                    btLimpadorAWB1Off.enabled = (!limpadoresAtivados);
                }
                if (animarbtAWBF1)
                {
                    btLimpadorAWBF1On.enabled = (limpadoresRapidosLigados);
                    btLimpadorAWBF1Off.enabled = (!limpadoresRapidosLigados);
                }

                if (animarbtAWB2)
                {
                    btLimpadorAWB2On.enabled = (limpadoresAtivados2);
                    btLimpadorAWB2Off.enabled = (!limpadoresAtivados2);
                }
                if (animarbtAWBF2)
                {
                    btLimpadorAWBF2On.enabled = (limpadoresRapidosLigados2);
                    btLimpadorAWBF2Off.enabled = (!limpadoresRapidosLigados2);
                }
                #endregion

                #endregion
            }
            catch
            {
            }


            #region ANIMACOES CONTINUAS

            #region CATRACAS
            // Each call, while animation is allowed, rotates every turnstile transform by
            // sentidoRotacaoCatracaATU1 scaled by deltaTime and forcaRodarCatracaATU1, in degrees
            // about its local axes. For example, (0,0,1) with force 90 turns 90 degrees per second
            // around local Z.
            if (animarCatracaATU1)
            {
                try
                {

                    if (podeAnimarCatracaATU1)
                    {

                        for (int a = 0; a <= catracaATU1.Length - 1; a++)
                        {
                            catracaATU1[a].Rotate((sentidoRotacaoCatracaATU1) * UnityEngine.Time.deltaTime * forcaRodarCatracaATU1, Space.Self);
                        }
                    }
                    else
                    {
                        // When animation stops, the turnstiles snap back to
                        // defaultRotacaoCatracaATU1 only once. The flag then blocks further
                        // resets, and this method never clears it, so a later stop resets again
                        // only if the flag was set false beforehand.
                        if (!jaResetouCatracaATU1)
                        {
                            for (int a = 0; a <= catracaATU1.Length - 1; a++)
                            {
                                catracaATU1[a].localEulerAngles = defaultRotacaoCatracaATU1;
                            }
                            jaResetouCatracaATU1 = true;
                        }
                    }

                }
                catch
                {
                }
            }
            #endregion


            #endregion
        }

        #region FUNÇÕES AUXILIARES DA FISICA
        
        /// <summary>
        /// Stores the current world position in ultimaPosicao, overwriting the previous value.
        /// </summary>
        public void AcertaUltimaPosicao()
        {
            ultimaPosicao = transform.position;
        }

        public void SetRigidBodiesAsKinematic(bool isKinematic)
        {
           
        }
        #endregion

        /// <summary>
        /// tiktakLimpador alternates two phases, each lasting tempoLimpador seconds: the timer
        /// counts up, flips, then counts back down to 0. On the way up the outer left arm eases
        /// toward Y = grausGirarBracoExtEsq, and on the way down toward Y = rotacaoYpadrao, both
        /// keeping the default X and Z.
        /// </summary>
        private void ProcessaLimpadores()
        {
            bool girar;
            girar = true;
            if (tiktakLimpador)
            {
                contadorTmepoLimpador += UnityEngine.Time.deltaTime;
                // The timer is not clamped when it flips. It can pass tempoLimpador by up to one
                // deltaTime, which slightly lengthens the next phase.
                if (contadorTmepoLimpador >= tempoLimpador)
                {
                    tiktakLimpador = false;
                }

                if (girar)
                {
                    targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(rotacaoXpadrao, grausGirarBracoExtEsq, rotacaoZpadrao);
                }
                else
                {
                    targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(0, 0, 0);
                }
                // The Slerp fraction is tempoLimpador * deltaTime. With tempoLimpador 2 and
                // deltaTime 0.02, each call covers 4% of the remaining angle. A larger
                // tempoLimpador therefore lengthens each phase and also makes the arm approach its
                // target faster.
                bracoLimpadorExternoEsq.transform.localRotation = Quaternion.Slerp(bracoLimpadorExternoEsq.transform.localRotation,
                targetRotBracoLimpadorEsquerdoExt, tempoLimpador * Time.deltaTime);
            }
            else
            {
                contadorTmepoLimpador -= UnityEngine.Time.deltaTime;
                if (contadorTmepoLimpador <= 0)
                {
                    tiktakLimpador = true;
                }

                if (girar)
                {
                    targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(rotacaoXpadrao, rotacaoYpadrao, rotacaoZpadrao);
                }
                else
                {
                    targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(0, 0, 0);
                }
                bracoLimpadorExternoEsq.transform.localRotation = Quaternion.Slerp(bracoLimpadorExternoEsq.transform.localRotation,
                targetRotBracoLimpadorEsquerdoExt, tempoLimpador * Time.deltaTime);
            }
        }

        //alguns objetos que precisam ser mais lentos pq sao visiveis fora do onibus
        private void ProcessaLuzesLentas()
        {
            try
            {

                #region setas do colete
                // Automatic turn signal cancelling happens only when that option is on and the
                // hazard lights are off. It also does nothing for the listed tilt, on-screen arrow
                // and keyboard control types.
                if (CyveviaMobileControls.desligarSetasAutomaticamente)
                {
                    if (!piscaAlertaAtivado)
                    {

                        if (CyveviaMobileControls.tipoControleEscolhido == CyveviaMobileControls.tdsControles.tilt1 ||
                        CyveviaMobileControls.tipoControleEscolhido == CyveviaMobileControls.tdsControles.tilt2 ||
                        CyveviaMobileControls.tipoControleEscolhido == CyveviaMobileControls.tdsControles.setasNaTela ||
                        CyveviaMobileControls.tipoControleEscolhido == CyveviaMobileControls.tdsControles.teclado ||
                        CyveviaMobileControls.tipoControleEscolhido == CyveviaMobileControls.tdsControles.tecladoNumerico)
                        {
                            //nao faz nada
                        }
                        else
                        {


                            // A signal is cancelled when steering input changes sign between two
                            // consecutive calls against the turn: right signal with previous 0.3
                            // and current -0.1 turns off. Comparisons are strict, so 0.3 then
                            // exactly 0 then -0.2 never has a positive previous and a negative
                            // current in the same call, and the signal stays on.
                            valorInputVolanteAtual = CyveviaMobileControls.inputVolante;

                            if (setaDireitaAtivada && valorInputVolanteAtual < 0 && valorInputVolanteAnterior > 0)
                            {
                                temQueResetarSetasPqDoVolante = true;
                            }
                            if (setaEsquerdaAtivada && valorInputVolanteAtual > 0 && valorInputVolanteAnterior < 0)
                            {
                                temQueResetarSetasPqDoVolante = true;
                            }

                            if (temQueResetarSetasPqDoVolante)
                            {
                                temQueResetarSetasPqDoVolante = false;
                                // DesligaTodasAsSetas turns off both signals, not only the one
                                // whose cancel condition was met.
                                DesligaTodasAsSetas();
                            }

                            // The previous value is stored only inside this branch. After a period
                            // with hazards on or an excluded control type, the first comparison
                            // uses a stale value from before that period.
                            valorInputVolanteAnterior = CyveviaMobileControls.inputVolante;
                        }
                    }
                }

                #endregion
                #region portas
                //================================================================
                //COMECIA A VERIFICAR SE ALGUMA PORTA TA ABERTA PRA APITAR E EMITIR AVISOS
                //================================================================
                temPortaAberta = scritptPortas.TemAlgumaPortaAberta();

                #endregion
                #region faz animacoes
                // The stronger brake light is on when the brake input exceeds 0.01, or, only with
                // the automatic retarder enabled, when the retarder level is above zero. The
                // non-short-circuit | gives the same result as || here.
                bool auxRE = false;
                if (retarderAuto)
                {
                    auxRE = currentRetarderLevel > 0;
                }
                luzDeFreioMaisForteAtivada = (busFreio > 0.01f) | (auxRE);
                if (luzDeFreioMaisForteAtivada)
                {
                    #region luz do freio ligada
                    // Each light object has its own try/catch, so a missing T1 or T2 object does
                    // not stop the others or the material updates after them.
                    try
                    {
                        objluzFreio.SetActive(true);
                    }
                    catch
                    {
                    }
                    try
                    {
                        objluzFreioT1.SetActive(true);
                    }
                    catch
                    {
                    }
                    try
                    {
                        objluzFreioT2.SetActive(true);
                    }
                    catch
                    {
                    }
                    // While braking, all six rear lamp materials and the panel brake indicator are
                    // set lit with corBranco.
                    ProcessaMaterialIluminado(MAtexObjSetasFreio, true, corBranco, texLanternasExtAcesas);
                    ProcessaMaterialIluminado(MAtexObjSetasFreio2, true, corBranco, texLanternasExtAcesas);

                    ProcessaMaterialIluminado(MAtexObjSetasFreioT1, true, corBranco, texLanternasExtAcesas);
                    ProcessaMaterialIluminado(MAtexObjSetasFreioT2, true, corBranco, texLanternasExtAcesas);
                    ProcessaMaterialIluminado(MAtexObjSetasFreio2T1, true, corBranco, texLanternasExtAcesas);
                    ProcessaMaterialIluminado(MAtexObjSetasFreio2T2, true, corBranco, texLanternasExtAcesas);

                    ProcessaMaterialIluminado(MAtexPaiFreio, true, corBranco, imgPainelAceso);
                    #endregion
                }
                else
                {
                    #region luz do freio desligada
                    try
                    {
                        objluzFreio.SetActive(false);
                    }
                    catch
                    {
                    }
                    try
                    {
                        objluzFreioT1.SetActive(false);
                    }
                    catch
                    {
                    }
                    try
                    {
                        objluzFreioT2.SetActive(false);
                    }
                    catch
                    {
                    }
                    //ve se foi farol baixo que ligou a luz brake traseira
                    ProcessaMaterialIluminado(MAtexObjSetasFreio, (farolBaixoAceso), corMeio, texLanternasExtAcesas);
                    ProcessaMaterialIluminado(MAtexObjSetasFreio2, (false), corBranco, texLanternasExtAcesas);

                    ProcessaMaterialIluminado(MAtexObjSetasFreioT1, (farolBaixoAceso), corMeio, texLanternasExtAcesas);
                    ProcessaMaterialIluminado(MAtexObjSetasFreioT2, (farolBaixoAceso), corMeio, texLanternasExtAcesas);
                    ProcessaMaterialIluminado(MAtexObjSetasFreio2T1, (false), corBranco, texLanternasExtAcesas);
                    ProcessaMaterialIluminado(MAtexObjSetasFreio2T2, (false), corBranco, texLanternasExtAcesas);

                    ProcessaMaterialIluminado(MAtexPaiFreio, false, corBranco, imgPainelAceso);
                    #endregion
                }

                #region luz de re

                // The previous reverse state is saved so that the virtual mirrors are refreshed
                // only on the call where reverse turns on or off, not on every call.
                bool auxLuzDeR = luzDeReAtivada;

                // Reverse is detected from the transmission in use: NDR equal to 2 for EVP5, gear
                // -1 for a manual gearbox, and busMarchaAutomatica equal to 2 otherwise.
                if (scriptCarroTipo == tipoControleCarro.EVP5)
                {
                    luzDeReAtivada = (NDR == 2);
                }
                else
                {
                    if (ehCambioManual)
                    {
                        luzDeReAtivada = (busMarchaManual == -1);
                    }
                    else
                    {
                        luzDeReAtivada = (busMarchaAutomatica == 2);
                    }
                }

                // The reverse beeper follows luzDeReAtivada and is stopped as soon as reverse is
                // left.
                if (luzDeReAtivada)
                {
                    ProcessContinuousAudio(ASsomDeRe, 1, 1, 1, 1, 1);
                }
                else
                {
                    StopAudio(ASsomDeRe);
                }

                if (luzDeReAtivada != auxLuzDeR)
                {
                    scriptMobileControls.MostraOcultaEspelhosVirtuais(CyveviaMobileControls.ehCameraInterna);
                }

                #endregion
                //Se tem uma porta aberta e o mp(mainplayer) esta no onibus e
                //nao esta na camera de fora toca o som pra sinalizar pro motorista
                if (temAnjoDaGuarda)
                {
                    // The door warning sound is handled only when temAnjoDaGuarda is set. It plays
                    // at somPortaAbertaVolume while any door is open and stops when none are.
                    if (temPortaAberta)
                    {

                        ProcessContinuousAudio(ASsomPortaAberta, 1, 1, 1, somPortaAbertaVolume, somPortaAbertaVolume);

                    }

                    else
                    {
                        StopAudio(ASsomPortaAberta);

                    }
                }

                // The reverse light objects each have their own try/catch for the same reason as
                // the brake lights, so a missing trailer-side object skips only itself.
                try
                {
                    objluzRe.SetActive(luzDeReAtivada);
                }
                catch
                {
                }
                try
                {
                    objluzReT1.SetActive(luzDeReAtivada);
                }
                catch
                {
                }
                try
                {
                    objluzReT2.SetActive(luzDeReAtivada);
                }
                catch
                {

                }
                ProcessaMaterialIluminado(MAtexObjSetasRe, luzDeReAtivada, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasReT1, luzDeReAtivada, corBranco, texLanternasExtAcesas);
                ProcessaMaterialIluminado(MAtexObjSetasReT2, luzDeReAtivada, corBranco, texLanternasExtAcesas);
                // The battery indicator is lit when the bus is powered on but the engine is not
                // running.
                ProcessaMaterialIluminado(MAtexPaiBateria, (onibusLigado && !motorLigado), corBranco, imgPainelAceso);

                #region ar condicionado
                // The air conditioning lights show the on state and whether the fan level is above
                // zero. They share one try, so a missing first object also leaves the fan light
                // untouched.
                if (temArCondicionado)
                {
                    try
                    {
                        objLuzArCondicionadoLigado.SetActive(arCondicionadoLigado);
                        objLuzArCondicionadoVentilador.SetActive((arCondicionadoNivelVentilador > 0));
                    }
                    catch
                    {
                    }
                }
                #endregion
                #endregion
            }
            catch
            {
                //faz isso pq se nao tem as setas ativadas ele da erro ao tentar desativar
            }

        }
    }
}
