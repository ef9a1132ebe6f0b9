/*
 * Drives the static buzinaTocando horn flag from two sources. One is pointer press and release on
 * the on-screen horn image, wired through its EventTrigger in Start. The other is the input button
 * named by CyveviaInputConstants.strHorn, polled in Update. Both write the same flag, so whichever
 * source changes last wins.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;

public class Buzina : MonoBehaviour
{
    private Graphic buzina;
    /// <summary>
    /// Static, so every Buzina instance and every reader share one flag.
    /// </summary>
    public static bool buzinaTocando = false;

    void Start (){
        buzina = GetComponent<Image> ();
        InitEventsSystem();
	}
	
    void InitEventsSystem(){
        EventTrigger trigger = buzina.gameObject.GetComponent<EventTrigger> ();
        if (trigger == null) {
            trigger = buzina.gameObject.AddComponent<EventTrigger> ();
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
  
    private void Update ()
    {
        // GetButtonDown and GetButtonUp are true only on the frame the button changes, so a held
        // button leaves the flag alone. A touch press is therefore not cleared by this polling.
        if (Input.GetButtonDown(CyveviaInputConstants.strHorn))
        {
            if (!buzinaTocando)
            {
                buzinaTocando = true;
            }        
        }
        else
        {
            if (Input.GetButtonUp (CyveviaInputConstants.strHorn) && buzinaTocando)
            {
                buzinaTocando = false;
            }
        }
    } 

    public void PressEvent (BaseEventData eventData){
        buzinaTocando = true;
    }

    public void ReleaseEvent (BaseEventData eventData){
        buzinaTocando = false;
    }
}
