/*
 * Animates one bus door and mirrors its state to the bus controller. An outside call to
 * SetPodeAnimar opens a seven second window. During that window, Update copies tahAberta into this
 * door's open flag on the controller, switches the door light and eases every leaf transform
 * toward its open or closed local rotation. Outside the window the leaves stay where they stopped.
 * The air conditioning sound object is still updated every frame from the door state and the
 * controller's two AC flags.
 */
using UnityEngine;
using Cyvevia;

public class CYVEVIACadaPortaBus : MonoBehaviour
{

    //Serve para os efeitos de animacao das portas ajudando o script de controles do onibus

    public enum idPorta
    {
        R1,//lado direito
        R2,
        R3,
        R4,
        R5,
        R6,
        L1,//Lado esquerdo bem invertido da real....
        L2,
        L3,
        L4,
        L5,
        L6
    }

    /// <summary>
    /// Chooses which of the controller's R1open to L6open flags this door writes.
    /// </summary>
    public idPorta tipoPorta;

    public bool ehEntrada;
    public bool ehSaida;

    public bool veioDoBlender = true;//coisa relacionada a como o modelo vem de programa que nao eh do mod
    public bool veioDoMod000 = false;//ehh eu sei que eh de coisa feia, algum dia so tunar os onibus pra deixar tudo na mesma escala e com os mesmo padroes - mas algum dia...
    /// <summary>
    /// Fixed X angle that Blender leaves keep in both the open and the closed target.
    /// </summary>
    float rotacaoXpadrao = -90;


    public GameObject luzDaPorta;
    public bool temLuzDaPorta = false;

    public Transform[] objPortaFolha1;
    public Transform[] objPortaFolha2;

    public enum tipoAnimacaoPorta
    {
        pivot90graus, deslizante
    }
    public tipoAnimacaoPorta tipoAnim;

    /// <summary>
    /// Open angle in degrees. It is applied on Y for Blender and veioDoMod000 leaves and on Z for
    /// all others.
    /// </summary>
    public float grausGirarFolha1;
    public float grausGirarFolha2;

    /// <summary>
    /// Nothing here assigns these, so both stay 0 and a closed Blender leaf targets (-90, 0, 0).
    /// </summary>
    float rotacaoYpadrao;
    float rotacaoZpadrao;

    public bool tahAberta = false;
    Quaternion targetRotF1;
    Quaternion targetRotF2;

    /// <summary>
    /// A Slerp rate per second, not a duration. At 0.8 and 60 fps each frame covers about 1.3% of
    /// the remaining angle, so the leaf approaches the target without ever reaching it exactly.
    /// </summary>
    public float tempoAberturaF1 = 0.8f;
    public float tempoAberturaF2 = 0.8f;

    /// <summary>
    /// Name passed to Invoke; it must match the CancelaPodeAnimar method name.
    /// </summary>
    private readonly string strFuncaoCancelaPodeAnimar = "CancelaPodeAnimar";

    public CYVEVIAControlesBus scriptCyveviaControlesBus;

