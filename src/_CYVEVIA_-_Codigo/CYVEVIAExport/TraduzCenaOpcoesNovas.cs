/*
 * When CYVEVIACanvasStart.ehEng is true, the options screen's labels get English strings; when it
 * is false nothing is touched and each label keeps the text authored in the scene. Every label is
 * a public Text field wired in the Inspector. The assignments run in Awake, so the swap is done
 * before the screen's first rendered frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaOpcoesNovas : MonoBehaviour {
    /// <summary>
    /// The English branch dereferences every field here, so one unassigned reference throws a
    /// NullReferenceException at its line and leaves all later labels untranslated. Adding a label
    /// means adding both a field and an assignment.
    /// </summary>
    public Text btGraficos, btSimulacao, btSom, btExtras, btAjuda, opcoesGraficas, qualidadeRender, qual0, qual1, qual2, qual3, qual4, qual5, qual6, vsyncDesc, distanciaVisivel, sombrasDia, sombrasNoite,
        reflexosCarroceria, otimizarLuzesDistantes, oclusaoAmbiente, particulasEscape, antiSerrilhado, fog, chuvaMelhor, arvoresMelhores, resDinamicaXFrame, resDinamicaXFrameDesc, limiteFPS, resolucao,
        qualidadeAgua, aguaBaixa, aguaMedia, aguaAlta, raiosETrovoes, opcoesSimulacao, maxCarros, maxPedestres, porcentagemPassageiros, maxOnibus,
        porcentagemCarrosEstacionados, espelhos, espelhoEsquerdo, espelhoDireito, espelhoMeio, espelhosLongaDistancia, otimizarEspelhos, pessoasGuardaChuva, trensCenario, onibusEstacionados,
        pessoasCenario, pontosDireitaCorredores, travaPortas, girarCameraComVolante, movimentoCabeca, camVoltaSozinha, desligarSetas, opcoesSom, somAmbiente, somTrafego,
        somTrepidacoes, somParadaSolicitada, validadorCatraca, somPisadaFreio, somPassageirosEntreSi, somPassageirosMotorista, somAviso, frequenciaFalas, frequenciaFalasDesc,
        saudacoes, despedidas, passouPonto, velocidadeAlta, velocidadeBaixa, reclamacoes, freadasBruscas, opcoesExtras, modelosPessoas, pessoasLow, pessoasMid, pessoasHigh, pessoasExtras,
        modelosCarrosTrafego, carrosSimples, carrosMedios, carrosDetalhados, modelosOnibusTrafego, onibusSimples, onibusMedios, onibusDetalhados, ambientacaoDiaNoite, ceuEstatico,
        pcMediano, pcGamer, corAmbienteBaseadaNoCeu, corAmbienteBaseadaNoCeuDesc, modoNoiteSimples, noiteClara, noiteEscura, noiteDinamica, efeitosGraficos,
        efeitosNenhum, efeitosSleek, efeitosUnity, aaPC, aaNenhum, aaFXAA, aaSMAA, aaTAA, maisOpcoesExtras, aceleradorProgressivo, freioProgresivo, suavizarAcelerador,
        bloomGlaresFlares, colisaoVeiculos, colisaoVeiculosDesc, cacheRAM, cacheRAMDesc, assistenteDirecao, multiplicadorPedalDuroG29, destravarOpcoesOcultas, destravarOpcoesOcultasDesc,
        forceVertexLit, forceVertexLitDesc,
        carregarTexturasGrandes, carregarTexturasGrandesDesc, redimensionarTexMods, manterOriginais, redimensionarTexModsDesc, debugAtivado;

    private void Awake() {
        // ehEng is read only once, in Awake, so a later language switch does not relabel this
        // screen until it is loaded again.
        if (CYVEVIACanvasStart.ehEng) {
            // The five top buttons come first. Each section then starts with its heading label
            // (opcoesGraficas, opcoesSimulacao, opcoesSom, opcoesExtras), followed by that
            // section's option labels.
            btGraficos.text = "Graphics";
            btSimulacao.text = "Simulation";
            btSom.text = "Sounds";
            btExtras.text = "Extras";
            btAjuda.text = "Need help?";
            opcoesGraficas.text = "Graphics Settings";
            qualidadeRender.text = "Rendering quality for the engine";
            // qual0 to qual6 label seven quality steps from lowest to highest. The last two differ
            // only by vsync, and vsyncDesc below names them by this exact wording, so any rename
            // must change both places.
            qual0.text = "Lowest";
            qual1.text = "Low";
            qual2.text = "Simple";
            qual3.text = "A little bit better";
            qual4.text = "Good, even better";
            qual5.text = "Complete with vsync";
            qual6.text = "Complete without vsync";
            // The 999+ figure for unlimited fps is fixed in this string and does not follow any
            // setting.
            vsyncDesc.text = "VSync tries to stabilize fps at 30/60/90 when possible. For a better experience we recommend complete with vsync. For performance tests, complete without vsync and fps without limits (999+).";
            distanciaVisivel.text = "Visible distance";
            sombrasDia.text = "Shadows at day";
            sombrasNoite.text = "Shadows at night";
            reflexosCarroceria.text = "Reflections for vehicle";
            otimizarLuzesDistantes.text = "Optimize dist. lights";
            oclusaoAmbiente.text = "Ambient Occlusion (PC)";
            particulasEscape.text = "Particles (smoke)";
            antiSerrilhado.text = "Antialiasing";
            fog.text = "Fog";
            chuvaMelhor.text = "Better rain (PC)";
            arvoresMelhores.text = "Better trees (PC)";
            // Fields ending in Desc are captions paired with the option label just above them, as
            // here and with vsyncDesc, cacheRAMDesc or forceVertexLitDesc.
            resDinamicaXFrame.text = "Dyn. Resolution (XFrame)";
            resDinamicaXFrameDesc.text = "This option reduces visual quality at lower fps";
            limiteFPS.text = "FPS limit";
            resolucao.text = "Resolution";
            qualidadeAgua.text = "Water quality";
            // Words such as Low, Mid, Simple and Detailed recur across groups. Each field still
            // gets its own assignment, so rewording one group leaves the others as they are.
            aguaBaixa.text = "Low";
            aguaMedia.text = "Mid";
            aguaAlta.text = "High";
            raiosETrovoes.text = "Thunder and lightning";
            // The simulation section covers traffic limits and percentages, mirror toggles, scene
            // population and driving aids.
            opcoesSimulacao.text = "Simulation Settings";
            maxCarros.text = "Maximum vehicles";
            maxPedestres.text = "Maximum pedestrians";
            porcentagemPassageiros.text = "% of passengers";
            maxOnibus.text = "Maximum buses";
            porcentagemCarrosEstacionados.text = "% of parked cars";
            // The colon is there because this label heads the three mirror labels, Left, Right and
            // Middle, set just after it.
            espelhos.text = "Mirrors:";
            espelhoEsquerdo.text = "Left";
            espelhoDireito.text = "Right";
            espelhoMeio.text = "Middle";
            espelhosLongaDistancia.text = "Higher dist. on mirrors";
            otimizarEspelhos.text = "Optimize mirrors";
            pessoasGuardaChuva.text = "People with umbrella";
            trensCenario.text = "Trains in the scene";
            onibusEstacionados.text = "Parked buses";
            pessoasCenario.text = "Live people in scene";
            pontosDireitaCorredores.text = "Right bus stops at left BRT";
            travaPortas.text = "Door lock";
            girarCameraComVolante.text = "Turn camera with steering";
            movimentoCabeca.text = "Driver's head moves";
            camVoltaSozinha.text = "Internal cam auto re-center";
            desligarSetas.text = "Turn off blinkers autom.";
            // In the sound section, the four labels ending in an asterisk are the ones the
            // somAviso note explains. Keep the marker on both sides, or the note points at
            // nothing.
            opcoesSom.text = "Sound Settings";
            somAmbiente.text = "General ambience";
            somTrafego.text = "Vehicle traffic";
            somTrepidacoes.text = "Shaking bus parts *";
            somParadaSolicitada.text = "Stop request *";
            validadorCatraca.text = "Ticket machine and turnstile *";
            somPisadaFreio.text = "Brake pedal *";
            somPassageirosEntreSi.text = "People talking with each other";
            somPassageirosMotorista.text = "People talking with driver";
            somAviso.text = "* Some options do not work for mods, only for embedded buses";
            // frequenciaFalasDesc states the slider's direction, with further left meaning more
            // speech. The wording must match how that slider behaves.
            frequenciaFalas.text = "People speaking frequency";
            frequenciaFalasDesc.text = "The more to the left, the more they talk";
            saudacoes.text = "Greetings";
            despedidas.text = "Farewell";
            passouPonto.text = "Missed bus stop";
            velocidadeAlta.text = "High speed";
            velocidadeBaixa.text = "Low speed";
            reclamacoes.text = "Complaints";
            freadasBruscas.text = "Excessive braking";
            // Each option group in the extras section has a header ending in a colon (people,
            // vehicle and bus models, day-night cycle, night mode, post effects, PC antialiasing),
            // followed by its choice labels.
            opcoesExtras.text = "Extra Settings";
            modelosPessoas.text = "People models:";
            pessoasLow.text = "Low";
            pessoasMid.text = "Mid";
            pessoasHigh.text = "Complete";
            pessoasExtras.text = "Extras";
            modelosCarrosTrafego.text = "Vehicle models:";
            carrosSimples.text = "Simple";
            carrosMedios.text = "Mid";
            carrosDetalhados.text = "Detailed";
            modelosOnibusTrafego.text = "Buses models:";
            onibusSimples.text = "Simple";
            onibusMedios.text = "Mid";
            onibusDetalhados.text = "Detailed";
            ambientacaoDiaNoite.text = "Day night cycle:";
            ceuEstatico.text = "Static sky";
            pcMediano.text = "Mid-range PC";
            pcGamer.text = "Gaming PC";
            corAmbienteBaseadaNoCeu.text = "Use ambient illumination based on the sky color";
            corAmbienteBaseadaNoCeuDesc.text = "This option may render the screen completely black on some devices. If it happens for you, please disable it.";
            // The header ties the Bright, Dark and Dynamic choices that follow to the static-sky
            // mode labelled by ceuEstatico above.
            modoNoiteSimples.text = "Night mode with static sky:";
            noiteClara.text = "Bright";
            noiteEscura.text = "Dark";
            noiteDinamica.text = "Dynamic";
            efeitosGraficos.text = "Post processing effects:";
            efeitosNenhum.text = "None";
            efeitosSleek.text = "Sleek";
            efeitosUnity.text = "Unity";
            // aaPC has its own None/FXAA/SMAA/TAA choices, separate from the antiSerrilhado label
            // in the graphics section.
            aaPC.text = "Antialiasing mode for PC on high end graphics:";
            aaNenhum.text = "None";
            aaFXAA.text = "FXAA";
            aaSMAA.text = "SMAA";
            aaTAA.text = "TAA";
            maisOpcoesExtras.text = "More extra settings:";
            // The "(A)" suffix on these three labels is only part of the text. This method sets no
            // legend for it.
            aceleradorProgressivo.text = "Progressive accelerator (A)";
            freioProgresivo.text = "Progressive brakes (A)";
            suavizarAcelerador.text = "Smooth acceleration (A)";
            bloomGlaresFlares.text = "Bloom/Glares/Flares (PC)";
            colisaoVeiculos.text = "Collision with other vehicles";
            // The caption states that collision cannot be enabled. Nothing in this method enforces
            // that, so it is only wording.
            colisaoVeiculosDesc.text = "Collision is experimental, it will need a long time to become stable. Please try to avoid cars ahead. Collision cannot be enabled in this version due to an update in the physics engine.";
            cacheRAM.text = "Cache objects in RAM";
            cacheRAMDesc.text = "Loading next scenes on the same session may become faster if the game keeps some popular models in RAM, but for this it needs more memory.";
            assistenteDirecao.text = "Steering helper (applies corrections on control)";
            multiplicadorPedalDuroG29.text = "Braking multiplier for hard pedals on G29/G920";
            // Each of the three labels marked NOT RECOMMENDED has a Desc caption set right after
            // it, and that caption carries the reasons for the warning.
            destravarOpcoesOcultas.text = "Unlock hidden settings (NOT RECOMMENDED!)";
            destravarOpcoesOcultasDesc.text = "These options may reduce performance on some devices, or consume more energy (like the fps limit).";
            forceVertexLit.text = "Force rendering mode VertexLit on PC (NOT RECOMMENDED!)";
            // The \n splits the caption inside the Text component, so the VERY IMPORTANT note
            // starts on its own line.
            forceVertexLitDesc.text = "This forces simpler shaders for everything, making performance better for old GPUs or notebooks. This mode is not officially supported and some features will not work if it is enabled (effects, some lights etc). It is offered 'as is'. We don't know if it will be supported in future versions of the engine, it may be removed someday.\nVERY IMPORTANT: some windows on native buses won't work in this mode for now. If you enable it, please use some mod.";
            carregarTexturasGrandes.text = "Load larger textures on mods (NOT RECOMMENDED!)";
            // The 2048-pixel figure here and in redimensionarTexModsDesc is literal text. It does
            // not change with any setting.
            carregarTexturasGrandesDesc.text = "Loading images with dimensions larger than 2048 pixels is not supported on many devices, even high end ones. Enable this option to load these textures anyway. Be careful, the game may crash often or show glitches and there is nothing to do about it, only optimizing textures.";
            redimensionarTexMods.text = "Resize mods textures to:";
            manterOriginais.text = "Keep originals";
            redimensionarTexModsDesc.text = "Reducing mods textures may impact loading time, but it should give better performance. On Android the limit is 2048 pixels.";
            debugAtivado.text = "Allow debug options for mod creators";
        }
    }
}
