/*
 * Runs a slideshow that every 5 seconds shows the next image on two RawImages with a caption from
 * the English or Portuguese text array, chosen by the idioma pref in Awake. Once the slides run
 * past idMensagemMax, or when the support button is pressed, it calls
 * ProtonConstantes.clicouBotaoColaborar and shows a message box whose OK button returns to scene
 * 0.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using XenStudio.UI;

public class cenaComprasAntes1 : MonoBehaviour
{

    private bool ehEng = true;
    
    public Text textoAviso;
    public Text textoColaborar;
    public Text textoVoltarHome;
    public RawImage img;
    public RawImage img2;
    public Texture2D[] imagens;
    public int idMensagemMax = 10;
    private int idMensagemAtual = -1;
    public string[] txtENG;
    public string[] txtPTB;

    void AtualizaImagem()
    {
        idMensagemAtual++;
        // With idMensagemMax 10 this fires on the eleventh call, about 50 seconds in, and
        // execution continues to the lookup below with index 10.
        if (idMensagemAtual > idMensagemMax - 1)
        {
            clicouColaborar();
        }
        try
        {
            img.texture = imagens[idMensagemAtual];
            img2.texture = imagens[idMensagemAtual];
            if (ehEng)
            {
                textoAviso.text = txtENG[idMensagemAtual];
            }
            else 
            {
                textoAviso.text = txtPTB[idMensagemAtual];
            }
        }
        catch 
        {
            // Any failed lookup, such as an index past an array's end, resets the counter so the
            // next call starts again at slide 0.
            idMensagemAtual = -1;
        }
    }
    
    
    // Use this for initialization
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The first call runs immediately, so slide 0 appears at once; Awake has already set ehEng
        // by then.
        InvokeRepeating("AtualizaImagem",0f,5);
    }

    void Awake()
    {
        
        string lang = CyveviaPrefs.GetString("idioma", "en-US");
        // Only the exact string en-US selects English; any other value uses txtPTB.
        if (lang == "en-US")
        {
            ehEng = true;
        }
        else
        {
            ehEng = false;
        }
        AplicaTraducao(lang);
    }

    void AplicaTraducao(string lang)
    {
        try
        {
            // For other languages the button texts keep the values set in the scene.
            if (lang.Equals("en-US"))
            {
                try
                {
                    textoColaborar.text = "I agree, love this and wanna support it!";
                    textoVoltarHome.text = "Maybe later...";
                }
                catch
                {

                }
            }
        }
        catch
        {
        }
    }

    public void clicouVoltar()
    {
        SceneManager.LoadScene(0);
    }

    public void clicouColaborar()
    {
        ProtonConstantes.clicouBotaoColaborar(true);
        MostraMsgProSite();
    }

    private void MostraMsgProSite()
    {
        var msg = "";
        if (ehEng)
        {
            msg = "Please go to www.bussim.example to support us!";
        }
        else 
        {
            msg = "Por favor, acesse www.bussim.example para ver as formas de apoio!";
        }
        
        EasyMessageBox.Show(msg,
                    btnOkText: "OK",
                    defaultLayout: MessageLayout.Horizontal,
                    btnOk: Buttons.Button1,                    
                    animType: InAnimationTypes.Popup,
                    multipleCallBehaviour: MultipleCallBehaviours.ShowNewInstance,
                    dragBehaviour: DragTypes.TitleOnly,
                    btnOkClick: () =>
                    {
                        SceneManager.LoadScene(0);
                        return;
                    });

        
    }




}
