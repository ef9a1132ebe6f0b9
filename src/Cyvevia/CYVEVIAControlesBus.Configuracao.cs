/*
 * Configures a bus at runtime by finding its parts by name and wiring them into the components
 * that use them. ConfiguraBusaoTemp is the entry point. Unless ehMod is set, it runs the sign,
 * skin and door setups, then fills the light, panel, wheel and exhaust fields, and ends with
 * ConfiguraPecasComNomesNovos. The sign, skin and door setups scan this object's own hierarchy for
 * name substrings. The light and panel lookups use GameObject.Find with absolute paths, which
 * searches the whole scene. Nearly every step sits in its own empty catch, so a missing part
 * leaves its field untouched or null and setup continues. Trigger callbacks record the bus stop
 * being entered and toggle whether high-speed complaints are allowed.
 */
using UnityEngine;

namespace Cyvevia
{
    public partial class CYVEVIAControlesBus : MonoBehaviour
    {

        #region CONFIG LETREIROS TEMPS

        /// <summary>
        /// Procura objetos dentro do onibus pra tratorar como letreiros.
        /// </summary>
        public void ConfigurarLetreiroTemp()
        {
            // Keeps an already assigned scriptLetreiro; otherwise looks for TrocaItinerario on
            // this same GameObject, not on children or parents.
            try
            {
                if (scriptLetreiro == null)
                {
                    scriptLetreiro = GetComponent<TrocaItinerario>();
                }
            }
            catch
            {

            }

            // Without the sign component there is nothing to fill, so all four sign searches are
            // skipped.
            if (scriptLetreiro == null) return;

            //LETREIRO DE FRONTAL
            var todosLetreirosDigitais = new System.Collections.Generic.List<MeshRenderer>();

            // GetComponentsInChildren includes this transform itself and, by default, only active
            // objects. Each of the four sign groups rescans the whole hierarchy independently.
            foreach (var tds in this.transform.GetComponentsInChildren<Transform>())
            {
                try
                {
                    // Contains is a case-sensitive substring test, so any name holding "TDE1"
                    // anywhere matches, for example "front_TDE1_a".
                    if (tds.name.Contains("TDE1"))
                    {
                        todosLetreirosDigitais.Add(tds.GetComponent<MeshRenderer>());
                    }
                }
                catch
                {

                }
            }

            // The flag follows the match count: three TDE1 objects give true and a three-element
            // array. With zero matches the flag becomes false, but the previous meshsLetreiros
            // array is kept because it is only replaced when something was found.
            scriptLetreiro.usarLetreiroDigital = todosLetreirosDigitais.Count > 0;
            if (scriptLetreiro.usarLetreiroDigital)
                scriptLetreiro.meshsLetreiros = todosLetreirosDigitais.ToArray();

            //CAPELINHA DIGITAL
            var todosLetreiroscapelinhasDigitais = new System.Collections.Generic.List<MeshRenderer>();

            // Same pattern as the front sign, for objects whose names contain "TDE2", feeding
            // usarCapelinhaDigital and meshsCapelinhasDigitais.
            foreach (var tds in this.transform.GetComponentsInChildren<Transform>())
            {
                try
                {
                    if (tds.name.Contains("TDE2"))
                    {
                        todosLetreiroscapelinhasDigitais.Add(tds.GetComponent<MeshRenderer>());
                    }
                }
                catch
                {

                }
            }

            scriptLetreiro.usarCapelinhaDigital = todosLetreiroscapelinhasDigitais.Count > 0;
            if (scriptLetreiro.usarCapelinhaDigital)
                scriptLetreiro.meshsCapelinhasDigitais = todosLetreiroscapelinhasDigitais.ToArray();

            //SOLO LINHA
            var todosLetreirosLona1 = new System.Collections.Generic.List<MeshRenderer>();

            // Same pattern for "TDL1", feeding usarLetreiroLonaSoLinha and
            // meshsLetreirosLonaSoLinha.
            foreach (var tds in this.transform.GetComponentsInChildren<Transform>())
            {
                try
                {
                    if (tds.name.Contains("TDL1"))
                    {
                        todosLetreirosLona1.Add(tds.GetComponent<MeshRenderer>());
                    }
                }
                catch
                {

                }
            }

            scriptLetreiro.usarLetreiroLonaSoLinha = todosLetreirosLona1.Count > 0;
            if (scriptLetreiro.usarLetreiroLonaSoLinha)
                scriptLetreiro.meshsLetreirosLonaSoLinha = todosLetreirosLona1.ToArray();
            
            //DESTINO SE LINHA
            var todosLetreirosLona2 = new System.Collections.Generic.List<MeshRenderer>();

            // Same pattern for "TDL2", feeding usarLetreiroLonaSoDestino and
            // meshsLetreirosLonaSoDestinos.
            foreach (var tds in this.transform.GetComponentsInChildren<Transform>())
            {
                try
                {
                    if (tds.name.Contains("TDL2"))
                    {
                        todosLetreirosLona2.Add(tds.GetComponent<MeshRenderer>());
                    }
                }
                catch
                {

                }
            }

            scriptLetreiro.usarLetreiroLonaSoDestino = todosLetreirosLona2.Count > 0;
            if (scriptLetreiro.usarLetreiroLonaSoDestino)
                scriptLetreiro.meshsLetreirosLonaSoDestinos = todosLetreirosLona2.ToArray();

        }

