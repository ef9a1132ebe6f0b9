// The player's scene table, what the map scenes hold of the HUD and screens, and what the bus prefabs hold: see Cenas.cs.
using System.Collections.Generic;
using System.Linq;
using Cyvevia;
using Leguar.DotMatrix;
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
    static IEnumerable<ObjectSpec> ObjsHud()
    {
        // the touch controls (the hub hides them unless mostrarControlesMobile.txt is there)
        var toque = new[] { typeof(Accelerator), typeof(Brake), typeof(controleSetaDir), typeof(controleSetaEsq) }.Select(t => new ObjectSpec(t.Name, typeof(Image), t))
            .Concat(new[] { 4, 6, 8, 2 }.Select(d => new ObjectSpec("seta" + d, typeof(Image), typeof(ctrlGenericoSetasDirecionais)) { init = g => g.GetComponent<ctrlGenericoSetasDirecionais>().direcaoSeta = d }));
        var som = AudioClip.Create("som", 44100, 1, 44100, false);
        return new[]
        {
            // the game's canvas: its texts in the chosen language, the help and FPS texts, the loading icon, the slides, the touch controls
            Textos("CanvasGame", typeof(TraduzCanvasGame), textosCanvasGame).With(
                new ObjectSpec("InfoDisplay", typeof(Text), typeof(InfoDisplay)),
                new ObjectSpec("FPSDisplayNovo", typeof(Text), typeof(FPSDisplayNovo)),
                new ObjectSpec("iconeLoading", typeof(Image), typeof(piscaPiscaIcone)),
                new ObjectSpec("SlideFundoCanvas", typeof(SlideFundoCanvas)) { init = g => { var s = g.GetComponent<SlideFundoCanvas>(); s.obj = g.transform.GetChild(0).gameObject; s.img = s.obj.GetComponent<RawImage>(); } }
                    .With(new ObjectSpec("slide", typeof(RawImage)) { active = false }),
                new ObjectSpec("ControlesMobile") { init = g => Cena<CyveviaMobileControls>().botoesDaUI = g.GetComponentsInChildren<Image>() }.With(toque.ToArray())),
            Textos("CanvasPCTextos", typeof(TraduzCanvasPC), textosCanvasPC),
            // the line list of the hub: its caption is the chosen line, a change moves the bus to that line
            new ObjectSpec("dropEntrypoints", typeof(Dropdown))
            {
                init = g =>
                {
                    var h = Cena<CyveviaMobileControls>();
                    h.dropEntrypoints = g.GetComponent<Dropdown>();
                    h.textoEntrypoint = h.dropEntrypoints.captionText = g.transform.GetChild(0).GetComponent<Text>();
                    h.dropEntrypoints.onValueChanged.AddListener(_ => h.AlterouDropEntrypoints());
                }
            }.With(new ObjectSpec("textoEntrypoint", typeof(Text))),
            new ObjectSpec("CyveviaStatsMonitor", typeof(CyveviaStatsMonitor)) { init = g => g.GetComponent<CyveviaStatsMonitor>().obj = g.transform.GetChild(0).gameObject }
                .With(new ObjectSpec("systemInfo", typeof(Text))),
            // the console's inspector canvas (hidden until "inspector")
            new ObjectSpec("CanvasInspector", typeof(RuntimeInspectorNamespace.RuntimeInspector), typeof(RuntimeInspectorSelectPlayer)) { active = false, init = g => Host.Find<CyveviaConsole>().objCanvasInspector = g },
            new ObjectSpec("ModMapEditor", typeof(ModMapEditor)) { init = g => Camera.main.gameObject.AddComponent<FreeCameraView>() },
            new ObjectSpec("CyveviaCanvasCarregaBusEMapa", typeof(CyveviaCanvasCarregaBusEMapa)),
            new ObjectSpec("DicCacheMods", typeof(DicCacheMods)),
            // the older skin manager of the traffic's buses (one group per sector)
            new ObjectSpec("CyveviaSkinManager", typeof(CyveviaSkinManager)) { init = g => g.GetComponent<CyveviaSkinManager>().grupoDeSkins = Enumerable.Range(0, 3).Select(_ => new CyveviaSkinManager.skinsDoBusao()).ToArray() },
            // the map's triggers (on Ignore Raycast): under the map, a bus that falls through it reloads the map;
            // after the stop, the next stop is on the left
            new ObjectSpec("recarregaCenaAtual", typeof(BoxCollider), typeof(recarregaCenaAtual))
                { init = g => { Gatilho(g); g.GetComponent<BoxCollider>().size = new Vector3(20000, 10, 20000); g.transform.position = new Vector3(0, -200, 0); } },
            new ObjectSpec("AlteraLadoDasPortasAoSair", typeof(BoxCollider), typeof(AlteraLadoDasPortasAoSair)) { init = Gatilho },
            // the broken-down bus by the road, shown on a rare day
            new ObjectSpec("CyveviaBusaoQuebrado", typeof(CyveviaBusaoQuebrado)) { init = g => g.GetComponent<CyveviaBusaoQuebrado>().objPraAtivar = g.transform.GetChild(0).gameObject }
                .With(new ObjectSpec("busaoQuebrado", typeof(MeshRenderer))),
            // the sounds of the terminal, of the parked cars and of the demo voice
            new ObjectSpec("SomTerminal", typeof(AudioSource), typeof(SomTerminal)) { init = g => g.GetComponent<SomTerminal>().sons = new[] { som } },
            new ObjectSpec("somCarroAleatorioTocaOuNao", typeof(AudioSource), typeof(somCarroAleatorioTocaOuNao)) { init = g => { var s = g.GetComponent<somCarroAleatorioTocaOuNao>(); s.meuSom = g.GetComponent<AudioSource>(); s.meuSom.clip = som; } },
            new ObjectSpec("AtivaDesativaSomIdleEstacionado", typeof(AudioSource), typeof(AtivaDesativaSomIdleEstacionado)),
            new ObjectSpec("audioDemo", typeof(AudioSource), typeof(audioDemo)) { init = g => { var a = g.GetComponent<audioDemo>(); a.demoPT = a.demoENG = new[] { som }; } },
        };
    }

    static void Gatilho(GameObject g) { g.layer = 2; g.GetComponent<Collider>().isTrigger = true; }

    // a canvas whose Text fields are its texts, as the scene writes them (in Portuguese: the translators put the English ones)
    static ObjectSpec Textos(string nome, System.Type tradutor, string textos)
    {
        var campos = tradutor.GetFields().Where(f => f.FieldType == typeof(Text)).ToArray();
        var escritos = textos.Split('|').Select(x => x.Split('=', 2)).ToDictionary(x => x[0], x => x[1]);
        return new ObjectSpec(nome, typeof(Canvas), tradutor)
        {
            init = g =>
            {
                for (int i = 0; i < campos.Length; i++)
                {
                    var t = g.transform.GetChild(i).GetComponent<Text>();
                    t.text = escritos.TryGetValue(campos[i].Name, out string x) ? x : "";
                    campos[i].SetValue(g.GetComponentsInChildren(tradutor, true)[0], t);
                }
            }
        }.With(campos.Select(f => new ObjectSpec(f.Name, typeof(Text))).ToArray());
    }

    const string textosCanvasGame = "botaoHome=Início|botaoSair=Sair|rotSol=Rotação do Sol|iluminacao=Iluminação|trocarCeu=Trocar Céu|forcarDesembarque=Forçar Desembarque|" +
        "ctrlVolGiroMax=Giro máx. do volante|ctrlVolVelRetorno=Velocidade de retorno|ctrlTiltMaxTiltAngulo=Inclinação máxima|ctrlTiltZonaMorta=Zona morta|" +
        "ctrlTiltVelLerp=Velocidade|ctrlTiltMaxAnguloAlvo=Ângulo alvo máximo|ctrlSetasSensibilidade=Sensibilidade|ctrlSetasSensibilidadeDesativar=Desativar sensibilidade|" +
        "ctrlTecladoSensibilidade=Sensibilidade|ctrlTecladoVelRetorno=Velocidade de centralização|ctrlTecladoDesativarSensibilidade=Desativar sensibilidade|" +
        "reposicionarOnibus=Colocar o ônibus neste lugar|espelhosVirtuais=Espelhos Virtuais|limparColisoes=Limpar Colisões|btTeclado=Teclado|btMouse=Mouse|" +
        "btTecNumerico=Teclado\nNumérico|btMouseTeclado=Mouse\n+ Teclado|btTilt=Inclinação|btSetas=Setas|btVolante=Volante|opBancosGiroHorizontal=Giro Horizontal|" +
        "opBancosGiroVertical=Giro Vertical|opBancosPosLateral=Posição lateral|opBancosPosVertical=Sobe/Desce|opBancosPosFrenteTras=Frente/Trás|opBancosFOV=Campo\nde Visão|" +
        "opBancosTestar=OK|opBancosSalvar=Salvar|opBancosUltimoSalvo=Último Salvo|opBancosReset=Restaurar Padrões|saveHome=Início|saveCarregar=Carregar jogo|" +
        "saveSair=Sair do jogo|saveExplicacao=Clique no espaço desejado para salvar o estado do jogo.\nIsso só funciona nos mapas contínuos.|" +
        "btOpcoesTerreno=Opções do Terreno|btOpcoesTerrAplicarSalvar=Aplicar e Salvar|btOpcoesTerrResetar=Restaurar Anterior|btOpcoesTerrDetails=Detalhes (árvores, grama)|" +
        "btOpcoesTerrDetailsPatches=Detalhes (manchas)|btGostoEQueroApoiar=Gosto deste projeto e quero apoiá-lo!|btNaoApoiar=Pular mensagem...|" +
        "txtSobreApoio=Saiba mais em www.busgame.example|espVTxt1=Espelhos virtuais|" +
        "espVTxt2=Os espelhos virtuais só aparecem se os espelhos estiverem ativados. Esta opção é salva para cada veículo.|espVEsq=Esquerdo|espVDir=Direito|" +
        "espVSoNaRe=Mostrar só na marcha ré|acompanheNossosCanais=Acompanhe nossos canais oficiais:|btReposicionarBus=Colocar o ônibus aqui|" +
        "btPrenderSoltarCam=Seguir/Soltar|btCamInternaAqui=Câmera interna = aqui|forcaNasRodasAltaVelocidade=Limitar o giro em velocidades altas|" +
        "steeringHelp=Ajuda na direção (experimente para ajudar com o volante)";

    const string textosCanvasPC = "Entrada=Tela Inicial|Letreiros=Letreiro|Controles=Controles|HoraEClima=Hora e Data|Sair=Sair do Jogo|Teclado=Teclado|Mouse=Mouse|" +
        "TecladoNumerico=Teclado Numérico|MouseETeclado=Mouse + Teclado|VolanteLogitech=Volante L Antigo|VolanteThrustmaster=Volante T Antigo|" +
        "VolanteGenerico=Volante 900 graus|SensibilidadeTeclado=Sensibilidade...|SeuOnibus=Seu Ônibus|AjusteDoBanco=Ajuste do Banco|SalvarJogo=Salvar jogo...|" +
        "CarregarJogo=Carregar jogo..|Relatorio=Relatório";

    // the air-con display that the bus loader puts on a mod bus ([air_conditioner] enabled=1)
    // and the ticket taker of the buses that have one (CYVEVIAControlesBus.InstanciaCobrador)
    static void RegistraHud()
    {
        Host.RegisterPrefab("basesModsBus/dotMatrixArCondicionado", MatrixAr());
        Host.RegisterPrefab("cobrador", new ObjectSpec("cobrador", typeof(Animator), typeof(AudioSource), typeof(cobradorFala))
            { init = g => g.GetComponent<AudioSource>().clip = AudioClip.Create("cobrador", 44100, 1, 44100, false) });
    }

    static ObjectSpec MatrixAr() =>
        new ObjectSpec("dotMatrixArCondicionado", typeof(CyveviaDotMatrix))
        {
            init = g => { var m = g.GetComponent<CyveviaDotMatrix>(); m.objMatrixAr = g.transform.GetChild(0).gameObject; m.scriptMatrixAr = m.objMatrixAr.GetComponent<DotMatrix>(); }
        }.With(new ObjectSpec("matrixAr", typeof(DotMatrix), typeof(Display_Sprite)));

    // the parts of the bus template and the built-in buses
    static ObjectSpec PecasDoOnibus(ObjectSpec bus)
    {
        bool embutido = !bus.name.StartsWith("baseBusMod");
        bus.components = bus.components.Concat(new[] { typeof(carregaModScript), typeof(CYVEVIALigaVentoinhaMotor), typeof(CyveviaVPPInvertWheelRotation) }).ToArray();
        // the light parents that the loader fills with the lights' quads are the lights the bus switches (off at rest)
        var luzes = new ObjectSpec("luzes")
        {
            init = g =>
            {
                var s = g.transform.parent.GetComponent<SetupModsCyveviaBus>();
                var c = g.transform.parent.GetComponent<CYVEVIAControlesBus>();
                Transform L(int i) => g.transform.GetChild(i);
                s.parentSetaDireita = L(0); s.parentSetaEsquerda = L(1); s.parentFarolBaixo = L(2); s.parentFarolAlto = L(3); s.parentRe = L(4); s.parentFreio = L(5);
                c.objluzSetaDireita = L(0).gameObject; c.objluzSetaEsquerda = L(1).gameObject; c.objluzFarolBaixo = L(2).gameObject;
                c.objluzFarolAlto = L(3).gameObject; c.objluzRe = L(4).gameObject; c.objluzFreio = L(5).gameObject;
                c.posCatraca = g.transform.parent.Find("catraca");
                g.transform.parent.GetComponent<CYVEVIALigaVentoinhaMotor>().ventoinha = g.transform.parent.Find("ventoinha").GetComponent<AudioSource>();
            }
        }.With(new[] { "setaDireita", "setaEsquerda", "farolBaixo", "farolAlto", "re", "freio" }.Select(n => new ObjectSpec(n) { active = false }).ToArray());
        // the VPP wheels (the left ones turn the other way), which AlternaAutoManualRT keeps on a VPP bus
        var rodas = new ObjectSpec("rodasVPP")
        {
            init = g =>
            {
                var s = g.transform.parent.GetComponent<SetupModsCyveviaBus>();
                s.clLeftWheel1 = g.transform.GetChild(0).GetComponent<VehiclePhysics.VPWheelCollider>(); s.clLeftWheel2 = g.transform.GetChild(1).GetComponent<VehiclePhysics.VPWheelCollider>();
                g.transform.parent.GetComponent<CyveviaVPPInvertWheelRotation>().wheelColliders = new[] { s.clLeftWheel1, s.clLeftWheel2 };
                g.transform.parent.GetComponent<AlternaAutoManualRT>().rodasVPP = g;
            }
        }.With(new ObjectSpec("leftWheel1", typeof(VehiclePhysics.VPWheelCollider)), new ObjectSpec("leftWheel2", typeof(VehiclePhysics.VPWheelCollider)));
        // the cameras' places: the driver's head holding the interior camera, the passengers' camera (the loader places them at a
        // mod's [posDriverHead] and [posPassengerCam1])
        var cabeca = new ObjectSpec("CamPos")
        {
            init = g =>
            {
                var s = g.transform.parent.GetComponent<SetupModsCyveviaBus>();
                s.posDriverHead = g.transform.GetChild(0); s.posPassengerCam = g.transform.GetChild(1);
                g.transform.parent.GetComponent<CYVEVIAControlesBus>().posicaoCamF1 = s.posDriverHead.GetChild(0);
            }
        }.With(new ObjectSpec("CabecaMotorista").With(new ObjectSpec("Motorista")), new ObjectSpec("camPassageiros"));
        bus.With(cabeca, rodas, new ObjectSpec("catraca", typeof(Catraca)) { unassigned = new[] { "passageiroNaCatraca" } }, new ObjectSpec("ventoinha", typeof(AudioSource)), luzes,
            new ObjectSpec("particulas", typeof(CyveviaDestroyParticulas)),
            // the driver's seat (spawnMotorista seats the driver there as the bus starts)
            new ObjectSpec("motorista", typeof(spawnMotorista)) { unassigned = new[] { "cloneAI" } });
        if (bus.name.Contains("Carreta"))
            bus.With(new ObjectSpec("trailer", typeof(Rigidbody), typeof(Trailer)) { init = g => g.GetComponent<Trailer>().CentroDaGravidade = g.transform.GetChild(0) }.With(new ObjectSpec("CoM")));
        if (!embutido) return bus;
        // a built-in bus: its air-con display, its three right doors (leaves "1R1", "1R2", ...: CYVEVIAControlesBus.RetornaPortasEncontradas)
        // with the paths its passengers walk (door 1: child 0 in to a place before the turnstile, child 1 in through the turnstile; door 3: out,
        // from the aisle (PathsSaidaBus) to the door, waiting for it open, and down), its places past the turnstile (three seated, two standing)
        var matriz = MatrixAr();
        var m = matriz.init;
        matriz.init = g => { m(g); g.GetComponent<CyveviaDotMatrix>().scriptCtrlsBus = g.transform.parent.GetComponent<CYVEVIAControlesBus>(); };
        var portas = new ObjectSpec("portas")
        {
            init = g =>
            {
                var p = g.GetComponentsInChildren<CYVEVIACadaPortaBus>();
                for (int i = 0; i < p.Length; i++)
                {
                    p[i].tipoPorta = (CYVEVIACadaPortaBus.idPorta)i; p[i].ehEntrada = i == 0; p[i].ehSaida = i > 0;
                    p[i].grausGirarFolha1 = 90; p[i].grausGirarFolha2 = -90; p[i].scriptCyveviaControlesBus = g.transform.parent.GetComponent<CYVEVIAControlesBus>();
                    p[i].objPortaFolha1 = new[] { p[i].transform.Find(i + 1 + "R1") }; p[i].objPortaFolha2 = new[] { p[i].transform.Find(i + 1 + "R2") };
                }
                var sai = p[2].transform.GetChild(0).GetComponentsInChildren<PathBus>();
                (sai[1].esperaNaPortaDeSaida, sai[1].scriptDaPortaDeSaida, sai[2].releaseParent) = (true, p[2], true);
                var lugarDeSair = sai[0].gameObject.AddComponent<SphereCollider>();
                (lugarDeSair.radius, lugarDeSair.isTrigger, lugarDeSair.gameObject.tag) = (0.1f, true, "PathsSaidaBus");
                g.transform.parent.GetComponent<CYVEVIACtrlPortasPeds>().PortasDireitas = g.transform.parent.GetComponent<PortasBusNOVO>().PortasDireitas = p;
                g.transform.parent.GetComponent<CYVEVIAControlesBus>().qtdePortasEsquerdas = 0;
            }
        }.With(Porta(1, Caminho("entraAntesDaCatraca"), Caminho("entra", -0.2f, 0, -1.2f, 0, -1.2f, -5)), Porta(2),
            Porta(3, Caminho("sai", -1.2f, 0, -0.2f, 0, 1.3f, 0)));
        var lugares = new ObjectSpec("lugares")
        {
            init = g =>
            {
                var l = g.GetComponentsInChildren<lugarNoBusao>();
                for (int i = 0; i < 3; i++) l[i].ehSentado = true;
                var c = g.transform.parent.GetComponent<CYVEVIACtrlPortasPeds>();
                (c.pedsSentados, c.pedsEmPe) = (l.Take(3).Select(x => x.transform).ToArray(), l.Skip(3).Select(x => x.transform).ToArray());
            }
        }.With(Enumerable.Range(0, 5).Select(i => Em("lugar" + i, i < 3 ? -0.5f : 0.3f, 0, -3 - i % 3, typeof(lugarNoBusao))).ToArray());
        bus.components = bus.components.Append(typeof(PortasBusNOVO)).ToArray();
        return bus.With(matriz, portas, lugares);
    }

    // a door of a built-in bus on its right side, with its paths (each point placed from the door: x, z, ...) and its two leaves
    static ObjectSpec Porta(int i, params ObjectSpec[] caminhos) =>
        Em("porta" + i, 1.2f, 0, 8 - 4 * i, typeof(CYVEVIACadaPortaBus)).With(caminhos).With(new ObjectSpec(i + "R1"), new ObjectSpec(i + "R2"));
    static ObjectSpec Caminho(string nome, params float[] xz) =>
        new ObjectSpec(nome).With(Enumerable.Range(0, xz.Length / 2).Select(k => Em(nome + k, xz[2 * k], 0, xz[2 * k + 1], typeof(PathBus))).ToArray());
}
