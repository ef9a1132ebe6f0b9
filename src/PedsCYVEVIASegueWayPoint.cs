/*
 * Moves a pedestrian along a chain of WaiPointPeds waypoints and picks which of three child models
 * to show: animated, standing or seated. Each Update decides whether movement is allowed from
 * podeAndarAgora, tipoMovimento and the crowding flags that OnTriggerStay sets against other
 * pedestrians, then sets Animator parameters and the visible model. The next FixedUpdate reads
 * that decision and steps toward waypoint or teleports. AssumeNovoWaypoint advances along the
 * route. A repeating invoke started in OnEnable handles removal by distance, and OnDisable resets
 * the movement fields and cancels that invoke.
 */
using UnityEngine;
public class PedsCYVEVIASegueWayPoint : MonoBehaviour
{
    public readonly int idAnimAnda = Animator.StringToHash("Speed");
    public readonly int idAnimSentado = Animator.StringToHash("Sentado");
    public readonly int idAnimTipoAnda = Animator.StringToHash("TipoAnda");
    public readonly int idAcenando = Animator.StringToHash("Acenando");
    public readonly int idTipoAnimAcenando = Animator.StringToHash("tipoAnimAcenando");

    public Animator anim;

    public GameObject modelo;
    public GameObject modeloEmPe;
    public GameObject modeloSentado;
    /// <summary>
    /// Shared by every instance, and each Setup3DModel call flips it, so successive spawns
    /// alternate between male and female models no matter which pedestrian is being set up.
    /// </summary>
    public static bool alternouSexo;

    /// <summary>
    /// Walk style drawn in OnEnable and sent to the TipoAnda parameter while walking; -1 is sent
    /// whenever the pedestrian stands.
    /// </summary>
    public int idAnimTipoAndaSorteada;

    /// <summary>
    /// Only read in the stationary state, where it chooses the seated model and the Sentado
    /// parameter instead of standing.
    /// </summary>
    public bool tahSentado;

    /// <summary>
    /// acenando shows the same model as animado; the two differ only in the Animator parameters the
    /// caller sets.
    /// </summary>
    public enum Estados
    {
        animado = 1,
        acenando = 2,
        sentado = 3,
        empe = 4
    };

    /// <summary>
    /// Units per second in MovePedestreFixedUpdate; at 0.1 a pedestrian needs 10 seconds to cover
    /// one unit.
    /// </summary>
    public float speed = 0.1f;

    public bool podeRotacionar = true;
    /// <summary>
    /// Recomputed in every Update and read by the next FixedUpdate, so FixedUpdate never has to
    /// evaluate the crowding rules itself.
    /// </summary>
    public bool podeMoverFixedUpdate = true;

    public Transform waypoint;
    WaiPointPeds scriptDoWaypoint;
    bool aplicaAltPoint = false;
    float distanciaDoWaypointAtual = 0f;
    /// <summary>
    /// Keeps AssumeNovoWaypoint from choosing again while the pedestrian is still inside the 0.5
    /// radius of the waypoint it just reached.
    /// </summary>
    bool jahCalculouNextWaypoint = false;

    /// <summary>
    /// Set on another pedestrian by that pedestrian's OnTriggerStay; in this class it is cleared
    /// only in OnDisable.
    /// </summary>
    public bool temGenteNaFrenteAndando = false;
    /// <summary>
    /// Set during the physics step, read in Update and cleared in LateUpdate, so it only reflects
    /// contacts reported since the last frame.
    /// </summary>
    public bool temGenteSobreposta = false;
    public PedsCYVEVIASegueWayPoint scriptAndanteSobreposto;
    public Transform transformAndanteSobreposto;
    float distanciaDoPlayer = 0f;

    /// <summary>
    /// Chooses where a pedestrian goes at route end or when too far: PassageirosPool when true, the
    /// traffic controller's RemovePed otherwise.
    /// </summary>
    public bool ehPedNoPonto;

    public Collider pessoaQueTaNaFrente;

    public bool podeAndarAgora = true;

    Vector3 direcaoPraRotacionar;