        #endregion CONFIG LETREIROS TEMPS


        #region CONFIG SKINS CARRO

        /// <summary>
        /// Procura objetos dentro do onibus pra tratorar como objetos de skinagem.
        /// </summary>
        public void ConfigurarSkinsTemp()
        {
            // The skin component must be on this same GameObject; without it the method returns
            // and nothing is scanned.
            var scriptSkinador = GetComponent<carregaSkin>();

            if (scriptSkinador == null) return;

            //SKINS TODINHO
            var todasPecasParaSkinar = new System.Collections.Generic.List<Renderer>();

            foreach (var tds in this.transform.GetComponentsInChildren<Transform>())
            {
                try
                {
                    // Collects a Renderer rather than a MeshRenderer, so any renderer type on an
                    // object named with "SK1" qualifies.
                    if (tds.name.Contains("SK1"))
                    {
                        todasPecasParaSkinar.Add(tds.GetComponent<Renderer>());
                    }
                }
                catch
                {

                }
            }


            // There is no enable flag here. pecasPraMudarSkin is only overwritten when at least
            // one match exists, so zero matches keep whatever array was already assigned.
            if (todasPecasParaSkinar.Count > 0)
                scriptSkinador.pecasPraMudarSkin = todasPecasParaSkinar.ToArray();
        }

        #endregion CONFIG SKINS CARRO


        #region CONFIG PORTAS TEMPS

        /// <summary>
        /// Returns every transform in this hierarchy, the root included, whose name contains
        /// idDaPorta, in GetComponentsInChildren order. If nothing matches it returns an empty
        /// array, never null. Each call rescans the full hierarchy, and ConfigurarPortasTemp makes
        /// up to sixteen calls.
        /// </summary>
        public Transform[] RetornaPortasEncontradas(string idDaPorta)
        {
            var todasPortasEncontradas = new System.Collections.Generic.List<Transform>();

            foreach (var tds in this.transform.GetComponentsInChildren<Transform>())
            {
                try
                {
                    if (tds.name.Contains(idDaPorta))
                    {
                        todasPortasEncontradas.Add(tds);
                    }
                }
                catch
                {

                }
            }

            return todasPortasEncontradas.ToArray();
        }