    public bool podeAnimar = false;//fica true por segundos dependendo da porta, se for mais lenta fica animando por mais tempo
    public bool animaAbrindo = false;
    public bool temSomArCondicionadoNaPorta;
    public GameObject audioArCondicionadoNaPorta;//	aqui tem que ter o objeto que eh o som

    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawCube(transform.position, new Vector3(0.3f, 0.3f, 0.3f));
    }

    /// <summary>
    /// Caches whether the optional light and AC sound objects exist, so Update can skip them.
    /// </summary>
    void Start()
    {
        //eh armazenado prontamente porque ele eh true e started ao mesmo tempo que meu script - por isso testa aqui
        temLuzDaPorta = luzDaPorta != null;

        temSomArCondicionadoNaPorta = audioArCondicionadoNaPorta != null;
    }

    void Awake()
    {
        // Takes the first CYVEVIAControlesBus found in the scene, not necessarily this door's bus,
        // when none is assigned in the editor.
        if (scriptCyveviaControlesBus == null)
            scriptCyveviaControlesBus = (CYVEVIAControlesBus)GameObject.FindObjectOfType(typeof(CYVEVIAControlesBus));
    }

    //eh chamado por fora pra comecar a animacao
    public void SetPodeAnimar()
    {
        // CancelInvoke clears every pending Invoke on this behaviour, so a repeated call restarts
        // the seven second window and an earlier timer cannot end it.
        CancelInvoke();
        podeAnimar = true;
        Invoke(strFuncaoCancelaPodeAnimar, 7);
    }

    //faz parar de animar depois de um tempo
    void CancelaPodeAnimar()
    {
        podeAnimar = false;
    }

    // Update is called once per frame
    void Update()
    {
        // animaAbrindo follows tahAberta every frame, whether or not animation is running.
        animaAbrindo = tahAberta;

        if (podeAnimar)
        {

            if (temLuzDaPorta)
            {
                try
                {
                    luzDaPorta.SetActive(tahAberta);
                }
                catch
                {

                }
            }



            // There is no default case; every idPorta value has its own branch.
            switch (tipoPorta)
            {
                case idPorta.L1:
                    scriptCyveviaControlesBus.L1open = tahAberta;
                    break;
                case idPorta.L2:
                    scriptCyveviaControlesBus.L2open = tahAberta;
                    break;
                case idPorta.L3:
                    scriptCyveviaControlesBus.L3open = tahAberta;
                    break;
                case idPorta.L4:
                    scriptCyveviaControlesBus.L4open = tahAberta;
                    break;
                case idPorta.L5:
                    scriptCyveviaControlesBus.L5open = tahAberta;
                    break;
                case idPorta.L6:
                    scriptCyveviaControlesBus.L6open = tahAberta;
                    break;
                case idPorta.R1:
                    scriptCyveviaControlesBus.R1open = tahAberta;
                    break;

                case idPorta.R2:
                    scriptCyveviaControlesBus.R2open = tahAberta;
                    break;
                case idPorta.R3:
                    scriptCyveviaControlesBus.R3open = tahAberta;
                    break;
                case idPorta.R4:
                    scriptCyveviaControlesBus.R4open = tahAberta;
                    break;
                case idPorta.R5:
                    scriptCyveviaControlesBus.R5open = tahAberta;
                    break;
                case idPorta.R6:
                    scriptCyveviaControlesBus.R6open = tahAberta;
                    break;


            }

            try
            {
                if (animaAbrindo)
                {

                    for (int i = 0; i < objPortaFolha1.Length; i++)
                    {
                        try
                        {
                            // The model source picks the axis. Blender leaves keep the fixed X and
                            // turn on Y, veioDoMod000 leaves turn on Y from identity, and all
                            // others turn on Z.
                            if (veioDoBlender)
                            {
                                targetRotF1 = Quaternion.Euler(rotacaoXpadrao, grausGirarFolha1, rotacaoZpadrao);
                            }
                            else if (veioDoMod000)
                            {
                                targetRotF1 = Quaternion.Euler(0, grausGirarFolha1, 0);
                            }
                            else
                            {
                                targetRotF1 = Quaternion.Euler(0, 0, grausGirarFolha1);
                            }
                            // Each leaf has its own try, so a null array entry skips only that
                            // leaf.
                            objPortaFolha1[i].localRotation = Quaternion.Slerp(objPortaFolha1[i].localRotation, targetRotF1, tempoAberturaF1 * Time.deltaTime);
                        }
                        catch { }
                    }

                    for (int i = 0; i < objPortaFolha2.Length; i++)
                    {
                        try
                        {
                            if (veioDoBlender)
                            {
                                targetRotF2 = Quaternion.Euler(rotacaoXpadrao, grausGirarFolha2, rotacaoZpadrao);
                            }
                            else if (veioDoMod000)
                            {
                                targetRotF2 = Quaternion.Euler(0, grausGirarFolha2, 0);
                            }
                            else
                            {
                                targetRotF2 = Quaternion.Euler(0, 0, grausGirarFolha2);
                            }
                            objPortaFolha2[i].localRotation = Quaternion.Slerp(objPortaFolha2[i].localRotation, targetRotF2, tempoAberturaF2 * Time.deltaTime);
                        }
                        catch { }
                    }
                }
                else
                {
                    for (int i = 0; i < objPortaFolha1.Length; i++)
                    {
                        try
                        {
                            // Closing ignores veioDoMod000: every non-Blender leaf returns to
                            // identity.
                            if (veioDoBlender)
                            {
                                targetRotF1 = Quaternion.Euler(rotacaoXpadrao, rotacaoYpadrao, rotacaoZpadrao);
                            }
                            else
                            {
                                targetRotF1 = Quaternion.Euler(0f, 0, 0f);
                            }
                            objPortaFolha1[i].localRotation = Quaternion.Slerp(objPortaFolha1[i].localRotation, targetRotF1, tempoAberturaF1 * Time.deltaTime);
                        }
                        catch { }
                    }

                    for (int i = 0; i < objPortaFolha2.Length; i++)
                    {
                        try
                        {
                            if (veioDoBlender)
                            {
                                targetRotF2 = Quaternion.Euler(rotacaoXpadrao, rotacaoYpadrao, rotacaoZpadrao);
                            }
                            else
                            {
                                targetRotF2 = Quaternion.Euler(0f, 0, 0f);
                            }
                            objPortaFolha2[i].localRotation = Quaternion.Slerp(objPortaFolha2[i].localRotation, targetRotF2, tempoAberturaF2 * Time.deltaTime);
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        //dealing with the AC sound

        try
        {
            if (temSomArCondicionadoNaPorta)
            {
                // Runs every frame, outside the podeAnimar window too. The sound is active only
                // while the door is open and either AC flag on the controller is set.
                audioArCondicionadoNaPorta.SetActive(tahAberta && (scriptCyveviaControlesBus.ehPraTocarArCondicionado1 || scriptCyveviaControlesBus.ehPraTocarArCondicionado2));
            }
        }
        catch { }
    }
}
