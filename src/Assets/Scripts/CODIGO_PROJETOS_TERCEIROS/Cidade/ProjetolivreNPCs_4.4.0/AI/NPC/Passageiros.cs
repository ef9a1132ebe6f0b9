using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Passageiros : MonoBehaviour
{
    public VozesPassageiros.Sexo meuSexo;
    public GameObject objTriggerNasCostas;
    public pessoaNaFrente scriptTriggerPessoaNaFrente;
    private float kg;

    public CYVEVIABusStop meuPonto;
    bool podeAddForcaPqEntrouOuSaiu;
    public GameObject MeuBusaoQueTou;
    public Cyvevia.CYVEVIAControlesBus scriptDoMeuBusaoQueTou;
    PedsCYVEVIASegueWayPoint scriptAndante;
    private bool esseBusuTemPortaEsquerda;

    public bool jaAcenou;
    bool essaPessoaAcena;

    public Transform meuLugarNoBusao;
    public bool passageiroSentadoNoBusao;

    public bool PodeAndarAteAPorta;
    public bool ChegouNaPorta;
    public bool PodeAndarDentroDoBus;

    public Transform posPortaEntrada;
    public bool jaEntrou;
    public bool jaLiberouContagemPassageiroNoBusao;
    public bool jaFoiProPathEsperarPraDescer;
    public Transform pathDeSaidaMaisProximo;
    public Transform pathDeSaidaMaisProximoCandidato;
    public bool podeAssumirPathDeSaida;
    public Transform[] pathsInternos;
    public int pathAtual;
    public Transform[] pathsSaida;
    public int pathSaidaAtual;

    public bool vaiDescer;
    public bool jaTocouSinal;
    public bool jaAchouPathCandidato;
    public bool podeSair;
    public bool jaDesceu;

    public bool PodeSairPraRuaAgora;
    public bool jaAtribuiuWaypointSaida;

    public CYVEVIACadaPortaBus portaEscolhidaEntrada;
    public bool vaiDescerNaEsquerda;

    public bool ehLugarAntesDaCatraca;
    public Transform posicaoCatraca;
    public bool jaPassouNaCatraca;
    public Catraca scriptCatraca;

    public bool podeAndarNaCalcada;
    public bool aindaNaoAchouOPathdaCalcada = true;
    public bool jaTaForaDoBusao;
    public bool jaSaiuDoPonto;

    public bool novoPontoEhEsquerdo;
    private bool jaReclamouQueNaoDesceu;

    public void VaiDescerNoFinalAgora()
    {
        vaiDescer = true;
        jaTocouSinal = true;
    }

    float contadorTempoFala;

    private void PlayOneTime(AudioClip clip, float volume = 1f, float pitch = 1f)
    {
        if (clip == null || pitch < 0.01f || volume < 0.01f) return;

        GameObject newAudioObj = new GameObject();
        newAudioObj.transform.SetParent(this.transform);
        newAudioObj.transform.localPosition = Vector3.zero;
        newAudioObj.transform.rotation = Quaternion.identity;
        AudioSource src = newAudioObj.AddComponent<AudioSource>();
        src.minDistance = 12;
        src.maxDistance = 500;
        src.spatialBlend = 1;
        src.clip = clip;
        src.volume = volume;
        src.pitch = pitch;
        src.dopplerLevel = 0;
        src.Play();
        Destroy(newAudioObj, clip.length / pitch);
    }

    void ReclamaDaVelocidade()
    {
        try
        {
            if (!jaEntrou) return;

            if (scriptDoMeuBusaoQueTou.tahMuitoRapido)
            {
                scriptDoMeuBusaoQueTou.reclamacaoVelocidadeAlta++;

                TentaFalar(VozesPassageiros.TipoDeFala.VelocidadeAlta);
            }
            else if (scriptDoMeuBusaoQueTou.tahDevagar)
            {
                scriptDoMeuBusaoQueTou.reclamacaoVelocidadeBaixa++;

                TentaFalar(VozesPassageiros.TipoDeFala.VelocidadeBaixa);
            }

            if (scriptDoMeuBusaoQueTou.tahFreiandoBruscamente)
            {
                scriptDoMeuBusaoQueTou.reclamacaoFreada++;

                TentaFalar(VozesPassageiros.TipoDeFala.FreadaBrusca);
            }
        }
        catch { }
    }

    void Update()
    {
        try { ProcessaEntrada(); } catch { }
        try { ProcessaEntradaCaminhadaNoBusao(); } catch { }
        try { TrocaDeLadoPraDescer(); } catch { }
        try { ProcessaSaida(); } catch { }
        try { AndaPraSair(); } catch { }
    }

    private void LateUpdate()
    {
        if (jaEntrou)
        {
            //reclama da velocidade
            contadorTempoFala += Time.deltaTime;
            if (contadorTempoFala >= 10f)
            {
                contadorTempoFala = 0;
                ReclamaDaVelocidade();
            }
        }
    }

    private void Awake()
    {
        scriptAndante = GetComponent<PedsCYVEVIASegueWayPoint>();

        kg = UnityEngine.Random.Range(60, 90);
        essaPessoaAcena = true;

        InvokeRepeating("TentaAcenarRegularmente", 3, UnityEngine.Random.Range(0f, 4f));
    }

    public Transform pegaPortaEntradaAberta()
    {
        if (meuPonto.ehEsquerda)
        {
            for (int i = 0; i < meuPonto.scriptPortasBusaoNoPonto.PortasEntradasEsquerdas.Count; i++)
            {
                if (meuPonto.scriptPortasBusaoNoPonto.PortasEntradasEsquerdas[i].tahAberta)
                {
                    portaEscolhidaEntrada = meuPonto.scriptPortasBusaoNoPonto.PortasEntradasEsquerdas[i];

                    return meuPonto.scriptPortasBusaoNoPonto.PortasEntradasEsquerdas[i].gameObject.transform;
                }
            }
        }
        else
        {
            for (int i = 0; i < meuPonto.scriptPortasBusaoNoPonto.PortasEntradasDireitas.Count; i++)
            {
                if (meuPonto.scriptPortasBusaoNoPonto.PortasEntradasDireitas[i].tahAberta)
                {
                    portaEscolhidaEntrada = meuPonto.scriptPortasBusaoNoPonto.PortasEntradasDireitas[i];

                    return meuPonto.scriptPortasBusaoNoPonto.PortasEntradasDireitas[i].gameObject.transform;
                }
            }
        }

        return null;
    }

    private void OnTriggerExit(Collider ponto)
    {
        try
        {
            if (ponto.CompareTag("CYVEVIABusStop"))
            {
                if (vaiDescer && !jaDesceu && !scriptDoMeuBusaoQueTou.temPortaAberta && !jaReclamouQueNaoDesceu)
                {
                    //so vou reclamar se o ponto em que passei realmente nao eh o final. as vezes voce para num ponto tem muitos pontos proximos, ai passa por ponto antes de chegar na porta e realmente levaria ele pra fora do onibus e nao saberia se realmente desceu (pessoal que esta indo reforcar etc)


                    try
                    {
                        //se eu estou vendo que o bus esta descendo por este lado (esquerdo ou nao).
                        if (!vaiDescerNaEsquerda || (vaiDescerNaEsquerda && esseBusuTemPortaEsquerda))
                        {
                            if (!ponto.gameObject.GetComponent<CYVEVIABusStop>().ehFinal)
                            {
                                jaReclamouQueNaoDesceu = true;
                                scriptDoMeuBusaoQueTou.reclamacaoNaoParouDesembarque++;

                                TentaFalar(VozesPassageiros.TipoDeFala.PassouDoPonto);
                            }
                        }

                    }
                    catch { }
                }
            }
        }
        catch { }


    }

    private void FixedUpdate()
    {
        if (podeAddForcaPqEntrouOuSaiu)
        {
            podeAddForcaPqEntrouOuSaiu = false;
            try
            {
                if (scriptDoMeuBusaoQueTou.temNovaSuspensao)
                    MeuBusaoQueTou.GetComponent<Rigidbody>().AddForceAtPosition(-Vector3.up * kg * scriptDoMeuBusaoQueTou.multiplicadorForcaPessoaEntrando, this.transform.position);
            }
            catch { }
        }
    }

    private void TrocaDeLadoPraDescer()
    {
        if (!vaiDescer) return;

        novoPontoEhEsquerdo = scriptDoMeuBusaoQueTou.proximoPontoEhEsquerda;
        if (vaiDescerNaEsquerda != novoPontoEhEsquerdo)
        {
            vaiDescerNaEsquerda = novoPontoEhEsquerdo;
            //troquei de lado pra esse passageiro em especifico descer, reavalia o pathdesaida
            pathsSaida = null;
            pathSaidaAtual = 0;
            jaAchouPathCandidato = false;
            jaFoiProPathEsperarPraDescer = false;

            AplicaTag(0);

            pathDeSaidaMaisProximo = null;
            pathDeSaidaMaisProximoCandidato = null;
        }
    }


    private void AplicaTag(int tipoTag)
    {
        switch (tipoTag)
        {
            //no busao 
            case 0:
                {
                    scriptTriggerPessoaNaFrente.strTagAtual = "CYVEVIAPeds";
                    objTriggerNasCostas.tag = scriptTriggerPessoaNaFrente.strTagAtual;
                    objTriggerNasCostas.SetActive(false); //no busao desativo esse trigger pra nao assustar ninguem
                    break;
                }
            //entrando
            case 1:
                {
                    scriptTriggerPessoaNaFrente.strTagAtual = "PassageiroEntrando";
                    objTriggerNasCostas.tag = scriptTriggerPessoaNaFrente.strTagAtual;
                    objTriggerNasCostas.SetActive(true);
                    break;
                }
            //saindo
            case 2:
                {
                    scriptTriggerPessoaNaFrente.strTagAtual = "PassageiroSaindo";
                    objTriggerNasCostas.tag = scriptTriggerPessoaNaFrente.strTagAtual;
                    objTriggerNasCostas.SetActive(true);
                    break;
                }

            default:
                break;
        }
    }

    private void OnDisable()
    {
        AplicaTag(0);
        meuPonto = null;
        novoPontoEhEsquerdo = false;
        MeuBusaoQueTou = null;
        scriptDoMeuBusaoQueTou = null;
        meuLugarNoBusao = null;
        passageiroSentadoNoBusao = false;
        PodeAndarAteAPorta = false;
        ChegouNaPorta = false;
        PodeAndarDentroDoBus = false;
        posPortaEntrada = null;
        jaEntrou = false;
        jaLiberouContagemPassageiroNoBusao = false;
        jaFoiProPathEsperarPraDescer = false;
        pathDeSaidaMaisProximo = null;
        pathDeSaidaMaisProximoCandidato = null;
        podeAssumirPathDeSaida = false;
        pathsInternos = null;
        pathAtual = 0;
        pathsSaida = null;
        pathSaidaAtual = 0;
        vaiDescer = false;
        jaTocouSinal = false;
        jaAchouPathCandidato = false;
        podeSair = false;
        jaDesceu = false;
        PodeSairPraRuaAgora = false;
        jaAtribuiuWaypointSaida = false;
        portaEscolhidaEntrada = null;
        vaiDescerNaEsquerda = false;
        ehLugarAntesDaCatraca = false;
        posicaoCatraca = null;
        jaPassouNaCatraca = false;
        scriptCatraca = null;
        podeAndarNaCalcada = false;
        aindaNaoAchouOPathdaCalcada = true;
        jaTaForaDoBusao = false;
        jaSaiuDoPonto = false;
        jaReclamouQueNaoDesceu = false;
        vaiDescerNaEsquerda = false;

        CancelInvoke("DecideSeVaiDescer");
    }

    public bool possoFalar = true;
    void ResetaPossoFalar()
    {
        possoFalar = true;
    }

    void TentaFalar(VozesPassageiros.TipoDeFala tipox)
    {
        try
        {
            if (!scriptDoMeuBusaoQueTou.temScriptVoz) return;
            if (!possoFalar) return;


            AudioClip clipQueVaiFalar = null;

            VozesPassageiros.TipoDeFala final = tipox;

            if (tipox == VozesPassageiros.TipoDeFala.FreadaBrusca)
            {
                if( UnityEngine.Random.Range(0f, 100f) >= 30f)
                {
                    final = VozesPassageiros.TipoDeFala.Reclamacoes;
                }
            }

            if (tipox == VozesPassageiros.TipoDeFala.VelocidadeAlta)
            {
                if (UnityEngine.Random.Range(0f, 100f) >= 40f)
                {
                    final = VozesPassageiros.TipoDeFala.Reclamacoes;
                }
            }

            switch (final)
            {
                case VozesPassageiros.TipoDeFala.Saudacao:
                    {
                        if (VozesPassageiros.acabouDeTocarVozesSaudacoes) return;
                        clipQueVaiFalar = scriptDoMeuBusaoQueTou.scriptVoz.PegaVozSaudacao(meuSexo);
                        break;
                    }
                case VozesPassageiros.TipoDeFala.VelocidadeAlta:
                    {
                        if (VozesPassageiros.acabouDeTocarVozesVelocidadeAlta) return;
                        clipQueVaiFalar = scriptDoMeuBusaoQueTou.scriptVoz.PegaVozVelocidadeAlta(meuSexo);
                        break;
                    }
                case VozesPassageiros.TipoDeFala.VelocidadeBaixa:
                    {
                        if (VozesPassageiros.acabouDeTocarVozesVelocidadeBaixa) return;
                        clipQueVaiFalar = scriptDoMeuBusaoQueTou.scriptVoz.PegaVozVelocidadeBaixa(meuSexo);
                        break;
                    }
                case VozesPassageiros.TipoDeFala.Despedida:
                    {
                        if (jaReclamouQueNaoDesceu) return;
                        if (VozesPassageiros.acabouDeTocarVozesDespedidas) return;
                        clipQueVaiFalar = scriptDoMeuBusaoQueTou.scriptVoz.PegaVozDespedida(meuSexo);
                        break;
                    }
                case VozesPassageiros.TipoDeFala.FreadaBrusca:
                    {
                        if (VozesPassageiros.acabouDeTocarVozesFreadas) return;
                        clipQueVaiFalar = scriptDoMeuBusaoQueTou.scriptVoz.PegaVozFreadaBrusca(meuSexo);
                        break;
                    }
                case VozesPassageiros.TipoDeFala.Reclamacoes:
                    {
                        if (VozesPassageiros.acabouDeTocarVozesReclamacoes) return;
                        clipQueVaiFalar = scriptDoMeuBusaoQueTou.scriptVoz.PegaVozReclamacoes(meuSexo);
                        break;
                    }
                case VozesPassageiros.TipoDeFala.PassouDoPonto:
                    {
                        if (CyveviaMobileControls.ehLetreiroRodoviario) return;
                        if (VozesPassageiros.acabouDeTocarVozesPassouDoPonto) return;
                        clipQueVaiFalar = scriptDoMeuBusaoQueTou.scriptVoz.PegaVozPassouDoPonto(meuSexo);
                        break;
                    }
                default:
                    break;
            }

            if (Zebug.Zebugar) Zebug.Log("O passageiro " + gameObject.name + " vai falar " + final);

            if (clipQueVaiFalar != null)
            {
                possoFalar = false;
                PlayOneTime(clipQueVaiFalar);
                GerenciaTiles.Loga("Ped " + gameObject.name + " falou " + final.ToString());
                Invoke("ResetaPossoFalar", 10f);
            }
        }
        catch { }
    }

    public void TentaAcenar()
    {
        if (!essaPessoaAcena) return;
        if (jaAcenou) return;
        if (meuPonto.ehFinal || meuPonto.ehInicial) return;
        if (meuPonto.qtdeQueAcenaramAqui >= 5) return;
        meuPonto.qtdeQueAcenaramAqui++;

        Invoke("AcenaAgora", UnityEngine.Random.Range(0f, 3f));
    }

    private void AcenaAgora()
    {
        try
        {
            this.transform.LookAt(CyveviaMobileControls.instance.busaoJogador.transform);

            scriptAndante.AcenaRapidinho();
        }
        catch { }
    }

    private void TentaAcenarRegularmente()
    {
        if (!essaPessoaAcena) return;
        if (jaAcenou) return;
        try
        {
            Vector3 playerPos = CyveviaMobileControls.instance.busaoJogador.transform.position;
            float distx = Vector3.Distance(transform.position, playerPos);

            if (distx <= 60f && distx >= 5f)
            {
                TentaAcenar();
            }
        }
        catch { }
    }

    void ProcessaEntrada()
    {
        if (!meuPonto.temBusaoNoPonto)
        {
            PodeAndarAteAPorta = false;
            if (!jaEntrou) scriptAndante.podeAndarAgora = false; //se nao tem onibus no meu ponto, nao posso andar ate a porta, pq eh se tem onibus que iniciara o andar ate a porta
        }
        else
        {
            //se as portas estiverem fechadas e o bus nao pode entrar nelas, so deixo ele andar ate a porta se ele ja tiver entrado
            if (CyveviaMobileControls.soEntrarComLetreiroCerto && !jaEntrou && !meuPonto.podemEntrar)
            {
                PodeAndarAteAPorta = false;
                scriptAndante.podeAndarAgora = false;
                return;
            }

            if(CyveviaMobileControls.ehLetreiroReservado && !jaEntrou)
            {
                //so entra no bus especial se for de entrada traseira
                PodeAndarAteAPorta = false;
                scriptAndante.podeAndarAgora = false;
                return;
            }

            if (!meuLugarNoBusao) //antes de entrar no bus vou ter q pegar um lugar, ai vai invocar a funcao ReservaLugar aqui (mas so tem lugar no busao)
            {
                bool temLugarDsponivelNaFrente = meuPonto.scriptPortasBusaoNoPonto.ReservaLugar(this.transform);

                if (!temLugarDsponivelNaFrente) return; //se nao tem lugar disponivel, NUNCA vai poder andar ate a porta do bus e consequentemente entrar
            }

            posPortaEntrada = pegaPortaEntradaAberta();
            if (posPortaEntrada && !jaEntrou)
            {
                PodeAndarAteAPorta = true;

                if (!gameObject.CompareTag("PassageiroEntrando"))
                {
                    AplicaTag(1);
                }
            }
            else PodeAndarAteAPorta = false;

            if (!jaEntrou)
                scriptAndante.podeAndarAgora = PodeAndarAteAPorta && portaEscolhidaEntrada.tahAberta;

            try
            {
                if (scriptAndante.ehPedNoPonto && PodeAndarAteAPorta)
                {
                    scriptAndante.waypoint = posPortaEntrada;
                    scriptAndante.tipoMovimento = 1;
                }
                else return; //se nao eh ped de ponto, nao iniciou o processo de entrar no bus
            }
            catch { }
        }

        if (PodeAndarAteAPorta && Vector3.Distance(this.transform.position, posPortaEntrada.position) < 0.1f)
        {
            jaEntrou = true;
            PodeAndarAteAPorta = false;
            PodeAndarDentroDoBus = true;
            scriptAndante.podeAndarAgora = true;

            MeuBusaoQueTou = GameObject.FindGameObjectWithTag("Player");
            scriptDoMeuBusaoQueTou = MeuBusaoQueTou.GetComponent<Cyvevia.CYVEVIAControlesBus>();

            scriptDoMeuBusaoQueTou.qtdePassageirosNoBusao++;
            scriptDoMeuBusaoQueTou.AlteraMassaBusao(kg);

            jaLiberouContagemPassageiroNoBusao = false;
            esseBusuTemPortaEsquerda = scriptDoMeuBusaoQueTou.qtdePortasEsquerdas > 0;


            transform.SetParent(MeuBusaoQueTou.transform);
            podeAddForcaPqEntrouOuSaiu = true;
            meuLugarNoBusao.GetComponent<lugarNoBusao>().temGenteMesmo = true;
            meuLugarNoBusao.GetComponent<lugarNoBusao>().tahOcupado = true;

            //depois que ele entrou, consigo obter o ponto da catraca
            try
            {
                posicaoCatraca = scriptDoMeuBusaoQueTou.posCatraca;
                scriptCatraca = posicaoCatraca.gameObject.GetComponent<Catraca>();
            }
            catch
            {
                posicaoCatraca = null;
            }

            gameObject.layer = MeuBusaoQueTou.layer;

            pathSaidaAtual = 0;
            podeSair = false;
            jaDesceu = false;

            jaAtribuiuWaypointSaida = false;

            try
            {
                if (ehLugarAntesDaCatraca)
                {
                    pathsInternos = posPortaEntrada.GetChild(0).GetComponentsInChildren<Transform>();

                }
                else
                {
                    pathsInternos = posPortaEntrada.GetChild(1).GetComponentsInChildren<Transform>();

                }

                pathAtual = 0;
                scriptAndante.tipoMovimento = 2;
                scriptAndante.waypointTeleportNovo = pathsInternos[pathAtual + 1]; //o primeiro path interno, eh o proprio da porta, ai coloco ele no seguinte (segundo)
                scriptAndante.waypoint = pathsInternos[pathAtual + 2];//eh dois pq nao vou por o ped na porta, ai ja vai pro seguinte dela
                pathAtual += 2;

                if (!vaiDescerNaEsquerda)
                    TentaFalar(VozesPassageiros.TipoDeFala.Saudacao);
            }
            catch { }
        }
    }

    IEnumerator FinalizaPassadaNaCatraca()
    {
        jaPassouNaCatraca = true;     

        scriptAndante.podeAndarAgora = false;

        if (scriptCatraca.passageiroNaCatraca != this)
        {
            scriptAndante.podeAndarAgora = false;

            while (scriptCatraca.passageiroNaCatraca != null)
            {
                yield return new WaitForSeconds(1f);
            }

            //se a catraca esta livre, ele segue e fala que vai passar seu comando
            if (scriptCatraca.passageiroNaCatraca == null)
            {
                scriptCatraca.passageiroNaCatraca = this;
            }
        }
     
        //0.3 a 2 segundos falando q vai passar o comando
        try
        {
            scriptDoMeuBusaoQueTou.TocaValidador();

        }catch { }

        yield return new WaitForSeconds(UnityEngine.Random.Range(0.3f, 3f));

        scriptAndante.podeAndarAgora = true;

        //1 a 3 segundos passando na catraca (o som toca meio segundo depois q o homem passa pq os sensores demoram a achar o passageiro depois q ele passa kkkkkkkkk realidade)
        try
        {
            scriptDoMeuBusaoQueTou.TocaCatraca();
        }
        catch { }

        yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 3f));

        scriptCatraca.passageiroNaCatraca = null;
    }  

    private void ProcessaEntradaCaminhadaNoBusao()
    {
        if (PodeAndarDentroDoBus)
        {
            //primero vou passar na catraca, antes de ir praquela caminhada toda no onibus
            //mas so se eu estou no lado da porta da frente
            if(posicaoCatraca && !jaPassouNaCatraca)
            {
               if(Vector3.Distance(this.transform.position, posicaoCatraca.position) < 0.05f)
                {
                    StartCoroutine(FinalizaPassadaNaCatraca());
                    return;
                }
            }
           
            //se eu nao posso andar agora, nao prossigo andando no onibus
            if (!scriptAndante.podeAndarAgora)
            {
                return;
            }

            if (Vector3.Distance(this.transform.position, scriptAndante.waypoint.position) < 0.1f)
            {
                try
                {
                    if (scriptAndante.waypoint.GetComponent<PathBus>().teleportaProProximo)
                    {
                        scriptAndante.tipoMovimento = 2;
                        scriptAndante.waypointTeleportNovo = pathsInternos[pathAtual + 1]; //o atual, eh o de destino do teleport, ai coloco ele no seguinte
                        scriptAndante.waypoint = pathsInternos[pathAtual + 2];//eh dois pq vai pro que vem depois do proximo, que eh o destino final q n eh o teleport
                        pathAtual += 2; //o atual eh o q eu adicionei mais os 2 pulos
                        return;
                    }
                }
                catch { }

                try
                {
                    scriptAndante.waypoint = pathsInternos[pathAtual + 1];
                    pathAtual++;


                }
                catch
                {
                    SentouNoLugar();
                }

                try
                {
                    if (pathAtual > pathsInternos.Length)
                    {
                        SentouNoLugar();
                    }
                    else
                    {
                        if (Vector3.Distance(pathsInternos[pathAtual].position, meuLugarNoBusao.position) < 1.3f)
                        {
                            SentouNoLugar();
                        }
                    }
                }
                catch
                {
                    SentouNoLugar();
                }
            }

        }
    }

    IEnumerator SentaBonecoSemZoarAnimacao()
    {
        yield return new WaitForSeconds(0.3f);

        transform.position = meuLugarNoBusao.position;
        transform.eulerAngles = meuLugarNoBusao.eulerAngles;
    }

    IEnumerator FicaDePePraDescerSemZoarAnimacao()
    {
        yield return new WaitForSeconds(0.3f);

        transform.position = pathDeSaidaMaisProximo.position;
    }

    private void SentouNoLugar()
    {
        AplicaTag(0);

        PodeAndarDentroDoBus = false;
        scriptAndante.waypointTeleportNovo = null;
        scriptAndante.waypoint = null;
        scriptAndante.tipoMovimento = 0;

        scriptAndante.tahSentado = passageiroSentadoNoBusao;

        if (passageiroSentadoNoBusao)
        {
            transform.position = new Vector3(meuLugarNoBusao.position.x, meuLugarNoBusao.position.y - 10, meuLugarNoBusao.position.z);
            StartCoroutine(SentaBonecoSemZoarAnimacao());
        }
        else
        {
            transform.position = meuLugarNoBusao.position;
            transform.eulerAngles = meuLugarNoBusao.eulerAngles;
        }

        transform.SetParent(meuLugarNoBusao);

        InvokeRepeating(MEPAI_Traffic_System_Controller.strDecideSeVaiDescer, UnityEngine.Random.Range(100f, 200f), UnityEngine.Random.Range(30f, 180f));
    }

    void DecideSeVaiDescer()
    {
        if (CyveviaMobileControls.ehLetreiroRodoviario) return;
        if (vaiDescer) return;

        Collider[] col = Physics.OverlapSphere(transform.position, 25f);
        for (int i = 0; i < col.Length; i++)
        {
            try
            {
                if (col[i].GetComponent<CYVEVIABusStop>() != null)
                {
                    //se tem uma parada por perto, nao vou avisar que vou descer, se eu canso de avisar que vou descer e  nem passo pelo comando de ativar botao de solicitar desembarque, o passageiro retira o aviso depois de um tempo
                    return;
                }
            }
            catch { }
        }

        vaiDescer = UnityEngine.Random.Range(1, 10) < 4;
        if (vaiDescer && !jaTocouSinal)
        {
            try
            {
                scriptDoMeuBusaoQueTou.LigaParadaSolicitada(true);
            }
            catch { }
            jaTocouSinal = true;
        }
    }

    private void ProcessaSaida()
    {
        if (!vaiDescer) return;

        if (!jaFoiProPathEsperarPraDescer)
        {
            if (!jaAchouPathCandidato)
            {
                bool naoAchouPathDeSaidaRazoavel = true;
                float raioProcuraPlusPlus = 0.2f;

                while (naoAchouPathDeSaidaRazoavel)
                {
                    pathsSaida = null;
                    pathSaidaAtual = 0;
                    Collider[] col = Physics.OverlapSphere(transform.position, raioProcuraPlusPlus);

                    for (int i = 0; i < col.Length; i++)
                    {
                        if (col[i].gameObject.CompareTag("PathsSaidaBus"))
                        {
                            if (vaiDescerNaEsquerda && esseBusuTemPortaEsquerda)
                            {
                                //se eu estou vendo que o bus esta descendo por este lado, e o bus do passageiro TB tem porta esquerda
                                try
                                {
                                    if (col[i].gameObject.GetComponent<PathBus>().ehSaidaEsquerda)
                                    {
                                        pathDeSaidaMaisProximoCandidato = col[i].gameObject.transform;
                                        naoAchouPathDeSaidaRazoavel = false;
                                    }
                                }
                                catch { }
                                //nao considero path de saida a direita, pq esse passageiro vai descer no lado esquerdo
                            }
                            else if (!col[i].gameObject.GetComponent<PathBus>().ehSaidaEsquerda)
                            {
                                pathDeSaidaMaisProximoCandidato = col[i].gameObject.transform;
                                naoAchouPathDeSaidaRazoavel = false;
                            }

                        }
                    }

                    raioProcuraPlusPlus += 0.2f;

                    if (raioProcuraPlusPlus > 50f)
                    {
                        if (Zebug.Zebugar) Zebug.LogError("Faltou um path com collider adequado pra esse bus!");
                        naoAchouPathDeSaidaRazoavel = false;
                        pathDeSaidaMaisProximoCandidato = this.gameObject.transform;
                        pathDeSaidaMaisProximo = pathDeSaidaMaisProximoCandidato;
                    }
                }

                jaAchouPathCandidato = true;
            }



            if (jaAchouPathCandidato)
            {
                Collider[] col = Physics.OverlapSphere(pathDeSaidaMaisProximoCandidato.position, 1.2f);
                podeAssumirPathDeSaida = true;

                for (int i = 0; i < col.Length; i++)
                {
                    if (col[i].gameObject.CompareTag("PassageiroSaindo"))
                    {
                        if (col[i].gameObject.activeInHierarchy)
                        {
                            if (col[i].transform.parent != transform.parent)
                            {
                                podeAssumirPathDeSaida = false;
                                break;
                            }
                        }
                    }
                }
            }

            if (podeAssumirPathDeSaida)
            {
                jaFoiProPathEsperarPraDescer = true;

                pathDeSaidaMaisProximo = pathDeSaidaMaisProximoCandidato;
                transform.SetParent(MeuBusaoQueTou.transform);
                transform.position = pathDeSaidaMaisProximo.position;
                pathsSaida = pathDeSaidaMaisProximo.parent.GetComponentsInChildren<Transform>();
                pathSaidaAtual = pathDeSaidaMaisProximo.GetSiblingIndex();
                scriptAndante.waypoint = pathsSaida[pathSaidaAtual + 1]; //o atual, eh o que tah julto com ele, mando ele pro proximo
                pathSaidaAtual++; //o atual ta em +1 em relacao ao anterior

                transform.rotation = Quaternion.LookRotation(scriptAndante.waypoint.position - transform.position); //olha pro wayppoint direto, sem precisar sair antes virado pra traz ou pra direita etc

                scriptAndante.tahSentado = false;
                scriptAndante.tipoMovimento = 1;
                scriptAndante.podeAndarAgora = true;

                jaAtribuiuWaypointSaida = true;
                AplicaTag(2);
            }
        }
    }

    private void AndaPraSair()
    {
        if (jaDesceu) return;
        if (!jaAtribuiuWaypointSaida) return;

        //primero vou passar na catraca, antes de ir praquela caminhada toda no onibus
        //mas so se eu estou no lado da porta da frente
        if (posicaoCatraca && !jaPassouNaCatraca)
        {
            if (Vector3.Distance(this.transform.position, posicaoCatraca.position) < 0.05f)
            {
                StartCoroutine(FinalizaPassadaNaCatraca());
                return;
            }
        }

        if (Vector3.Distance(this.transform.position, scriptAndante.waypoint.position) < 0.03f)
        {
            try
            {
                PathBus meuWaypoint = scriptAndante.waypoint.GetComponent<PathBus>();
                if (meuWaypoint.teleportaProProximo)
                {
                    scriptAndante.tipoMovimento = 2;
                    scriptAndante.waypointTeleportNovo = pathsSaida[pathSaidaAtual + 1]; //o atual, eh o de destino do teleport, ai coloco ele no seguinte
                    scriptAndante.waypoint = pathsSaida[pathSaidaAtual + 2];//eh dois pq vai pro que vem depois do proximo, que eh o destino final q n eh o teleport
                    pathSaidaAtual += 2; //o atual eh o q eu adicionei mais os 2 pulos

                    return;
                }

                if (meuWaypoint.releaseParent)
                {
                    //ao inves de ficar tirando depois, o passageiro jah vai tirando a si mesmo do parent
                    transform.SetParent(null);

                    scriptAndante.podeAndarAgora = true;

                    gameObject.layer = 31;

                    AcabouDeSair();
                }

                if (meuWaypoint.esperaNaPortaDeSaida)
                {
                    bool seguirEmFrente = meuWaypoint.scriptDaPortaDeSaida.tahAberta && scriptDoMeuBusaoQueTou.speedkmh <= 7f;
                    scriptAndante.podeAndarAgora = seguirEmFrente;
                    if (!seguirEmFrente) return;

                    //fala tchau quando abre a porta de saida
                    TentaFalar(VozesPassageiros.TipoDeFala.Despedida);
                }

            }
            catch { }

            try
            {
                scriptAndante.waypoint = pathsSaida[pathSaidaAtual + 1]; //o atual, eh o de destino do teleport, ai coloco ele no seguinte
                if (scriptAndante.waypoint)
                {
                    transform.SetParent(scriptAndante.waypoint.parent.parent.parent);
                }
                pathSaidaAtual++;
            }
            catch
            {
                AcabouDeSair();
            }

            try
            {
                if (pathSaidaAtual > pathsSaida.Length)
                {
                    AcabouDeSair();
                }
            }
            catch { }
        }
    }

    private void AndaNaRua()
    {
        //primeiro eu vou andar pra qualquer tile de cidade so na ponta do pe, nao me importo com onde vai cair
        //depois eu recalculo o path pra que ele vá parar em uma calçada apropriada
        //na hora de programar pensar numa quantidade de waypoint razoavel pra sair do onibus, porque os søbies vao caminhar melhor num waypoint diferente

        if (!podeAndarNaCalcada) return;

        float raioProcuraPlusPlus = 0.5f;

        while (aindaNaoAchouOPathdaCalcada)
        {
            pathsSaida = null;
            pathSaidaAtual = 0;
            Collider[] col = Physics.OverlapSphere(transform.position, raioProcuraPlusPlus);

            for (int i = 0; i < col.Length; i++)
            {
                if (col[i].gameObject.CompareTag("PathsCalcadaCabouDeDescer"))
                {
                    //mesmo que seja uma esquina a gente consegue os pathes disponiveis nela
                    pathDeSaidaMaisProximo = col[i].gameObject.transform;

                    aindaNaoAchouOPathdaCalcada = false;

                    //sai de qualquer parenting de onibus ou outra coisa
                    transform.SetParent(null);

                    transform.position = pathDeSaidaMaisProximo.position;
                    pathsSaida = pathDeSaidaMaisProximo.parent.GetComponentsInChildren<Transform>();
                    pathSaidaAtual = pathDeSaidaMaisProximo.GetSiblingIndex();
                    scriptAndante.waypoint = pathsSaida[pathSaidaAtual + 1]; //o atual, eh o que tah julto com ele, mando ele pro proximo
                    pathSaidaAtual++; //o atual ta em +1 em relacao ao anterior

                    scriptAndante.tahSentado = false;
                    scriptAndante.tipoMovimento = 1;
                    scriptAndante.podeAndarAgora = true;

                    jaTaForaDoBusao = true;
                }
            }

            raioProcuraPlusPlus += 0.2f;

            if (raioProcuraPlusPlus > 50f)
            {
                if (Zebug.Zebugar) Zebug.LogError("Faltou um path com collider adequado NA RUA PRA DESCER!");
                MataPassageiro();
            }
        }

        if (Vector3.Distance(this.transform.position, scriptAndante.waypoint.position) < 0.03f)
        {
            try
            {
                scriptAndante.waypoint = pathsSaida[pathSaidaAtual + 1];
                pathSaidaAtual++;
            }
            catch
            {
                MataPassageiro();
            }

            try
            {
                if (pathSaidaAtual > pathsSaida.Length)
                {
                    MataPassageiro();
                }
            }
            catch { }
        }
    }

    private void MataPassageiro()
    {
        scriptAndante.waypoint = null;
        transform.parent = null;
        jaDesceu = true;
        PassageirosPool.RemovePassageiro(this.gameObject);
    }

    public void AcabouDeSair()
    {
        try
        {
            meuLugarNoBusao.GetComponent<lugarNoBusao>().temGenteMesmo = false;
            meuLugarNoBusao.GetComponent<lugarNoBusao>().tahOcupado = false;
            meuLugarNoBusao = null;
        }
        catch { }

        scriptAndante.waypoint = null;
        transform.parent = null;
        jaDesceu = true;
        jaEntrou = false;

        if (!jaLiberouContagemPassageiroNoBusao)
        {
            scriptDoMeuBusaoQueTou.AddUmPassageiroNaContagem();
            jaLiberouContagemPassageiroNoBusao = true;
            scriptDoMeuBusaoQueTou.qtdePassageirosNoBusao--;
            scriptDoMeuBusaoQueTou.AlteraMassaBusao(-kg);
        }

        PassageirosPool.RemovePassageiro(this.gameObject);
    }
}