        /// <summary>
        /// Procura objetos dentro do onibus pra tratorar como portas.
        /// <warn> Essa funcao, desconsidera a din. da array do [Portas.Length]. Considere pra documentacoes futuras. </warn>
        /// </summary>
        public void ConfigurarPortasTemp()
        {
            // If CYVEVIACtrlPortasPeds is absent, the Length reads below throw outside any try.
            // The whole method is then abandoned, and the exception is caught by
            // ConfiguraBusaoTemp.
            CYVEVIACtrlPortasPeds mainateniMento = GetComponent<CYVEVIACtrlPortasPeds>();

            int qtdePortasDireitas = mainateniMento.PortasDireitas.Length;
            int qtdePortasEsquerdas = mainateniMento.PortasEsquerdas.Length;

            try //DIREITAS
            {
                if (qtdePortasDireitas > 0)
                {
                    // Door slots are filled by index. Only indexes 0 to 3 have a case, so in an
                    // array of five, slot 4 keeps its existing leaves.
                    for (int i = 0; i < qtdePortasDireitas; i++)
                    {
                        switch (i)
                        {
                            #region DIREITAS
                            case 0: //PORTA 1 DIREITAS
                                // The door code is the door number, "R", then the leaf number.
                                // Index 0 gets every "1R1" object as objPortaFolha1 and every
                                // "1R2" object as objPortaFolha2, and index 1 uses "2R1" and
                                // "2R2".
                                mainateniMento.PortasDireitas[i].objPortaFolha1 = RetornaPortasEncontradas("1R1");
                                mainateniMento.PortasDireitas[i].objPortaFolha2 = RetornaPortasEncontradas("1R2");
                                break;

                            case 1: //PORTA 2 DIREITAS
                                mainateniMento.PortasDireitas[i].objPortaFolha1 = RetornaPortasEncontradas("2R1");
                                mainateniMento.PortasDireitas[i].objPortaFolha2 = RetornaPortasEncontradas("2R2");
                                break;

                            case 2: //PORTA 3 DIREITAS
                                mainateniMento.PortasDireitas[i].objPortaFolha1 = RetornaPortasEncontradas("3R1");
                                mainateniMento.PortasDireitas[i].objPortaFolha2 = RetornaPortasEncontradas("3R2");
                                break;

                            case 3: //PORTA 4 DIREITAS
                                mainateniMento.PortasDireitas[i].objPortaFolha1 = RetornaPortasEncontradas("4R1");
                                mainateniMento.PortasDireitas[i].objPortaFolha2 = RetornaPortasEncontradas("4R2");
                                break;
                            #endregion DIREITAS
                        }
                    }
                }
            }
            catch
            {

            }

            // A separate try means a failure while filling the right-side doors does not stop the
            // left side from being configured.
            try //ESQUERDAS
            {
                if (qtdePortasEsquerdas > 0)
                {
                    for (int i = 0; i < qtdePortasEsquerdas; i++)
                    {
                        switch (i)
                        {
                            #region ESQUERDAS
                            case 0: //PORTA 1 ESQUERDAS
                                // The left side mirrors the right, with "L" in place of "R", so
                                // index 2 receives "3L1" and "3L2".
                                mainateniMento.PortasEsquerdas[i].objPortaFolha1 = RetornaPortasEncontradas("1L1");
                                mainateniMento.PortasEsquerdas[i].objPortaFolha2 = RetornaPortasEncontradas("1L2");
                                break;

                            case 1: //PORTA 2 ESQUERDAS
                                mainateniMento.PortasEsquerdas[i].objPortaFolha1 = RetornaPortasEncontradas("2L1");
                                mainateniMento.PortasEsquerdas[i].objPortaFolha2 = RetornaPortasEncontradas("2L2");
                                break;

                            case 2: //PORTA 3 ESQUERDAS
                                mainateniMento.PortasEsquerdas[i].objPortaFolha1 = RetornaPortasEncontradas("3L1");
                                mainateniMento.PortasEsquerdas[i].objPortaFolha2 = RetornaPortasEncontradas("3L2");
                                break;

                            case 3: //PORTA 4 ESQUERDAS
                                mainateniMento.PortasEsquerdas[i].objPortaFolha1 = RetornaPortasEncontradas("4L1");
                                mainateniMento.PortasEsquerdas[i].objPortaFolha2 = RetornaPortasEncontradas("4L2");
                                break;
                            #endregion ESQUERDAS
                        }
                    }
                }
            }
            catch
            {

            }



        }

        #endregion CONFIG PORTAS TEMPS


