/*
 * Turns an on-screen arrow image into CyveviaMobileControls.instance.ClicouSeta(direcaoSeta)
 * calls, one per frame while tahApertando is true. Start registers pointer-down and pointer-up
 * handlers. Update also shows or hides the image according to the current MouseOrbitCSHARP camera.
 * With usarVisaoPresa, each release toggles ehPraPrender, so one tap latches the arrow on and the
 * next tap releases it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;

public class ctrlGenericoSetasDirecionais : MonoBehaviour
{
    private Graphic ctrlSeta;
	
	public bool mostrarSoNaCamLivre = true;
	
	/// <summary>
	/// Works as an opt-in: only when it is true in the inspector is it replaced by the global
	/// CyveviaMobileControls.usarVisaoPresa at Start; false stays false.
	/// </summary>
	public bool usarVisaoPresa = true;

	public bool tahApertando;
	
	public int direcaoSeta;
	
	public bool mostrarSoNaCamInterna;
	
	[HideInInspector]
	public bool ehPraPrender;
	
	
	void Update(){
		// Skips the whole frame, visibility updates included, until the controls singleton exists.
		if(CyveviaMobileControls.instance == null)
		{
			return;
		}
		if(mostrarSoNaCamLivre){
			ctrlSeta.enabled = (MouseOrbitCSHARP.CYVEVIA_SelCamera == MouseOrbitCSHARP.ZipoCamera.camExternaLivre);
		}
		
		// Checked after the free-camera test, so if both flags are set this one decides
		// visibility.
		if(mostrarSoNaCamInterna){
			ctrlSeta.enabled = (MouseOrbitCSHARP.CYVEVIA_SelCamera == MouseOrbitCSHARP.ZipoCamera.camInterna);
		}
		
		if(tahApertando){
			CyveviaMobileControls.instance.ClicouSeta(direcaoSeta);
		}
	}
	
	void Start (){
		
		if(usarVisaoPresa){
			usarVisaoPresa = CyveviaMobileControls.usarVisaoPresa;
		}
		
        ctrlSeta = GetComponent<Image> ();
        InitEventsSystem();
	}

    void InitEventsSystem(){
        EventTrigger trigger = ctrlSeta.gameObject.GetComponent<EventTrigger> ();
        if (trigger == null) {
            trigger = ctrlSeta.gameObject.AddComponent<EventTrigger> ();
        }
		
        //Initialize triggers if they are null
        if (trigger.triggers == null) {
            trigger.triggers = new List<EventTrigger.Entry> ();
        }
		
        EventTrigger.Entry entry = new EventTrigger.Entry ();
        EventTrigger.TriggerEvent triggerEvent = new EventTrigger.TriggerEvent ();
        UnityEngine.Events.UnityAction<BaseEventData> callback = new UnityEngine.Events.UnityAction<BaseEventData> (PressEvent);
        triggerEvent.AddListener (callback);
        entry.eventID = EventTriggerType.PointerDown;
        entry.callback = triggerEvent;
        trigger.triggers.Add (entry);
		
        entry = new EventTrigger.Entry ();
        triggerEvent = new EventTrigger.TriggerEvent ();
        callback = new UnityEngine.Events.UnityAction<BaseEventData> (ReleaseEvent);
        triggerEvent.AddListener (callback);
        entry.eventID = EventTriggerType.PointerUp;
        entry.callback = triggerEvent;
        trigger.triggers.Add (entry);
    }
	
    public void PressEvent (BaseEventData eventData){
        tahApertando = true;
    }

    public void ReleaseEvent (BaseEventData eventData){
		
		if(usarVisaoPresa){
			ehPraPrender = !ehPraPrender;
			tahApertando = ehPraPrender;
		}else{
      		    tahApertando = false;
		}
    }
	
}
