/*
 * Turns an on-screen accelerator image into a 0–1 throttle in the static acceleration field. Start
 * registers pointer-down and pointer-up handlers on the image's EventTrigger. When
 * CyveviaMobileControls.suavizarAceleracao is off, the handlers write 1 or 0 directly. When it is
 * on, they only set taPisando, and Update eases the value toward that target each frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;

public class Accelerator : MonoBehaviour
{
    private Graphic accelerator;
    public static float acceleration;

	float movementRate = 0.85f;
    float autoCenterRate = 2.0f;
	
	bool taPisando;
	float tempValue;

    void Start (){
        accelerator = GetComponent<Image> ();
        InitEventsSystem();
	}


    /// <summary>
    /// Reuses an EventTrigger already on the object and appends to its entries, so entries
    /// configured elsewhere stay in place.
    /// </summary>
    void InitEventsSystem(){
        EventTrigger trigger = accelerator.gameObject.GetComponent<EventTrigger> ();
        if (trigger == null) {
            trigger = accelerator.gameObject.AddComponent<EventTrigger> ();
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
		private void Update()
		{
			if (CyveviaMobileControls.suavizarAceleracao){
				//aplica aceleracao baseado em booleanos dos eventos abaixo
				if(taPisando){
					// The raw target is written first so the branches below can compare against
					// it; it is then overwritten with the smoothed value.
					acceleration = 1f;
				}else{
					acceleration = 0f;
				}
	

				if(Mathf.Abs(acceleration) < 0.9f)
				{
					// A released pedal decays at 2 per second, so full throttle falls to 0 in 0.5
					// s.
					tempValue = Mathf.MoveTowards(tempValue, 0, autoCenterRate * Time.deltaTime);
				}
				else if(Mathf.Sign(tempValue) == Mathf.Sign(acceleration))
				{
					// Mathf.Sign(0) is 1, so from rest a held pedal takes this branch: at 0.85 per
					// second, tempValue reaches 1 after about 1.18 s.
					tempValue = Mathf.MoveTowards(tempValue, Mathf.Sign(acceleration), movementRate * Time.deltaTime);
				}
				else
				{
					tempValue = Mathf.MoveTowards(tempValue, Mathf.Sign(acceleration), (autoCenterRate + movementRate) * Time.deltaTime);
				}
				acceleration = tempValue;
			}
		}
		
    public void PressEvent (BaseEventData eventData){
			if (CyveviaMobileControls.suavizarAceleracao){
				taPisando = true;
			}else{
				acceleration = 1f;
			}
    }

    public void ReleaseEvent (BaseEventData eventData){
			if (CyveviaMobileControls.suavizarAceleracao){
				taPisando = false;
			}else{
				acceleration = 0f;
			}
    }
}