        #region COLLIDERS E LUGARES
        /// <summary>
        /// Setar que quando o veiculo entrar em algum lugar com script de ponto de onibus marcado, salvar ela.
        /// </summary>
        private void OnTriggerEnter(Collider pontoX)
        {

            // Only colliders tagged exactly "CYVEVIABusStop" are treated as stops.
            if (pontoX.CompareTag("CYVEVIABusStop"))
            {
                try
                {
                    // If the tagged collider has no CYVEVIABusStop, pontoQueOBusaoTah becomes
                    // null. Reading ehEsquerda then throws and is swallowed, so
                    // proximoPontoEhEsquerda keeps its previous value.
                    pontoQueOBusaoTah = pontoX.gameObject.GetComponent<CYVEVIABusStop>();
                    proximoPontoEhEsquerda = pontoQueOBusaoTah.ehEsquerda;
                }
                catch
                {

                }
            }

            // Entering a collider with the strTagVeloAlta tag stops complaints. Only leaving one
            // tagged strTagVeloAltaSaiu, a separate field, turns them back on in OnTriggerExit.
            if (pontoX.CompareTag(strTagVeloAlta))
            {
                podeReclamarVelocidadeAlta = false;
            }
        }

        private void OnTriggerExit(Collider pontoX)
        {


            // The exit check compares strTagVeloAltaSaiu, not strTagVeloAlta. The flag therefore
            // returns to true only if the collider being left carries that second tag.
            if (pontoX.CompareTag(strTagVeloAltaSaiu))
            {
                podeReclamarVelocidadeAlta = true;
            }
        }

        /// <summary>
        /// Turns a GameObject into a clickable trigger by setting its layer and adding a kinematic
        /// Rigidbody and a trigger collider. Each component is added only when that exact type is
        /// missing, so existing settings are left as they are.
        /// </summary>
        public void CriaColliderNoBotao(GameObject o, bool criarMeshCollider = true)
        {
            try
            {
                // Sets layer 13 unconditionally, even when the object already has its components.
                o.layer = 13; //INTERACTABLE

                //ADICIONANDO RIGIDBODIES
                if (o.GetComponent<Rigidbody>() == null)
                {
                    // A kinematic body is not moved by physics, but it still lets the trigger
                    // collider take part in trigger events. The tiny mass matters only if
                    // isKinematic is later cleared.
                    var go = o.AddComponent<Rigidbody>();
                    go.mass = 0.00001f;
                    go.isKinematic = true;
                    go.collisionDetectionMode = CollisionDetectionMode.Discrete;
                }

                // Only the requested collider type is checked. An object that already has a
                // different collider, such as a BoxCollider, still gets a new MeshCollider or
                // SphereCollider.
                if (criarMeshCollider)
                {
                    if (o.GetComponent<MeshCollider>() == null)
                    {
                        var go = o.AddComponent<MeshCollider>();
                        go.inflateMesh = true;
                        go.skinWidth = 0.01f;
                        // Unity requires a MeshCollider to be convex before it can act as a
                        // trigger, so convex is set before isTrigger.
                        go.convex = true;
                        go.isTrigger = true;
                    }
                }
                else
                {
                    // With criarMeshCollider false, a trigger SphereCollider is used instead,
                    // keeping its default size and center.
                    if (o.GetComponent<SphereCollider>() == null)
                    {
                        var go = o.AddComponent<SphereCollider>();
                        go.isTrigger = true;
                    }
                }
            }
            catch
            {

            }
        }

        #endregion COLLIDERS E LUGARES


