/*
 * Turns Unity's 3D and 2D trigger callbacks into UnityEvents configured per entry in the
 * Inspector. Each callback stores the collider on a shared PhysicsTriggerEventData object and
 * passes it to Execute. Execute invokes every entry whose eventID matches the trigger type, in
 * list order. The 3D and 2D versions of each callback map to the same PhysicsTriggerType.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;


/*! \brief Creates a UnityEvent that is called when OnTriggerEnter(2D), OnTriggerExit(2D) or OnTriggerStay(2D) is called

 Used to call such events from specific scripts, e.g. with parameters as needed by such script
*/
[AddComponentMenu("Physics/Trigger Forwarder")]
public class ForwardTrigger : MonoBehaviour
{
    [System.Serializable]
    public class TriggerEvent : UnityEvent<PhysicsTriggerEventData> { }

    [System.Serializable]
    public class Entry
    {
        public PhysicsTriggerType eventID;
        public TriggerEvent callback = new TriggerEvent();
    }

    public List<Entry> delegates;
    /// <summary>
    /// This object is created lazily and reused for every callback, so later triggers overwrite its
    /// fields. Other and Other2D are set independently, so one of them may still hold a collider
    /// from an earlier event of the other kind.
    /// </summary>
    private PhysicsTriggerEventData physicsTriggerEventData;

    private void Execute(PhysicsTriggerType id, PhysicsTriggerEventData eventData)
    {
        if (delegates != null)
        {
            // Count is read once before the loop, so entries added by a callback during the loop
            // are not invoked this time.
            for (int i = 0, imax = delegates.Count; i < imax; ++i)
            {
                Entry ent = delegates[i];

                if (ent.eventID == id && ent.callback != null)
                {
                    ent.callback.Invoke(eventData);
                }
            }
        }
    }

    private PhysicsTriggerEventData GetPhysicsTriggerEventData()
    {
        if (physicsTriggerEventData == null)
        {
            physicsTriggerEventData = new PhysicsTriggerEventData(gameObject);
        }

        return physicsTriggerEventData;
    }

    private void OnTriggerEnter(Collider other)
    {
        var eventData = GetPhysicsTriggerEventData();
        eventData.Other = other;
        Execute(PhysicsTriggerType.TriggerEnter, eventData);
    }

    private void OnTriggerExit(Collider other)
    {
        var eventData = GetPhysicsTriggerEventData();
        eventData.Other = other;
        Execute(PhysicsTriggerType.TriggerExit, eventData);
    }

    private void OnTriggerStay(Collider other)
    {
        var eventData = GetPhysicsTriggerEventData();
        eventData.Other = other;
        Execute(PhysicsTriggerType.TriggerStay, eventData);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        var eventData = GetPhysicsTriggerEventData();
        eventData.Other2D = other;
        Execute(PhysicsTriggerType.TriggerEnter, eventData);
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        var eventData = GetPhysicsTriggerEventData();
        eventData.Other2D = other;
        Execute(PhysicsTriggerType.TriggerExit, eventData);
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        var eventData = GetPhysicsTriggerEventData();
        eventData.Other2D = other;
        Execute(PhysicsTriggerType.TriggerStay, eventData);
    }
}

/// <summary>
/// Receiver is fixed at construction, while Other and Other2D stay settable so that ForwardTrigger
/// can reuse one instance.
/// </summary>
public class PhysicsTriggerEventData
{
    public PhysicsTriggerEventData(GameObject receiver)
    {
        Receiver = receiver;
    }

    public GameObject Receiver { get; private set; }
    public Collider Other { get; set; }
    public Collider2D Other2D { get; set; }
}
