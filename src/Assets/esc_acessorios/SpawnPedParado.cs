/*
 * Places one idle bystander at this spawn point and swaps between an animated model and a static
 * pose based on camera distance. Start either schedules Spawn after a random 0–5 s delay or
 * destroys the object when idle bystanders are switched off. Spawn instantiates matching animated,
 * standing and sitting variants under a new child object, then starts a repeating AnimaOuNao
 * check. Each check shows the animated model within the activation distance, and otherwise shows
 * the standing or sitting static model that matches tipo.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Xml.Serialization;
using UnityEngine.AI;
using NAudio.Wave;
using System.Media;
using System.Timers;
using NVorbis;
using UnityStandardAssets.ImageEffects;

public class SpawnPedParado : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance and flipped on each spawn, so successive spawns across the scene
    /// alternate: false becomes true for a man, then true becomes false for a woman.
    /// </summary>
    public static bool alternouSexo;
    public GameObject modelo;
    public GameObject modeloEmPe;
    public GameObject modeloSentado;
    public TipoAnim tipo;

    private Animator anim;

    /// <summary>
    /// Hashed once per instance so SetInteger avoids string lookups; each hash names the integer
    /// parameter for one TipoAnim value.
    /// </summary>
    readonly int idAnimStandingTalking = Animator.StringToHash("emPeConversando");
    readonly int idAnimStandingAlone = Animator.StringToHash("emPeSozinho");
    readonly int idAnimSittingTalking = Animator.StringToHash("sentadoConversando");
    readonly int idAnimSittingAlone = Animator.StringToHash("sentadoSozinho");
    public enum TipoAnim
    {
        emPeConversando,
        emPeSozinho,
        sentadoConversando,
        sentadoSozinho,
    }

    public bool ehAreaDescoberta;
    /// <summary>
    /// Set once a figure exists; it blocks a second Spawn, and until then it keeps AnimaOuNao from
    /// touching the still-unset models.
    /// </summary>
    private bool temPessoa;

    private void ResetAllAnims()
    {
        this.anim.SetInteger(this.idAnimStandingTalking , -1);
        this.anim.SetInteger(this.idAnimSittingAlone , -1);

        this.anim.SetInteger(this.idAnimSittingTalking , -1);
        this.anim.SetInteger(this.idAnimSittingAlone , -1);
    }

    private void Start()
    {
        if (CyveviaMobileControls.usarPessoasParadasCenario)
        {
            this.Invoke("Spawn" , UnityEngine.Random.Range(0f , 5f));
        }
        else
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Compares straight-line distance to the camera against the shared threshold, with equality
    /// counting as in range.
    /// </summary>
    private void AnimaOuNao()
    {
        if (!this.temPessoa)
            return;

        bool podeAnimar = Vector3.Distance(this.transform.position , CyveviaMobileControls.transformCamera.position) <= MEPAI_Traffic_System_Controller.distanciaPraAtivarAnimatorDosFigurantes;
        this.AlternaEstado3D(this.tipo , podeAnimar);
    }

    /// <summary>
    /// Every activation also rerolls the animation parameter, so while the bystander is in range
    /// each AnimaOuNao tick can pick a new pose.
    /// </summary>
    private void AtivaDesativaRendererAnimado(bool ehPraAtivar)
    {
        this.modelo.SetActive(ehPraAtivar);
        if (ehPraAtivar)
            this.FazAnimacoesAgora();
    }

    private void AtivaDesativaRendererEmPe(bool ehPraAtivar)
    {
        this.modeloEmPe.SetActive(ehPraAtivar);
    }

    private void AtivaDesativaRendererSentado(bool ehPraAtivar)
    {
        this.modeloSentado.SetActive(ehPraAtivar);
    }

    /// <summary>
    /// Exactly one model stays visible: the animated one when ehPraAnimar is true, otherwise the
    /// static variant for tipoAnimacao. Example: sentadoSozinho with ehPraAnimar false hides the
    /// animated and standing models and shows the sitting one.
    /// </summary>
    private void AlternaEstado3D(TipoAnim tipoAnimacao , bool ehPraAnimar)
    {
        this.AtivaDesativaRendererAnimado(ehPraAnimar);

        switch (tipoAnimacao)
        {
            case TipoAnim.sentadoConversando:
                this.AtivaDesativaRendererEmPe(false);
                this.AtivaDesativaRendererSentado(!ehPraAnimar);
                break;
            case TipoAnim.sentadoSozinho:
                this.AtivaDesativaRendererEmPe(false);
                this.AtivaDesativaRendererSentado(!ehPraAnimar);
                break;
            case TipoAnim.emPeConversando:
                this.AtivaDesativaRendererEmPe(!ehPraAnimar);
                this.AtivaDesativaRendererSentado(false);
                break;
            case TipoAnim.emPeSozinho:
                this.AtivaDesativaRendererEmPe(!ehPraAnimar);
                this.AtivaDesativaRendererSentado(false);
                break;
        }
    }

    private void Spawn()
    {
        if (this.temPessoa)
            return;

        if (!CyveviaMobileControls.usarPessoasNoCenario)
            return;

        // When it rains, spots marked as uncovered get no bystander at all.
        if (CyveviaMobileControls.TahChovendo)
        {
            if (this.ehAreaDescoberta)
                return;
        }

        GameObject container = new GameObject("figurante");
        if (container != null)
        {
            this.temPessoa = true;
            // The container sits exactly on the spawn point with no local offset or rotation, so
            // the models inherit its placement.
            container.transform.SetParent(this.transform);
            container.transform.localPosition = Vector3.zero;
            container.transform.localRotation = Quaternion.identity;

            alternouSexo = !alternouSexo;

            VozesPassageiros.Sexo tipoNovoFigurante = VozesPassageiros.Sexo.Homem;

            if (alternouSexo)
            {
                tipoNovoFigurante = VozesPassageiros.Sexo.Homem;
            }
            else
            {
                tipoNovoFigurante = VozesPassageiros.Sexo.Mulher;
            }

            switch (tipoNovoFigurante)
            {
                case VozesPassageiros.Sexo.Homem:
                    // One random index is used for all three arrays so the variants come from the
                    // same set; the standing and sitting arrays must be at least as long as the
                    // animated one. Integer Range excludes the upper bound.
                    int id1 = UnityEngine.Random.Range(0 , PeopleContainer.instance.homensFigurantes.Length);
                    this.modelo = Instantiate(PeopleContainer.instance.homensFigurantes[id1] , container.transform);
                    this.modeloEmPe = Instantiate(PeopleContainer.instance.homensEmPe[id1] , container.transform);
                    this.modeloSentado = Instantiate(PeopleContainer.instance.homensSentados[id1] , container.transform);
                    break;
                case VozesPassageiros.Sexo.Mulher:
                    int id2 = UnityEngine.Random.Range(0 , PeopleContainer.instance.mulheresFigurantes.Length);
                    this.modelo = Instantiate(PeopleContainer.instance.mulheresFigurantes[id2] , container.transform);
                    this.modeloEmPe = Instantiate(PeopleContainer.instance.mulheresEmPe[id2] , container.transform);
                    this.modeloSentado = Instantiate(PeopleContainer.instance.mulheresSentados[id2] , container.transform);
                    break;
            }

            if (this.modeloSentado != null)
            {
                // Raises only the sitting variant by half a unit on its local Y axis, keeping X
                // and Z.
                this.modeloSentado.transform.localPosition = new Vector3(this.modeloSentado.transform.localPosition.x , this.modeloSentado.transform.localPosition.y + 0.5f , this.modeloSentado.transform.localPosition.z);
            }

            if (this.modelo != null)
            {
                this.anim = this.modelo.GetComponent<Animator>();
            }
            else
            {
                if (Zebug.Zebugar)
                    Zebug.LogError("Deu ruim ao configurar o modelo 3D da pessoa parada!");
            }

            // The first check runs at once; the random 0.5–1.5 s period keeps bystanders spawned
            // together from all re-checking on the same frames.
            this.InvokeRepeating("AnimaOuNao" , 0f , UnityEngine.Random.Range(0.5f , 1.5f));
        }
    }

    /// <summary>
    /// Picks a random value for the parameter that matches tipo: 0–4 for most types, 0–22 for
    /// sitting-and-talking. Standing types also turn on root motion.
    /// </summary>
    private void FazAnimacoesAgora()
    {
        switch (this.tipo)
        {
            case TipoAnim.emPeConversando:
                this.anim.SetInteger(this.idAnimStandingTalking , UnityEngine.Random.Range(0 , 5));
                this.anim.applyRootMotion = true;
                break;
            case TipoAnim.emPeSozinho:
                this.anim.SetInteger(this.idAnimStandingAlone , UnityEngine.Random.Range(0 , 5));
                this.anim.applyRootMotion = true;
                break;
            case TipoAnim.sentadoConversando:
                this.anim.SetInteger(this.idAnimSittingTalking , UnityEngine.Random.Range(0 , 23));
                break;
            case TipoAnim.sentadoSozinho:
                this.anim.SetInteger(this.idAnimSittingAlone , UnityEngine.Random.Range(0 , 5));
                break;
        }
    }
}