        /// <summary>
        /// Runs the whole automatic setup in a fixed order: signs, skins and doors first, then
        /// lights, panel, wheels and exhaust, and ConfiguraPecasComNomesNovos last.
        /// </summary>
        public void ConfiguraBusaoTemp()
        {
            //CASO SEJA MOD, ELE NAO VAI CONFIGURAR
            if (ehMod)
            {
                // Modded vehicles skip every step, including the final
                // ConfiguraPecasComNomesNovos.
                if (Zebug.Zebugar) Zebug.Log("Configurador interno de pecas ignorado, porque eh mod");
                return;
            }

            //ARRUMA LETREIROS
            try
            {
                // Each sub-setup has its own try, so an exception in one, such as a missing door
                // component, does not prevent the later steps.
                ConfigurarLetreiroTemp();
            }
            catch
            {

            }

            //ARRUMA SKINS
            try
            {
                ConfigurarSkinsTemp();
            }
            catch
            {

            }

            try
            {
                ConfigurarPortasTemp();
            }
            catch
            {

            }

            #region LUZES

            try
            {
                // Each light is looked up twice, under meshCompleto and under meshCompletoT1, into
                // a paired field with the T1 suffix. GameObject.Find returns null instead of
                // throwing when the path is absent or inactive, so these catches rarely fire and a
                // missing light simply leaves its field null.
                texLanternasAcesas = GameObject.Find("meshCompleto/model/lights_ext_common");
                texLanternasAcesasT1 = GameObject.Find("meshCompletoT1/model/lights_ext_commonT1");
            }
            catch
            {

            }


            try
            {
                // The pattern repeats for each light group; only the path and target fields
                // change.
                texObjetosAcesosBusaoLigado = GameObject.Find("meshCompleto/model/lights_int_elec_on");
                texObjetosAcesosBusaoLigadoT1 = GameObject.Find("meshCompletoT1/model/lights_int_elec_onT1");
            }
            catch
            {
                
            }


            try
            {
                texObjLuzFarolAlto = GameObject.Find("meshCompleto/model/lights_ext_high_beam");
                texObjLuzFarolAltoT1 = GameObject.Find("meshCompletoT1/model/lights_ext_high_beamT1");
            }
            catch
            {
                
            }


            try
            {
                texObjLuzFarolBaixo = GameObject.Find("meshCompleto/model/lights_ext_low_beam");
                texObjLuzFarolBaixoT1 = GameObject.Find("meshCompletoT1/model/lights_ext_low_beamT1");
            }
            catch
            {

            }


            try
            {
                texObjSetasE = GameObject.Find("meshCompleto/model/lights_ext_left_blinkers");
                texObjSetasET1 = GameObject.Find("meshCompletoT1/model/lights_ext_left_blinkersT1");
            }
            catch
            {

            }


            try
            {
                texObjSetasD = GameObject.Find("meshCompleto/model/lights_ext_right_blinkers");
                texObjSetasDT1 = GameObject.Find("meshCompletoT1/model/lights_ext_right_blinkersT1");
            }
            catch
            {

            }


            try
            {
                texObjSetasRe = GameObject.Find("meshCompleto/model/lights_ext_reverse");
                texObjSetasReT1 = GameObject.Find("meshCompletoT1/model/lights_ext_reverseT1");
            }
            catch
            {

            }


            try
            {
                texObjSetasFreio = GameObject.Find("meshCompleto/model/lights_ext_break");
                texObjSetasFreioT1 = GameObject.Find("meshCompletoT1/model/lights_ext_breakT1");
            }
            catch
            {

            }


            try
            {
                texObjSetasFreio2 = GameObject.Find("meshCompleto/model/lights_ext_break2");
                texObjSetasFreio2T1 = GameObject.Find("meshCompletoT1/model/lights_ext_break2T1");
            }
            catch
            {

            }


            try
            {
                texObjLuzInterna1 = GameObject.Find("meshCompleto/model/lights_int_internal1");
                texObjLuzInterna1T1 = GameObject.Find("meshCompletoT1/model/lights_int_internal1T");
            }
            catch
            {

            }


            try
            {
                texObjLuzInterna2 = GameObject.Find("meshCompleto/model/lights_int_internal2");
                texObjLuzInterna2T1 = GameObject.Find("meshCompletoT1/model/lights_int_internal2T1");
            }
            catch
            {

            }


            try
            {
                texObjLuzInterna3 = GameObject.Find("meshCompleto/model/lights_int_internal3");
                texObjLuzInterna3T1 = GameObject.Find("meshCompletoT1/model/lights_int_internal3T1");
            }
            catch
            {

            }


            try
            {
                texObjParadaSolicitada = GameObject.Find("meshCompleto/model/lights_int_stop_request");
                texObjParadaSolicitadaT1 = GameObject.Find("meshCompletoT1/model/lights_int_stop_requestT1");
            }
            catch
            {

            }

            #endregion LUZES

            #region PAINEL

            try
            {
                // Path lookups resolve against the first active matching root anywhere in the
                // scene, not only under this bus.
                pntVelocidade = GameObject.Find("meshCompleto/model/cp_pnt_speed");
            }
            catch
            {

            }

            try
            {
                if (pntVelocidade == null)
                {
                    // Fallback: if the path lookup produced null, the first active object named
                    // "PPSD" anywhere in the scene is used instead. An existing speed pointer is
                    // never replaced.
                    pntVelocidade = GameObject.Find("PPSD");
                }
            }
            catch
            {

            }

            try
            {
                pntRPM = GameObject.Find("meshCompleto/model/cp_pnt_rpm");
            }
            catch
            {

            }

            try
            {
                if (pntRPM == null)
                {
                    // The same fallback for the RPM pointer uses the name "PRPM".
                    pntRPM = GameObject.Find("PRPM");
                }
            }
            catch
            {

            }

            try
            {
                // Unlike the lights, the panel parts and steering wheel are looked up only under
                // meshCompleto and have no T1 counterpart.
                pntNaoAnimados = GameObject.Find("meshCompleto/model/cp_pnt_non_animated");
            }
            catch
            {

            }

            try
            {
                texPainelAceso = GameObject.Find("meshCompleto/model/cp_lights_panel");
            }
            catch
            {

            }

            try
            {
                texPaiSetas = GameObject.Find("meshCompleto/model/cp_lights_blinkers");
            }
            catch
            {

            }

            try
            {
                texPaiSetasD = GameObject.Find("meshCompleto/model/cp_lights_blinkers_right");
            }
            catch
            {

            }

            try
            {
                texPaiSetasE = GameObject.Find("meshCompleto/model/cp_lights_blinkers_left");
            }
            catch
            {

            }

            try
            {
                texPaiBateria = GameObject.Find("meshCompleto/model/cp_lights_battery");
            }
            catch
            {

            }

            try
            {
                texPaiFreioMaoLuz = GameObject.Find("meshCompleto/model/cp_lights_handbrake");
            }
            catch
            {

            }

            try
            {
                texPaiFarolBaixo = GameObject.Find("meshCompleto/model/cp_lights_low_beam");
            }
            catch
            {

            }

            try
            {
                texPaiFarolAlto = GameObject.Find("meshCompleto/model/cp_lights_high_beam");
            }
            catch
            {

            }

            try
            {
                texPaiParadaSolicitada = GameObject.Find("meshCompleto/model/cp_lights_stop_request");
            }
            catch
            {

            }


            try
            {
                pecaVolante = GameObject.Find("meshCompleto/model/anim_steering_wheel");
            }
            catch
            {

            }

            #endregion PAINEL

            // Wheel transforms are assigned only for the onibus vehicle type; other types keep
            // their wheel setup.
            if (scriptCarroTipo == tipoControleCarro.onibus)
            {
                //RODAS
                try
                {
                    // If EVP.VehicleController is absent, scriptDirigivel may remain null or keep
                    // an earlier value. Each wheel assignment below then fails on its own and is
                    // skipped.
                    scriptDirigivel = GetComponent<EVP.VehicleController>();
                }
                catch
                {

                }

                try
                {
                    // Wheels are mapped by index: 0 front right, 1 front left, 2 rear right, 3
                    // rear left. A missing wheel path throws on .transform and skips only that
                    // wheel, as does a wheels array shorter than four.
                    scriptDirigivel.wheels[0].wheelTransform = GameObject.Find("meshCompleto/model/wheel_fr").transform;
                }
                catch
                {

                }

                try
                {
                    scriptDirigivel.wheels[1].wheelTransform = GameObject.Find("meshCompleto/model/wheel_fl").transform;
                }
                catch
                {

                }

                try
                {
                    scriptDirigivel.wheels[2].wheelTransform = GameObject.Find("meshCompleto/model/wheel_rr").transform;
                }
                catch
                {

                }

                try
                {
                    scriptDirigivel.wheels[3].wheelTransform = GameObject.Find("meshCompleto/model/wheel_rl").transform;
                }
                catch
                {

                }
            }

            //ESCAPAMENTO
            try
            {
                GameObject localEscape = GameObject.Find("meshCompleto/model/pos_exhaust");
                // Uses Unity's implicit bool conversion, so a null or destroyed result skips the
                // move without an exception.
                if (localEscape)
                {
                    // Only repositions the object named "fumacaEscapamento" to the exhaust point
                    // once; it is not parented, so it will not follow the bus afterwards. If that
                    // object is missing, the resulting exception is swallowed.
                    GameObject.Find("fumacaEscapamento").transform.position = localEscape.transform.position;
                }

            }
            catch
            {

            }

            // Runs last and outside any try, so an exception from it propagates to whoever called
            // ConfiguraBusaoTemp.
            ConfiguraPecasComNomesNovos();
        }
    }
}
