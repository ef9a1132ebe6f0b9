// Stand-in for the Unity engine (UnityEngine): UnityEngine.EventSystems (UIBehaviour, BaseEventData, EventTrigger). Not Unity's code.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }

    public class BaseEventData { }

    public enum EventTriggerType
    {
        PointerDown = 2, PointerUp, PointerClick
    }

    // the host fires an event by invoking the callbacks of the entries with that eventID
    public class EventTrigger : MonoBehaviour
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable] public class Entry { public EventTriggerType eventID = EventTriggerType.PointerClick; public TriggerEvent callback = new TriggerEvent(); }
        List<Entry> list = new List<Entry>();
        public List<Entry> triggers { get => list; set => list = value; }
    }
}
