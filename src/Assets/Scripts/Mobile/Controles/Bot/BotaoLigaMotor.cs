/*
 * Exposes an on-screen engine-start button as the static flag botaoLigaMotorTahApertado, which is
 * true only while a pointer is held on the image. Start hooks pointer-down and pointer-up entries
 * onto the image's EventTrigger, adding the component if it is missing. Both press and release
 * also clear BotaoDesligaMotor.botaoDesligaMotorTahApertado, so a press here clears that flag if
 * it was set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;

public class BotaoLigaMotor : MonoBehaviour
{
	/// <summary>
	/// Holds this button's Image, used only to reach its GameObject for the EventTrigger.
	/// </summary>
	private Graphic accelerator;
    public static bool botaoLigaMotorTahApertado;
    void Start (){
        accelerator = GetComponent<Image> ();
        InitEventsSystem();
	}


    void InitEventsSystem(){
        EventTrigger trigger = accelerator.gameObject.GetComponent<EventTrigger> ();
        if (trigger == null) {
            trigger = accelerator.gameObject.AddComponent<EventTrigger> ();
        }

        //Initialize triggers if they are null
        if (trigger.triggers == null) {
            // A freshly added component may have a null list; creating it here keeps the Add calls
            // below from throwing.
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
        botaoLigaMotorTahApertado = true;
		BotaoDesligaMotor.botaoDesligaMotorTahApertado = false;
    }

    public void ReleaseEvent (BaseEventData eventData){
        botaoLigaMotorTahApertado = false;
		BotaoDesligaMotor.botaoDesligaMotorTahApertado = false;
    }
}