    public void Setup3DModel()
    {
        // Needs scriptPassageiro, which Start assigns first; the chosen sex is written onto the
        // Passageiros component and then decides which arrays are used.
        alternouSexo = !alternouSexo;
        if (alternouSexo)
        {
            scriptPassageiro.meuSexo = VozesPassageiros.Sexo.Homem;
        }
        else
        {
            scriptPassageiro.meuSexo = VozesPassageiros.Sexo.Mulher;
        }

        switch (scriptPassageiro.meuSexo)
        {
            case VozesPassageiros.Sexo.Homem:
                // The same index r is used on three arrays, so homensEmPe and homensSentados must
                // be at least as long as homens (and the female arrays likewise) or the lookup
                // goes out of range.
                int r = Random.Range(0, PeopleContainer.instance.homens.Length);
                modelo = Instantiate(PeopleContainer.instance.homens[r], transform) as GameObject;
                modeloEmPe = Instantiate(PeopleContainer.instance.homensEmPe[r], transform) as GameObject;
                modeloSentado = Instantiate(PeopleContainer.instance.homensSentados[r], transform) as GameObject;
                break;
            case VozesPassageiros.Sexo.Mulher:
                int r1 = Random.Range(0, PeopleContainer.instance.mulheres.Length);
                modelo = Instantiate(PeopleContainer.instance.mulheres[r1], transform) as GameObject;
                modeloEmPe = Instantiate(PeopleContainer.instance.mulheresEmPe[r1], transform) as GameObject;
                modeloSentado = Instantiate(PeopleContainer.instance.mulheresSentados[r1], transform) as GameObject;
                break;
        }
        // The Animator is taken from the animated model only, so parameter changes are visible
        // only while that model is active.
        anim = modelo.GetComponent<Animator>();
        AlternaEstado3D(Estados.empe);
    }

    Passageiros scriptPassageiro;

    void Start()
    {
        try
        {
            // Passageiros must be on the same GameObject: Setup3DModel, MataPedestre,
            // OnTriggerStay, AcenaRapidinho and ResetaAcenacao's caller all depend on it.
            scriptPassageiro = GetComponent<Passageiros>();
        }
        catch
        {
            scriptPassageiro = null;
        }
        try
        {
            colisorPed = GetComponent<CapsuleCollider>();
        }
        catch
        {

        }
        // Start runs once per object, so the three models are created once and kept across later
        // disable and enable cycles.
        Setup3DModel();
    }

    public Transform waypointTeleportNovo;
    public int tipoMovimento = 0;//0 = ta praticamente parado; 1 = andando normal; 2 = esperando teleport pro prox waypoint
    public bool esperaTeleport;

    void OnEnable()
    {
        // Int Range excludes the upper bound, giving a walk style from 0 to 3.
        idAnimTipoAndaSorteada = Random.Range(0, 4);
        // Repeats the method named by strMataPedestre with a first delay and an interval each
        // drawn separately from 7 to 15 seconds; OnDisable cancels it by the same name.
        InvokeRepeating(MEPAI_Traffic_System_Controller.strMataPedestre, Random.Range(7f, 15f), Random.Range(7f, 15f));
    }

    void OnDisable()
    {
        // Every movement and crowding field goes back to its default so the next OnEnable starts
        // fresh; the instantiated models stay attached.
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;
        tahSentado = false;
        podeRotacionar = true;
        waypoint = null;
        scriptDoWaypoint = null;
        aplicaAltPoint = false;
        distanciaDoWaypointAtual = 0f;
        jahCalculouNextWaypoint = false;
        temGenteNaFrenteAndando = false;
        temGenteSobreposta = false;
        scriptAndanteSobreposto = null;
        transformAndanteSobreposto = null;
        distanciaDoPlayer = 0f;
        pessoaQueTaNaFrente = null;
        podeMoverFixedUpdate = true;
        waypointTeleportNovo = null;
        tipoMovimento = 0;
        esperaTeleport = false;
        podeAndarAgora = true;
        direcaoPraRotacionar = Vector3.zero;
        CancelInvoke(MEPAI_Traffic_System_Controller.strMataPedestre);
    }

    void AtivaDesativaRendererAnimado(bool ehPraAtivar)
    {
        modelo.SetActive(ehPraAtivar);
    }

    void AtivaDesativaRendererEmPe(bool ehPraAtivar)
    {
        modeloEmPe.SetActive(ehPraAtivar);
    }

    void AtivaDesativaRendererSentado(bool ehPraAtivar)
    {
        modeloSentado.SetActive(ehPraAtivar);
    }

