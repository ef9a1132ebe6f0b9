/*
 * Connects a bus model's parts to this controller by walking every child transform once and
 * matching substrings of its name, so the hierarchy's naming decides which parts get behaviour. A
 * match can fill a single field (needles, buttons, light objects, steering wheel), set a mirror or
 * camera material, reparent a wheel, add a collider through CriaColliderNoBotao, or add a renderer
 * to a local list. After the loop, each non-empty list is copied into an array field and its
 * animar… or tem… flag is switched on. The rest of the class learns from these flags which
 * optional parts the model has. The method reads meshRootPrasCamadas, ConfigurarRodasRuntime, the
 * parentRoda… transforms and the mat… materials, so those must be assigned before it runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Cyvevia
{
    public partial class CYVEVIAControlesBus : MonoBehaviour
    {
        /// <summary>
        /// Each lookup is a case-sensitive substring test on the child's name. Most tests sit in
        /// their own empty try/catch, and ON/OFF pairs share one, so an exception skips only the
        /// rest of that block for the current child. Fields that hold one object are overwritten on
        /// every match, so when several children match, the one visited last in
        /// GetComponentsInChildren order is kept.
        /// </summary>
        void ConfiguraPecasComNomesNovos()
        {
            // Speedometer needle renderers (PPSDX). The list becomes ponteirosVelocidadePPSD, and
            // turns on animarVelocidadeNovoPPSD, only when at least one is found.
            List<MeshRenderer> velocidadeNovoPPSD = new List<MeshRenderer>();

            List<MeshRenderer> rpmNovoPPRPM = new List<MeshRenderer>();

            // AWIPX renderers; their count is also published, as qtdeLimpadoresAnimados.
            List<MeshRenderer> limpadoresNovoAWIP = new List<MeshRenderer>();

            // For the window, tampão and parasol pairs, both lists are published together, but
            // only the ON list decides it. A model with OFF parts and no ON parts leaves both
            // arrays and the flag untouched.
            List<MeshRenderer> listaJanelasAWBKXON = new List<MeshRenderer>();
            List<MeshRenderer> listaJanelasAWBKXOFF = new List<MeshRenderer>();

            List<MeshRenderer> listaJanelasAWFRXON = new List<MeshRenderer>();
            List<MeshRenderer> listaJanelasAWFRXOFF = new List<MeshRenderer>();

            List<MeshRenderer> listaJanelasAWDXON = new List<MeshRenderer>();
            List<MeshRenderer> listaJanelasAWDXOFF = new List<MeshRenderer>();

            List<MeshRenderer> listaTampoesAEM1XON = new List<MeshRenderer>();
            List<MeshRenderer> listaTampoesAEM1XOFF = new List<MeshRenderer>();

            List<MeshRenderer> listaParasolASUXON = new List<MeshRenderer>();
            List<MeshRenderer> listaParasolASUXOFF = new List<MeshRenderer>();

            // For the ABLK and AKEY groups, the OFF list is the one that gates publishing, which
            // is the reverse of the window pairs above.
            List<MeshRenderer> listaChaveSetaABLKXOFF = new List<MeshRenderer>();
            List<MeshRenderer> listaChaveSetaABLKXONR = new List<MeshRenderer>();
            List<MeshRenderer> listaChaveSetaABLKXONL = new List<MeshRenderer>();

            List<MeshRenderer> listaChaveAKEYOFF = new List<MeshRenderer>();
            List<MeshRenderer> listaChaveAKEYON1 = new List<MeshRenderer>();
            List<MeshRenderer> listaChaveAKEYON2 = new List<MeshRenderer>();

            // One list per AGB position. Only listaCambioAGB1 gates publishing of all eight, so a
            // model without AGB1 parts gets no manual gearbox arrays even if the other positions
            // exist.
            List<MeshRenderer> listaCambioAGB1 = new List<MeshRenderer>();
            List<MeshRenderer> listaCambioAGB2 = new List<MeshRenderer>();
            List<MeshRenderer> listaCambioAGB3 = new List<MeshRenderer>();
            List<MeshRenderer> listaCambioAGB4 = new List<MeshRenderer>();
            List<MeshRenderer> listaCambioAGB5 = new List<MeshRenderer>();
            List<MeshRenderer> listaCambioAGB6 = new List<MeshRenderer>();
            List<MeshRenderer> listaCambioAGBR = new List<MeshRenderer>();
            List<MeshRenderer> listaCambioAGBN = new List<MeshRenderer>();

            // Holds Transforms rather than renderers, because ATU1 parts are handed on as
            // transforms in catracaATU1.
            List<Transform> transformCatracaATU1 = new List<Transform>();

            // ZTWN parts gate temVidrosChuva. ZTWC parts are published on their own, without
            // touching that flag.
            List<MeshRenderer> vidrosChuvaZTWN = new List<MeshRenderer>();
            List<MeshRenderer> vidrosChuvaZTWC = new List<MeshRenderer>();

            // MUIC renderers, published as multiplexAcesos with no accompanying flag.
            List<MeshRenderer> acessosMultiplex = new List<MeshRenderer>();

            // Copies the layer of meshRootPrasCamadas onto that object and every descendant.
            // GetComponentsInChildren includes the root itself and, by default, skips inactive
            // objects, so inactive children keep their own layer.
            foreach (Transform execRoot in meshRootPrasCamadas.GetComponentsInChildren<Transform>())
            {
                execRoot.gameObject.layer = meshRootPrasCamadas.layer;
            }

            // GetComponentsInChildren returns an array built before the loop starts, so wheels
            // moved by SetParent inside the loop do not change which transforms are visited. This
            // component's own transform is included, and inactive children are skipped.
            foreach (Transform ML in GetComponentsInChildren<Transform>())
            {
                // Wheels are reparented here only when ConfigurarRodasRuntime is false. Each WL or
                // WLL match goes under parentRodaE1 to E3 and gets a zero local position, so it
                // sits on that pivot. SetParent keeps the world rotation and scale by default.
                // Both spellings are tested because "WLL1" does not contain "WL1". A null parent
                // leaves that wheel where it was.
                if (!ConfigurarRodasRuntime)
                {
                    // RODAS
                    try { if (ML.name.Contains("WL1") || ML.name.Contains("WLL1")) { if (parentRodaE1 != null) { ML.SetParent(parentRodaE1); ML.localPosition = Vector3.zero; } } } catch { }
                    try { if (ML.name.Contains("WL2") || ML.name.Contains("WLL2")) { if (parentRodaE2 != null) { ML.SetParent(parentRodaE2); ML.localPosition = Vector3.zero; } } } catch { }
                    try { if (ML.name.Contains("WL3") || ML.name.Contains("WLL3")) { if (parentRodaE3 != null) { ML.SetParent(parentRodaE3); ML.localPosition = Vector3.zero; } } } catch { }

                    // The right side mirrors the left: WR or WRR matches go under parentRodaD1 to
                    // D3 with the same zeroed local position.
                    try { if (ML.name.Contains("WR1") || ML.name.Contains("WRR1")) { if (parentRodaD1 != null) { ML.SetParent(parentRodaD1); ML.localPosition = Vector3.zero; } } } catch { }
                    try { if (ML.name.Contains("WR2") || ML.name.Contains("WRR2")) { if (parentRodaD2 != null) { ML.SetParent(parentRodaD2); ML.localPosition = Vector3.zero; } } } catch { }
                    try { if (ML.name.Contains("WR3") || ML.name.Contains("WRR3")) { if (parentRodaD3 != null) { ML.SetParent(parentRodaD3); ML.localPosition = Vector3.zero; } } } catch { }
                }

                // VELOCIDADE E RPM
                try { if (ML.name.Contains("PNSPD")) { PNSPDtransformPonteiroVelocidade = ML; } } catch { }
                // Needle transforms are stored directly. These PN codes are separate from the
                // PPSDX/PRPMX renderer lists that follow, so a model can supply either kind or
                // both.
                try { if (ML.name.Contains("PNRPM")) { PNRPMtransformPonteiroRPM = ML; } } catch { }

                // PPSDX, PRPMX and AWIPX children are appended in visit order. A child with no
                // MeshRenderer still adds an entry, because GetComponent returns null rather than
                // throwing, so Add succeeds.
                try { if (ML.name.Contains("PPSDX")) { velocidadeNovoPPSD.Add(ML.GetComponent <MeshRenderer>()); } } catch { }
                try { if (ML.name.Contains("PRPMX")) { rpmNovoPPRPM.Add(ML.GetComponent<MeshRenderer>()); } } catch { }
                try { if (ML.name.Contains("AWIPX")) { limpadoresNovoAWIP.Add(ML.GetComponent<MeshRenderer>()); } } catch { }

                try { if (ML.name.Contains("MUIC")) { acessosMultiplex.Add(ML.GetComponent<MeshRenderer>()); } } catch { }
                // MULTIPLEX
                try { if (ML.name.Contains("MUL1")) { multiBtLuz1 = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                // Each MUL, MUFN, MUDES, MUCSR and MUWIP match first stores the button's renderer
                // and then calls CriaColliderNoBotao with false. If the collider call throws, the
                // renderer field is already set.
                try { if (ML.name.Contains("MUL2")) { multiBtLuz2 = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("MUL3")) { multiBtLuz3 = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }

                try { if (ML.name.Contains("MUFN1")) { multiBtVentilador1 = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("MUFN2")) { multiBtVentilador2 = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("MUFN3")) { multiBtVentilador3 = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }

                try { if (ML.name.Contains("MUDES")) { multiBtLigarItinerario = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                // "MUCSR" also contains "CSR", which is why the CSR texture test further down
                // excludes it explicitly.
                try { if (ML.name.Contains("MUCSR")) { multiBtLimparParadaSolicitada = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }

                try { if (ML.name.Contains("MUWIP1")) { multiBtLigarLimpador1 = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("MUWIP2")) { multiBtLigarLimpador2 = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }

                // Multiplex display renderers are stored without colliders.
                try { if (ML.name.Contains("MUXLST")) { multiTelaParadaSolicitada = ML.GetComponent<MeshRenderer>(); } } catch { }
                try { if (ML.name.Contains("MUXDES")) { multiTelaLetreiroLigado = ML.GetComponent<MeshRenderer>(); } } catch { }

                // AIRC1, AIRC5, AIRC6 and AIRC9 parts only get a collider; no field or list keeps
                // a reference to them here.
                try { if (ML.name.Contains("AIRC1") || ML.name.Contains("AIRC5") || ML.name.Contains("AIRC6") || ML.name.Contains("AIRC9")) { CriaColliderNoBotao(ML.gameObject, false); } } catch { }

                // Window, tampão and parasol parts pass true to CriaColliderNoBotao, unlike the
                // other buttons. "AWBKXOFF" does not contain "AWBKXON" (F follows the O, not N),
                // so a part lands in only one list. If the first branch throws, the second test is
                // skipped for that child.
                try { if (ML.name.Contains("AWBKXOFF")) { listaJanelasAWBKXOFF.Add(ML.GetComponent<MeshRenderer>()); CriaColliderNoBotao(ML.gameObject, true); }
                    if (ML.name.Contains("AWBKXON")) { listaJanelasAWBKXON.Add(ML.GetComponent<MeshRenderer>()); CriaColliderNoBotao(ML.gameObject, true); } } catch { }
                try { if (ML.name.Contains("AWFRXOFF")) { listaJanelasAWFRXOFF.Add(ML.GetComponent<MeshRenderer>()); CriaColliderNoBotao(ML.gameObject, true); }
                    if (ML.name.Contains("AWFRXON")) { listaJanelasAWFRXON.Add(ML.GetComponent<MeshRenderer>()); CriaColliderNoBotao(ML.gameObject, true); } } catch { }
                try { if (ML.name.Contains("AWDXOFF")) { listaJanelasAWDXOFF.Add(ML.GetComponent<MeshRenderer>()); CriaColliderNoBotao(ML.gameObject, true); }
                    if (ML.name.Contains("AWDXON")) { listaJanelasAWDXON.Add(ML.GetComponent<MeshRenderer>()); CriaColliderNoBotao(ML.gameObject, true); } } catch { }

                try { if (ML.name.Contains("AEM1XON")) { listaTampoesAEM1XON.Add(ML.GetComponent<MeshRenderer>()); CriaColliderNoBotao(ML.gameObject, true); }
                    if (ML.name.Contains("AEM1XOFF")) { listaTampoesAEM1XOFF.Add(ML.GetComponent<MeshRenderer>()); CriaColliderNoBotao(ML.gameObject, true); } } catch { }

                try { if (ML.name.Contains("ASUXON")) { listaParasolASUXON.Add(ML.GetComponent<MeshRenderer>()); CriaColliderNoBotao(ML.gameObject, true); }
                    if (ML.name.Contains("ASUXOFF")) { listaParasolASUXOFF.Add(ML.GetComponent<MeshRenderer>()); CriaColliderNoBotao(ML.gameObject, true); } } catch { }

                // Turn-signal stalk renderers are collected without colliders. XONR and XONL are
                // separate suffixes, so each part goes to one side's list.
                try { if (ML.name.Contains("ABLKXOFF")) { listaChaveSetaABLKXOFF.Add(ML.GetComponent<MeshRenderer>()); }
                    if (ML.name.Contains("ABLKXONR")) { listaChaveSetaABLKXONR.Add(ML.GetComponent<MeshRenderer>()); }
                    if (ML.name.Contains("ABLKXONL")) { listaChaveSetaABLKXONL.Add(ML.GetComponent<MeshRenderer>()); }
                } catch { }
                try
                {
                    // Each ignition key position gets a collider with false as well as a list
                    // entry.
                    if (ML.name.Contains("AKEYXOFF")) { listaChaveAKEYOFF.Add(ML.GetComponent<MeshRenderer>()); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AKEYXON1")) { listaChaveAKEYON1.Add(ML.GetComponent<MeshRenderer>()); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AKEYXON2")) { listaChaveAKEYON2.Add(ML.GetComponent<MeshRenderer>()); CriaColliderNoBotao(ML.gameObject, false); }
                } catch
                { }
                try
                {
                    // Gear-lever position renderers are collected without colliders. An exception
                    // from one test skips the remaining position tests for that child.
                    if (ML.name.Contains("AGB1")) { listaCambioAGB1.Add(ML.GetComponent<MeshRenderer>()); }
                    if (ML.name.Contains("AGB2")) { listaCambioAGB2.Add(ML.GetComponent<MeshRenderer>()); }
                    if (ML.name.Contains("AGB3")) { listaCambioAGB3.Add(ML.GetComponent<MeshRenderer>()); }
                    if (ML.name.Contains("AGB4")) { listaCambioAGB4.Add(ML.GetComponent<MeshRenderer>()); }
                    if (ML.name.Contains("AGB5")) { listaCambioAGB5.Add(ML.GetComponent<MeshRenderer>()); }
                    if (ML.name.Contains("AGB6")) { listaCambioAGB6.Add(ML.GetComponent<MeshRenderer>()); }
                    if (ML.name.Contains("AGBR")) { listaCambioAGBR.Add(ML.GetComponent<MeshRenderer>()); }
                    if (ML.name.Contains("AGBN")) { listaCambioAGBN.Add(ML.GetComponent<MeshRenderer>()); }
                } catch
                { }

                try {
                    // AAUBASE is the only selector part without a collider. The D, N and R ON/OFF
                    // parts each replace a single field and get a collider. Later, only AAURXOFF
                    // and AAUNXOFF decide animarCambioAutomatico.
                    if (ML.name.Contains("AAUBASE")) { cambioAAUBASE = ML.GetComponent<MeshRenderer>(); } 
                    if (ML.name.Contains("AAUDXON")) { cambioAAUDXON = ML.GetComponent<MeshRenderer>();  CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AAUDXOFF")) { cambioAAUDXOFF = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AAUNXON")) { cambioAAUNXON = ML.GetComponent<MeshRenderer>();  CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AAUNXOFF")) { cambioAAUNXOFF  = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AAURXON")) { cambioAAURXON = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AAURXOFF")) { cambioAAURXOFF = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                } catch { }

                try { if (ML.name.Contains("ZTWN")) { vidrosChuvaZTWN.Add(ML.GetComponent<MeshRenderer>()); } } catch { }
                try { if (ML.name.Contains("ZTWC")) { vidrosChuvaZTWC.Add(ML.GetComponent<MeshRenderer>()); } } catch { }

                // Every ATU1 match is kept as a transform; there is no renderer lookup, so a
                // missing MeshRenderer does not matter here.
                try { if (ML.name.Contains("ATU1")) { transformCatracaATU1.Add(ML); } } catch { }

                // ESPELHOS
                try { if (ML.name.Contains("MIR1")) { ML.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoEsq; } } catch { }
                // Setting sharedMaterial replaces the renderer's shared material reference without
                // creating a per-renderer copy. A MIR child with no MeshRenderer throws
                // NullReferenceException on this access, which the empty catch swallows.
                try { if (ML.name.Contains("MIR2")) { ML.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoDir; } } catch { }
                try { if (ML.name.Contains("MIR3")) { ML.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoMeio; } } catch { }

                // The material is assigned before the flag. A CAMRE child without a MeshRenderer
                // therefore throws on the first statement, leaving temCameraRe and
                // rendererTelaCameraRe as they were. CAMRE is the only camera screen whose
                // renderer is also kept.
                try { if (ML.name.Contains("CAMRE")) { ML.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoCamRe; temCameraRe = true; rendererTelaCameraRe = ML.GetComponent<MeshRenderer>(); } } catch { }
                // CAM1R to CAM4R, CAM1L to CAM3L, and CAMLR each set their material and then their
                // tem flag. This method only ever sets those flags to true, never back to false.
                try { if (ML.name.Contains("CAM1R")) { ML.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoCamR1; temCameraR1 = true; } } catch { }
                try { if (ML.name.Contains("CAM2R")) { ML.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoCamR2; temCameraR2 = true; } } catch { }
                try { if (ML.name.Contains("CAM3R")) { ML.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoCamR3; temCameraR3 = true; } } catch { }
                try { if (ML.name.Contains("CAM4R")) { ML.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoCamR4; temCameraR4 = true; } } catch { }

                try { if (ML.name.Contains("CAM1L")) { ML.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoCamL1; temCameraL1 = true; } } catch { }
                try { if (ML.name.Contains("CAM2L")) { ML.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoCamL2; temCameraL2 = true; } } catch { }
                try { if (ML.name.Contains("CAM3L")) { ML.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoCamL3; temCameraL3 = true; } } catch { }
                try { if (ML.name.Contains("CAMLR")) { ML.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoCamL4; temCameraL4 = true; } } catch { }

                // VOLANTE
                try { if (ML.name.Contains("ASTH")) { pecaVolante = ML.gameObject; transformVolante = ML; } } catch { }

                // TEXTURAS
                try { if (ML.name.Contains("CLP")) { texPainelAceso = ML.gameObject; } } catch { }
                // The texture and light parents are matched by bare three-letter codes, so any
                // name containing the sequence anywhere qualifies, and the last child visited
                // wins.
                try { if (ML.name.Contains("CBC")) { texPaiSetas = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("CBR")) { texPaiSetasD = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("CBL")) { texPaiSetasE = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("CBA")) { texPaiBateria = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("CHK")) { texPaiFreioMaoLuz = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("CLB")) { texPaiFarolBaixo = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("CHB")) { texPaiFarolAlto = ML.gameObject; } } catch { }
                // Excluding MUCSR keeps the multiplex stop-request button, matched earlier, from
                // also becoming texPaiParadaSolicitada. Otherwise whichever of the two was visited
                // last would be stored.
                try { if (ML.name.Contains("CSR") && !ML.name.Contains("MUCSR")) { texPaiParadaSolicitada = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("CBK")) { texPaiFreio = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("LEC")) { texLanternasAcesas = ML.gameObject; } } catch { }
                // LIC, LEH, LEL and the codes after them store light-object GameObjects,
                // overwritten on each match like the texture parents above.
                try { if (ML.name.Contains("LIC")) { texObjetosAcesosBusaoLigado = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("LEH")) { texObjLuzFarolAlto = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("LEL")) { texObjLuzFarolBaixo = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("LRB")) { texObjSetasD = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("LLB")) { texObjSetasE = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("LRE")) { texObjSetasRe = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("LBR")) { texObjSetasFreio = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("LB2")) { texObjSetasFreio2 = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("LI1")) { texObjLuzInterna1 = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("LI2")) { texObjLuzInterna2 = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("LI3")) { texObjLuzInterna3 = ML.gameObject; } } catch { }
                try { if (ML.name.Contains("LSR")) { texObjParadaSolicitada = ML.gameObject; } } catch { }

                // Handbrake ON and OFF renderers each get a collider. "AHBKXOFF" does not contain
                // "AHBKXON", so both fields can be filled from separate children.
                try { if (ML.name.Contains("AHBKXON")) { freioAHBKOn = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AHBKXOFF")) { freioAHBKOff = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }

                // "AWBF1XON" does not contain "AWB1XON" because of the F in between, so the two
                // wiper button pairs never fill each other's fields.
                try { if (ML.name.Contains("AWB1XON")) { btLimpadorAWB1On = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AWB1XOFF")) { btLimpadorAWB1Off = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("AWBF1XON")) { btLimpadorAWBF1On = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AWBF1XOFF")) { btLimpadorAWBF1Off = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }

                // ABL1, ABL2, ABL3, ABLB and ABHB button pairs follow the same pattern: renderer
                // field, then a collider with false.
                try { if (ML.name.Contains("ABL1XON")) { btABL1On = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("ABL1XOFF")) { btABL1Off = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("ABL2XON")) { btABL2On = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("ABL2XOFF")) { btABL2Off = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("ABL3XON")) { btABL3On = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("ABL3XOFF")) { btABL3Off = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("ABLBXON")) { btABLBOn = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("ABLBXOFF")) { btABLBOff = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("ABHBXON")) { btABHBOn = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("ABHBXOFF")) { btABHBOff = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }

                // Right-side door buttons AR1 to AR4. Each ON/OFF pair shares one try, so a
                // failing OFF branch skips only that pair's ON test.
                try { if (ML.name.Contains("AR1XON")) { btPortaAR1On = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AR1XOFF")) { btPortaAR1Off = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("AR2XON")) { btPortaAR2On = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AR2XOFF")) { btPortaAR2Off = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("AR3XON")) { btPortaAR3On = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AR3XOFF")) { btPortaAR3Off = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("AR4XON")) { btPortaAR4On = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AR4XOFF")) { btPortaAR4Off = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }

                // Left-side door buttons AL1 to AL4, handled the same way as the right side.
                try { if (ML.name.Contains("AL1XON")) { btPortaAL1On = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AL1XOFF")) { btPortaAL1Off = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("AL2XON")) { btPortaAL2On = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AL2XOFF")) { btPortaAL2Off = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("AL3XON")) { btPortaAL3On = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AL3XOFF")) { btPortaAL3Off = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
                try { if (ML.name.Contains("AL4XON")) { btPortaAL4On = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); }
                    if (ML.name.Contains("AL4XOFF")) { btPortaAL4Off = ML.GetComponent<MeshRenderer>(); CriaColliderNoBotao(ML.gameObject, false); } } catch { }
            }

            // Arrays replace fields only when a list is non-empty, and flags are only ever set to
            // true. Calling this again on a model with fewer parts keeps the earlier arrays and
            // flags.
            if (velocidadeNovoPPSD.Count > 0)
            {
                animarVelocidadeNovoPPSD = true;
                ponteirosVelocidadePPSD = velocidadeNovoPPSD.ToArray();
            }

            if (rpmNovoPPRPM.Count > 0)
            {
                animarRPMNovoPPRPM = true;
                ponteirosRPMPPRPM = rpmNovoPPRPM.ToArray();
            }

            if (limpadoresNovoAWIP.Count > 0)
            {
                animarLimpadoresNovoAWIP = true;
                limpadoresAWIP = limpadoresNovoAWIP.ToArray();
                // Counts every collected entry, including nulls from children without renderers.
                // For example, two AWIPX children give qtdeLimpadoresAnimados = 2.
                qtdeLimpadoresAnimados = limpadoresAWIP.Length;
            }

            if (vidrosChuvaZTWN.Count > 0)
            {
                temVidrosChuva = true;
                vidroChuvaSmpMolhadaZTWN = vidrosChuvaZTWN.ToArray();
            }

            // Published even when no ZTWN part exists, in which case temVidrosChuva is not set by
            // this method.
            if (vidrosChuvaZTWC.Count > 0)
            {
                vidroChuvaLimpoZTWC = vidrosChuvaZTWC.ToArray();
            }

            // The OFF array is copied even when empty. For example, three AWBKXON parts and zero
            // AWBKXOFF parts give janelasAWBKXON length 3, janelasAWBKXOFF length 0, and
            // animarJanelasAWBK true.
            if (listaJanelasAWBKXON.Count > 0)
            {
                animarJanelasAWBK = true;
                janelasAWBKXON = listaJanelasAWBKXON.ToArray();
                janelasAWBKXOFF = listaJanelasAWBKXOFF.ToArray();
            }

            if (listaJanelasAWFRXON.Count > 0)
            {
                animarJanelasAWFR = true;
                janelasAWFRXON = listaJanelasAWFRXON.ToArray();
                janelasAWFRXOFF = listaJanelasAWFRXOFF.ToArray();
            }

            if (listaJanelasAWDXON.Count > 0)
            {
                animarJanelasAWD = true;
                janelasAWDXON = listaJanelasAWDXON.ToArray();
                janelasAWDXOFF = listaJanelasAWDXOFF.ToArray();
            }

            if (listaTampoesAEM1XON.Count > 0)
            {
                animarTampaoAEM1 = true;
                tampoesAEM1XON = listaTampoesAEM1XON.ToArray();
                tampoesAEM1XOFF = listaTampoesAEM1XOFF.ToArray();
            }

            if (listaParasolASUXON.Count > 0)
            {
                animarParasolASU = true;
                parasolASUXON = listaParasolASUXON.ToArray();
                parasolASUXOFF = listaParasolASUXOFF.ToArray();
            }

            // Gated on the OFF list, so ON-only stalk parts are never published.
            if (listaChaveSetaABLKXOFF.Count > 0)
            {
                animarChaveDeSetaABLK = true;
                chaveSetaABLKXOFF = listaChaveSetaABLKXOFF.ToArray();
                chaveSetaABLKXONR = listaChaveSetaABLKXONR.ToArray();
                chaveSetaABLKXONL = listaChaveSetaABLKXONL.ToArray();
            }

            // Same gating as the stalk: without an AKEYXOFF part, the ON1 and ON2 parts are not
            // published.
            if (listaChaveAKEYOFF.Count > 0)
            {
                animarChaveIgnicaoAKEY = true;
                chaveAKEYOFF = listaChaveAKEYOFF.ToArray();
                chaveAKEYON1 = listaChaveAKEYON1.ToArray();
                chaveAKEYON2 = listaChaveAKEYON2.ToArray();
            }

            // AGB1 alone gates all eight arrays, so empty arrays are published for positions that
            // have no parts.
            if (listaCambioAGB1.Count > 0)
            {
                animarCambioManual = true;
                cambioAGB1 = listaCambioAGB1.ToArray();
                cambioAGB2 = listaCambioAGB2.ToArray();
                cambioAGB3 = listaCambioAGB3.ToArray();
                cambioAGB4 = listaCambioAGB4.ToArray();
                cambioAGB5 = listaCambioAGB5.ToArray();
                cambioAGB6 = listaCambioAGB6.ToArray();
                cambioAGBR = listaCambioAGBR.ToArray();
                cambioAGBN = listaCambioAGBN.ToArray();
            }

            // Requires both the R and N OFF renderers. The D renderers and the ON renderers are
            // not checked, and Unity's == null also treats destroyed objects as missing.
            if (cambioAAURXOFF != null && cambioAAUNXOFF != null)
            {
                animarCambioAutomatico = true;
            }

            // Turnstile transforms are published and flagged only when at least one ATU1 part
            // exists.
            if (transformCatracaATU1.Count > 0)
            {
                animarCatracaATU1 = true;
                catracaATU1 = transformCatracaATU1.ToArray();
            }

            // multiplexAcesos is replaced only when MUIC parts exist. No flag is set for it.
            if (acessosMultiplex.Count > 0)
            {
                multiplexAcesos = acessosMultiplex.ToArray();
            }
        }
    }
}
