/*
 * Detects another pedestrian ahead of this one and reports it through
 * scriptMovimento.temGenteNaFrenteAndando. OnTriggerStay collects overlapping colliders while
 * tipoMovimento is not 0. Update tests each collected collider for an active object tagged
 * "CYVEVIAPeds", whose parent is a different person, lying in front. FixedUpdate empties the list
 * before the next physics step refills it, so Update sees only recent contacts. While the person
 * is blocked, LateUpdate flips pulaFrame every 2 seconds, which pauses all three checks for
 * alternate 2-second spans and leaves the last reported value in place.
 */
using System.Collections.Generic;
using UnityEngine;

public class pessoaNaFrente : MonoBehaviour
{
    List<Collider> listaColisores = new List<Collider>();

    public PedsCYVEVIASegueWayPoint scriptMovimento;
    public Passageiros scriptPassageiro;
    public string strTagAtual;

    string strTagBarriga = "BarrigaDoPed";

    //Para pular frames caso estejam numa situação complicada e travada
    bool pulaFrame;

    Transform objPessoaAtual;
    Transform objPessoaNaFrente;

    public bool ehPraParar;

    float temporizador;


    void Awake()
    {
        if (!scriptPassageiro || !scriptMovimento)
        {
            if (Zebug.Zebugar)
            {
                Zebug.LogError("Faltou configurar o script na pessoa " + transform.parent.gameObject.name);
            }
        }

        strTagAtual = "CYVEVIAPeds";
        // The trigger sits on a child of the person, so the parent transform is the body whose
        // facing and position are compared.
        objPessoaAtual = transform.parent;
    }

    void OnTriggerStay(Collider c)
    {
        if (pulaFrame)
            return;

        if (scriptMovimento.tipoMovimento != 0)
        {
            if (!listaColisores.Contains(c))
                listaColisores.Add(c);
        }
    }

    void FixedUpdate()
    {
        if (pulaFrame)
            return;

        if (scriptMovimento.tipoMovimento != 0)
        {
            //Some apenas os colisores que estiveram na área, pois "Tag" e "Transform" mantém-se na memória mesmo depois que a GO é disabled
            listaColisores.Clear();
        }
    }

    void LateUpdate()
    {
        if (ehPraParar)
        {
            // The timer only runs while the person is blocked. After more than 2 seconds it resets
            // and pulaFrame flips.
            temporizador += Time.deltaTime;

            if (temporizador > 2)
            {
                temporizador = 0;

                pulaFrame = !pulaFrame;
            }
        }
    }

    void Update()
    {
        if (pulaFrame)
            return;

        if (scriptMovimento.tipoMovimento == 0) return;

        ehPraParar = false;

        foreach (Collider c in listaColisores)
        {
            // If reading a collider throws, the empty catch moves on to the next collider.
            try
            {
                objPessoaNaFrente = c.transform.parent;

                // activeInHierarchy and CompareTag filter out disabled people whose colliders are
                // still listed. The parent check skips this person's own colliders.
                if (c.gameObject.activeInHierarchy && c.gameObject.CompareTag(strTagAtual) && objPessoaNaFrente != objPessoaAtual)
                {

                    Vector3 forward = objPessoaAtual.TransformDirection(Vector3.forward);
                    Vector3 toOther = objPessoaNaFrente.position - objPessoaAtual.position;
                    float distt = 0;


                    // The dot product of the forward axis and the unit direction is the cosine of
                    // the angle between them. A passenger who is getting off stops only for
                    // someone within about 26 degrees straight ahead (cosine above 0.9); others
                    // stop for anyone in the front half (cosine above 0).
                    if (scriptPassageiro.vaiDescer)
                    {
                        distt = .9f;
                    }
                    else
                    {
                        distt = .0f;
                    }

                    if (Vector3.Dot(forward, toOther.normalized) > distt)
                    {
                        ehPraParar = true;
                        break;
                    }


                }//end if
            }
            catch
            {
            }
        }//end foreach

        scriptMovimento.temGenteNaFrenteAndando = ehPraParar;

    }//end update
}
