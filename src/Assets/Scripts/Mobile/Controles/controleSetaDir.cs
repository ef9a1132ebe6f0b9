/*
 * Lets an on-screen arrow steer by writing 1 to CyveviaMobileControls.inputVolanteTemp while
 * pressed and 0 on release. It does this through PointerDown and PointerUp entries added to the
 * image's EventTrigger in Start. The arrow deactivates its own GameObject whenever it is enabled
 * while the chosen control scheme isn't setasNaTela.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;

public class controleSetaDir : MonoBehaviour
{
    private Graphic ctrlSetaDir;
	
	void Start (){
        ctrlSetaDir = GetComponent<Image> ();
        InitEventsSystem();
	}

	/// <summary>
	/// OnEnable runs before Start, so when the scheme differs the object is deactivated before
	/// Start. Start, and with it the handler registration, then waits until the object is active
	/// again.
	/// </summary>
	void OnEnable(){
		if(CyveviaMobileControls.tipoControleEscolhido != CyveviaMobileControls.tdsControles.setasNaTela){
			this.gameObject.SetActive(false);
		}
	}

    void InitEventsSystem(){
        EventTrigger trigger = ctrlSetaDir.gameObject.GetComponent<EventTrigger> ();
        if (trigger == null) {
            trigger = ctrlSetaDir.gameObject.AddComponent<EventTrigger> ();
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
        CyveviaMobileControls.inputVolanteTemp = 1f;
    }

    public void ReleaseEvent (BaseEventData eventData){
		// The value is shared with other controls, so release centres steering whoever set it.
		CyveviaMobileControls.inputVolanteTemp = 0f;
    }
}