    public void AssumeNovoWaypoint()
    {
        try
        {
            // Arrival radius is 0.5 units; any exception here, such as a null waypoint, is caught
            // and the call simply does nothing.
            distanciaDoWaypointAtual = Vector3.Distance(transform.position, waypoint.position);
            if (distanciaDoWaypointAtual < 0.5f)
            {
                // Runs once per arrival; the flag clears when the distance rises above 0.5 again,
                // which usually happens on the next call because the newly chosen waypoint is
                // farther away.
                if (!jahCalculouNextWaypoint)
                {
                    scriptDoWaypoint = waypoint.GetComponent<WaiPointPeds>();
                    jahCalculouNextWaypoint = true;
                    if (scriptDoWaypoint.nextWayPoint)
                    {
                        aplicaAltPoint = false;
                        if (scriptDoWaypoint.altWayPoint)
                        {
                            // Random.Range(0, 15) exceeds 10 with probability 5/15, so an
                            // available alternate branch is taken about one time in three.
                            aplicaAltPoint = (10f < Random.Range(0f, 15f));
                        }
                        if (aplicaAltPoint)
                        {
                            waypoint = scriptDoWaypoint.altWayPoint;
                        }
                        else
                        {
                            waypoint = scriptDoWaypoint.nextWayPoint;
                        }
                    }
                    else
                    {
                        // A waypoint with no nextWayPoint ends the route, and the pedestrian is
                        // removed.
                        if (ehPedNoPonto)
                        {
                            PassageirosPool.RemovePassageiro(gameObject);
                        }
                        else
                        {
                            MEPAI_Traffic_System_Controller.RemovePed(gameObject);
                        }
                    }
                }
            }
            else
            {
                jahCalculouNextWaypoint = false;
            }
        }
        catch
        {

        }
    }

    private void MataPedestre()
    {
        // A passenger that has already boarded is exempt from removal by distance.
        if (scriptPassageiro.jaEntrou)
        {
            return;
        }

        // Distance is measured to the camera position from CyveviaMobileControls.
        distanciaDoPlayer = Vector3.Distance(transform.position, CyveviaMobileControls.transformCamera.position);
        if (distanciaDoPlayer > MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawnPED)
        {
            if (ehPedNoPonto)
            {
                PassageirosPool.RemovePassageiro(gameObject);
            }
            else
            {
                MEPAI_Traffic_System_Controller.RemovePed(gameObject);
            }
        }
    }

    void FixedUpdate()
    {
        MovePedestreFixedUpdate();
    }

    CapsuleCollider colisorPed;
    void OnTriggerStay(Collider c)
    {
        try
        {
            // Only a pedestrian that may walk and is not about to get off reacts, and only to
            // colliders tagged CYVEVIAPeds.
            if (podeAndarAgora && !scriptPassageiro.vaiDescer && c.CompareTag("CYVEVIAPeds"))
            {
                transformAndanteSobreposto = c.gameObject.transform;
                scriptAndanteSobreposto = c.gameObject.GetComponent<PedsCYVEVIASegueWayPoint>();
                if (scriptAndanteSobreposto.podeAndarAgora)
                {
                    // Two walking pedestrians closer than 0.25 units: this one is marked
                    // overlapping and so allowed through by Update, while the other is marked
                    // blocked by someone ahead, so one waits instead of both stopping.
                    if (Vector3.Distance(transform.position, transformAndanteSobreposto.position) < 0.25f)
                    {
                        temGenteSobreposta = true;
                        scriptAndanteSobreposto.temGenteSobreposta = false;
                        scriptAndanteSobreposto.temGenteNaFrenteAndando = true;
                    }
                }
            }
        }
        catch
        {

        }
    }

    void LateUpdate()
    {
        temGenteSobreposta = false;
    }

    void Update()
    {
        podeMoverFixedUpdate = false;
        // Movement is allowed when nobody is ahead, or when this pedestrian is the overlapping one
        // OnTriggerStay lets through; it must also be allowed to walk and not be in state 0.
        if (temGenteNaFrenteAndando == false || temGenteSobreposta == true)
        {
            if (podeAndarAgora && tipoMovimento != 0)
            {
                podeMoverFixedUpdate = true;
            }
        }
        MovePedestreUpdate();
    }

    public void AcenaRapidinho()
    {
        // Waving only starts while stationary; both movement methods return early while
        // tahAcenando is true, so the waving model stays until ResetaAcenacao runs 3 seconds
        // later.
        if (tipoMovimento != 0)
        {
            return;
        }
        scriptPassageiro.jaAcenou = true;
        tahAcenando = true;
        AlternaEstado3D(Estados.acenando);
        // Int Range gives 0 or 1 for the waving variant.
        anim.SetInteger(idTipoAnimAcenando, Random.Range(0, 2));
        anim.SetBool(idAcenando, true);
        Invoke("ResetaAcenacao", 3f);
    }

