/*
 * Maps an on-screen brake pedal to the static brake value: -1 while a pointer is held on the image
 * and 0 once released. Start wires PointerDown and PointerUp entries into the image's
 * EventTrigger, creating the component and its list when needed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;

public class Brake : MonoBehaviour
{
    private Graphic brakePedal;
    /// <summary>
    /// Negative while pressed, unlike Accelerator's positive throttle, and unsmoothed, so it jumps
    /// straight between -1 and 0.
    /// </summary>
    public static float brake;

    void Start (){
        brakePedal = GetComponent<Image> ();
        InitEventsSystem();
	}


    void InitEventsSystem(){
        // Reuses a trigger already on the GameObject and appends to its entries, so any entries
        // set up beforehand keep firing.
        EventTrigger trigger = brakePedal.gameObject.GetComponent<EventTrigger> ();
        if (trigger == null) {
            trigger = brakePedal.gameObject.AddComponent<EventTrigger> ();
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
        brake = -1f;
    }

    public void ReleaseEvent (BaseEventData eventData){
        brake = 0f;
    }
}
