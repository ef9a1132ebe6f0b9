/*
 * PC overlay canvas that is shown only while Alt is held. Its buttons forward to the bus
 * controller singleton and to the CyveviaMobileControls found in the scene. Releasing Alt hides
 * the canvas and closes every submenu, and while the canvas is visible the volume slider follows
 * the configured volume. Control buttons switch between the VPStandardInputCyvevia keyboard script
 * and the VPDeviceInput wheel script. Start applies a saved wheel choice and hides paid buttons
 * when the access check fails. Pause toggles a console whose open state is static.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VehiclePhysics;
using UnityEngine.UI;

public class CyveviaCanvasPC : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null once this canvas is gone.
    /// </summary>
    public static CyveviaCanvasPC instance;
    public Canvas canvas;

    public GameObject objConsole;
    /// <summary>
    /// Static, so the console state outlives this object; Update hides objConsole whenever the flag
    /// is false.
    /// </summary>
    public static bool consoleAtivo = false;

    //criados no editor, usados aqui - eh so pra simular os botoes tocarem a animacao custom e nao as dedicadas na style da\o
    public GameObject[] btsCustomAnim;

    public Slider sliderVolume;
    public GameObject canvasPCGeral;

    public Sprite imgBotaoNormal, imgBotaoAtivado;
    /// <summary>
    /// Submenus that ResetaMenus closes together.
    /// </summary>
    public GameObject[] tdsMenusAbertos;
    public GameObject menuControles, menuAjustesBusao;

    private CyveviaMobileControls scriptCyveviaMobileCtrl;
    /// <summary>
    /// Filled only by TentaAcharScriptTecladoEVolante, which runs from the wheel path; until then
    /// the keyboard switch helper finds both null and changes nothing.
    /// </summary>
    private VPStandardInputCyvevia scriptControleVPPCyveviaTeclado;
    private VPDeviceInput scriptControleVolante;

    public GameObject[] botoesDeCoisasPagas;

    public void ClicouTelemetria()
    {
        Cyvevia.CYVEVIAControlesBus.instance.ClicouTelemetria();
    }


    public void ClicouAnimacaoCustom(int id)
    {
        Cyvevia.CYVEVIAControlesBus.instance.FazAnimacoesCustomAnim(id);
    }


    IEnumerator CapturaScreenshotComDelay()
    {
        // Canvases are hidden for half a second before the capture so the UI stays out of the
        // frame. The second wait keeps them hidden while Unity takes the shot, which it does at
        // the end of a frame.
        CyveviaMobileControls.MostraEscondeTodosCanvas(false);
        yield return new WaitForSeconds(0.5f);

        try
        {
            // The file name is the local time in yyyyMMdd-HHmmss form.
            string datinha = System.DateTime.Now.ToString("yyyyMMdd-HHmmss");

            ScreenCapture.CaptureScreenshot(ProtonPaths.pastaScreenshots +"/"+ datinha + ".png");
        }
        catch { }

        yield return new WaitForSeconds(0.5f);

        CyveviaMobileControls.MostraEscondeTodosCanvas(true);

        yield return null;
    }

    public void ClicouDicaDoDia()
    {
        CyveviaMobileControls.instance.clicouMostrarDica();
    }

    public void ClicouScreenshot(bool eh360)
    {
        if (eh360) //as cameras 360 que eu fiz na versao antiga do mapa da SP trespontozero fotografam em outro momento sozinhas
            CyveviaMobileControls.CapturaScreenshot(true);
        else
        {
            StartCoroutine(CapturaScreenshotComDelay());
        }




    }

    public void ClicouTravaDiferencial()
    {
        Cyvevia.CYVEVIAControlesBus.instance.ClicouTravaDiferencial();
    }

    public void ClicouLimpadores(bool eho2)
    {
        Cyvevia.CYVEVIAControlesBus.instance.ClicouLimpadores(eho2);
    }

    public void ClicouLimpadoresRapidos(bool eho2)
    {
        Cyvevia.CYVEVIAControlesBus.instance.ClicouLimpadoresRapidos(eho2);
    }

    public void TocaJanelasPassageiros()
    {
        Cyvevia.CYVEVIAControlesBus.instance.ClicouAbrirJanelasAWBK();
        Cyvevia.CYVEVIAControlesBus.instance.ClicouAbrirJanelasAWFR();
    }

    public void TocaJanelasMotorista()
    {
        Cyvevia.CYVEVIAControlesBus.instance.ClicouAbrirJanelasAWD();
    }

    public void TocaTampoesTeto()
    {
        Cyvevia.CYVEVIAControlesBus.instance.ClicouAbrirTampoesAEM1();
    }

    public void TocaParasol()
    {
        Cyvevia.CYVEVIAControlesBus.instance.ClicouAbrirParasolASU();
    }



    void Update()
    {
        // The Alt state is read once per frame and drives the FPS display, the canvas visibility
        // and the slider sync below.
        bool tahSegurandoAlt = CyveviaMobileControls.apertandoAlt;

        FPSDisplayNovo.mostrarFPSNovoPqDoAlt = tahSegurandoAlt;


        if (Input.GetKeyUp(KeyCode.Pause))
        {
            clicouConsole();
        }

        if (canvasPCGeral.activeInHierarchy)
        {
            if (!tahSegurandoAlt)
            {
                // Hiding the canvas closes all submenus, so the next Alt press opens it with no
                // submenu showing.
                canvasPCGeral.SetActive(false);
                ResetaMenus();
            }
        }
        else
        {
            if (tahSegurandoAlt)
            {
                canvasPCGeral.SetActive(true);
            }
        }

        if ((!consoleAtivo) && objConsole.activeInHierarchy)
        {
            objConsole.SetActive(false);
        }

        if (tahSegurandoAlt)
        {
            // The slider follows the configured volume while it is visible, so changes made
            // elsewhere show up.
            sliderVolume.value = CyveviaMobileControls.volumeConfigurado;
        }
    }

    /// <summary>
    /// Deactivates every listed menu except menosEsse, so a toggle button can keep its own menu and
    /// then flip it.
    /// </summary>
    void ResetaMenus(GameObject menosEsse = null)
    {
        foreach (GameObject uHum in tdsMenusAbertos)
        {
            if (uHum != menosEsse)
            {
                uHum.SetActive(false);
            }
        }
    }

    public void AtivaControleVolanteNoStartup()
    {
        // Only the two wheel choices act here; any other saved control type leaves the inputs as
        // they are.
        switch (CyveviaMobileControls.tipoControleEscolhido)
        {
            case CyveviaMobileControls.tdsControles.volanteLogitech:
                clicouBotaoControleVolante(0);
                break;
            case CyveviaMobileControls.tdsControles.volanteThrustmaster:
                clicouBotaoControleVolante(1);
                break;
        }
    }

    void Awake()
    {
        instance = this;

        scriptCyveviaMobileCtrl = (CyveviaMobileControls)GameObject.FindObjectOfType(typeof(CyveviaMobileControls));

        if (scriptCyveviaMobileCtrl == null && Zebug.Zebugar) Zebug.LogError("CanvasPC nao achou o CyveviaMobileControls na cena!!!");

        ResetaMenus();
    }

    // Use this for initialization
    void Start()
    {
        AtivaControleVolanteNoStartup();

        BloqueiaControlesPagos();
    }

    /// <summary>
    /// Hides every paid-feature button unless ProtonConstantes reports collaborator or
    /// free-with-more-ads mode.
    /// </summary>
    void BloqueiaControlesPagos()
    {
        if (!ProtonConstantes.EhColaboradorOuModoFreeComMaisAds())
        {

            foreach (GameObject bunda in botoesDeCoisasPagas)
            {
                bunda.SetActive(false);
            }
        }
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void sliderVolumeAlterou()
    {
        CyveviaMobileControls.volumeConfigurado = sliderVolume.value;
        CyveviaMobileControls.instance.AtualizaVolume();//temVerificacoesLaQueSePerdem - ele eh o volume master e isso eh um slider importante pra nao zoar o som!!!
    }

    public void clicouBotaoRelatorio()
    {
        scriptCyveviaMobileCtrl.MostrarRelatorioFinalDaViagem();
    }

    public void clicouBotaoControles()
    {
        ResetaMenus(menuControles);
        // ResetaMenus skipped this menu, so the click toggles it: an open menu closes and a closed
        // one opens.
        menuControles.SetActive(!menuControles.activeInHierarchy);
    }

    public void clicouBotaoAjustesBusao()
    {
        ResetaMenus(menuAjustesBusao);
        menuAjustesBusao.SetActive(!menuAjustesBusao.activeInHierarchy);
    }

    public void clicouBotaoControleTeclado()
    {
        TentaDesativarScriptVolanteEAtivarTecladoVPP();
        scriptCyveviaMobileCtrl.EscolhaControlesAlterou((int)CyveviaMobileControls.tdsControles.teclado);
        ResetaMenus();
    }

    public void clicouBotaoControleMouse()
    {
        TentaDesativarScriptVolanteEAtivarTecladoVPP();
        // The mouse and numeric keypad buttons pass the raw ids 5 and 6, not tdsControles members.
        scriptCyveviaMobileCtrl.EscolhaControlesAlterou(5);
        ResetaMenus();
    }

    public void clicouBotaoControleTecladoNumerico()
    {
        TentaDesativarScriptVolanteEAtivarTecladoVPP();
        scriptCyveviaMobileCtrl.EscolhaControlesAlterou(6);
        ResetaMenus();
    }

    public void clicouBotaoControleMouseTeclado()
    {
        TentaDesativarScriptVolanteEAtivarTecladoVPP();
        scriptCyveviaMobileCtrl.EscolhaControlesAlterou((int)CyveviaMobileControls.tdsControles.mouseETeclado);
        ResetaMenus();
    }

    void TentaAcharScriptTecladoEVolante()
    {
        if (scriptControleVPPCyveviaTeclado == null)
            scriptControleVPPCyveviaTeclado = (VPStandardInputCyvevia)GameObject.FindObjectOfType(typeof(VPStandardInputCyvevia));

        if (scriptControleVolante == null)
            scriptControleVolante = (VPDeviceInput)GameObject.FindObjectOfType(typeof(VPDeviceInput));
    }

    /// <summary>
    /// Uses only the cached references. Each half has its own try, so a failure in one does not
    /// block the other.
    /// </summary>
    void TentaDesativarScriptVolanteEAtivarTecladoVPP()
    {
        try
        {
            if (scriptControleVolante != null)
                if (scriptControleVolante.enabled)
                    scriptControleVolante.enabled = false;
        }
        catch { }

        try
        {
            if (scriptControleVPPCyveviaTeclado != null)
                if (!scriptControleVPPCyveviaTeclado.enabled)
                    scriptControleVPPCyveviaTeclado.enabled = true;
        }
        catch { }
    }

    public void clicouBotaoControleVolante(int tipoVolante)
    {
        //0 - logitech g27
        //1 - thrustmaster t500

        if (tipoVolante == 2)
        {
            // The generic wheel (2) goes through the keyboard VPP script, not VPDeviceInput.
            TentaDesativarScriptVolanteEAtivarTecladoVPP();
            scriptCyveviaMobileCtrl.EscolhaControlesAlterou((int)CyveviaMobileControls.tdsControles.volanteGenerico);
        }
        else
        {

            // Searches the scene for each script only if it is not cached yet.
            TentaAcharScriptTecladoEVolante();

            try
            {
                if (scriptControleVPPCyveviaTeclado != null)
                    if (scriptControleVPPCyveviaTeclado.enabled)
                        scriptControleVPPCyveviaTeclado.enabled = false;


                if (scriptControleVolante != null)
                {
                    if (!scriptControleVolante.enabled)
                        scriptControleVolante.enabled = true;

                    // 0 selects the G27 model and 1 the T500RS, and each reports its tdsControles
                    // value to the mobile controls.
                    switch (tipoVolante)
                    {
                        case 0://logitech g27
                            scriptControleVolante.deviceModel = VPDeviceInput.DeviceModel.LogitechG27;
                            scriptCyveviaMobileCtrl.EscolhaControlesAlterou((int)CyveviaMobileControls.tdsControles.volanteLogitech);
                            break;

                        case 1://thrustmaster
                            scriptControleVolante.deviceModel = VPDeviceInput.DeviceModel.TrustmasterT500RS;
                            scriptCyveviaMobileCtrl.EscolhaControlesAlterou((int)CyveviaMobileControls.tdsControles.volanteThrustmaster);
                            break;
                    }


                }


            }
            catch
            {
                // Any exception while switching falls back to the keyboard script.
                TentaDesativarScriptVolanteEAtivarTecladoVPP();
            }

            try
            {
                // Second guard: if the wheel script ended up disabled, keyboard input is restored.
                if (scriptControleVolante != null)
                    if (!scriptControleVolante.enabled)
                        TentaDesativarScriptVolanteEAtivarTecladoVPP();
            }
            catch { }


        }

        // Every path ends by closing the submenus.
        ResetaMenus();
    }

    public void clicouBotaoControleSensibilidade()
    {
        scriptCyveviaMobileCtrl.AtivaDesativaDropdownControles();
        ResetaMenus();
    }

    public void clicouTempoEClima()
    {
        scriptCyveviaMobileCtrl.MostraOcultaControlesEnviro();
        ResetaMenus();
    }

    public void clicouSalvarJogo()
    {
        scriptCyveviaMobileCtrl.ClicouSaveGame();
        ResetaMenus();
    }

    public void clicouCarregarJogo()
    {
        scriptCyveviaMobileCtrl.BotaoCarregarSaves();
        ResetaMenus();
    }

    public void clicouConsole()
    {
        // Flips the static flag and the console object together.
        consoleAtivo = !consoleAtivo;
        objConsole.SetActive(consoleAtivo);
    }

    public void clicouLetreiro()
    {
        scriptCyveviaMobileCtrl.CliqueBotaoExtras();
        ResetaMenus();
    }

    public void clicouBancoMotorista()
    {
        scriptCyveviaMobileCtrl.CliqueBotaoAjusteBancoMotorista();
        ResetaMenus();
    }

    public void clicouSair()
    {
        // Menus are closed before BotaoSair runs, as clicouHome does before BotaoHome.
        ResetaMenus();
        scriptCyveviaMobileCtrl.BotaoSair();
    }

    public void clicouHome()
    {
        ResetaMenus();
        scriptCyveviaMobileCtrl.BotaoHome();
    }



}