    void ResetaAcenacao()
    {
        tahAcenando = false;
        anim.SetBool(idAcenando, false);
        // Goes back to the standing model only if still stationary; if walking began meanwhile,
        // MovePedestreUpdate picks the model.
        if (tipoMovimento == 0)
        {
            AlternaEstado3D(Estados.empe);
        }
    }

    void AlternaEstado3D(Estados estadoAtual)
    {
        switch (estadoAtual)
        {
            case Estados.animado:
                AtivaDesativaRendererAnimado(true);
                AtivaDesativaRendererEmPe(false);
                AtivaDesativaRendererSentado(false);
                break;
            case Estados.acenando:
                AtivaDesativaRendererAnimado(true);
                AtivaDesativaRendererEmPe(false);
                AtivaDesativaRendererSentado(false);
                break;
            case Estados.sentado:
                AtivaDesativaRendererAnimado(false);
                AtivaDesativaRendererEmPe(false);
                AtivaDesativaRendererSentado(true);
                break;
            case Estados.empe:
                AtivaDesativaRendererAnimado(false);
                AtivaDesativaRendererEmPe(true);
                AtivaDesativaRendererSentado(false);
                break;
        }
    }

    bool tahAcenando;

    void MovePedestreUpdate()
    {
        if (tahAcenando)
        {
            return;
        }
        switch (tipoMovimento)
        {
            case 0://Ta praticamente parado
                // Entering state 0 clears podeAndarAgora; in this class only OnDisable sets it
                // back to true.
                podeAndarAgora = false;
                anim.SetFloat(idAnimAnda, 0f);
                anim.SetInteger(idAnimTipoAnda, (int)-1);
                anim.SetBool(idAnimSentado, tahSentado);

                if (tahSentado)
                {
                    AlternaEstado3D(Estados.sentado);
                }
                else
                {
                    AlternaEstado3D(Estados.empe);
                }
                break;

            case 1://Ta andando
                // With the optimisation off the animated model is shown throughout walking; with
                // it on, the standing model replaces it while blocked and the animated one returns
                // once moving.
                if(!CyveviaMobileControls.otimizarPassageirosEsperandoEmPe)
                {
                    AlternaEstado3D(Estados.animado);
                }
                if (temGenteNaFrenteAndando || (!podeAndarAgora) || temGenteSobreposta)
                {
                    anim.SetFloat(idAnimAnda, 0f);
                    anim.SetInteger(idAnimTipoAnda, (int)-1);
                    anim.SetBool(idAnimSentado, false);
                    if (CyveviaMobileControls.otimizarPassageirosEsperandoEmPe)
                    {
                        AlternaEstado3D(Estados.empe);
                    }
                }
                else
                {
                    if (CyveviaMobileControls.otimizarPassageirosEsperandoEmPe)
                    {
                        AlternaEstado3D(Estados.animado);
                    }
                    anim.SetBool(idAnimSentado, false);
                    anim.SetInteger(idAnimTipoAnda, (int)idAnimTipoAndaSorteada);
                    anim.SetFloat(idAnimAnda, 1f);
                }

                RotacionaPedAgora();
                break;
            case 2://Ta esperando teleport pra proximo waypoint

                break;
        }
    }

    void RotacionaPedAgora()
    {
        // The 0.01 threshold avoids handing LookRotation a near-zero direction when standing on
        // the waypoint; waypoint must be set in state 1.
        if (Vector3.Distance(waypoint.position, transform.position) > 0.01f)
        {
            direcaoPraRotacionar = waypoint.position - transform.position;
            if (direcaoPraRotacionar.magnitude > 0f)
            {
                transform.rotation = Quaternion.LookRotation(direcaoPraRotacionar);
            }
        }
    }

    void MovePedestreFixedUpdate()
    {
        if (!podeMoverFixedUpdate)
        {
            return;
        }
        if (tahAcenando)
        {
            return;
        }
        switch (tipoMovimento)
        {
            case 0://Ta praticamente parado

                break;

            case 1://Ta andando
                RotacionaPedAgora();
                // Inside FixedUpdate Time.deltaTime is the fixed step, so speed stays in units per
                // second; MoveTowards stops exactly on the waypoint without overshooting.
                transform.position = Vector3.MoveTowards(transform.position, waypoint.position, Time.deltaTime * this.speed);
                break;

            case 2://Ta esperando teleport pra proximo waypoint
                // The teleport takes one physics step and walking resumes right away;
                // waypointTeleportNovo must be set before tipoMovimento becomes 2.
                transform.position = waypointTeleportNovo.position;
                tipoMovimento = 1;
                break;
        }
    }
}
