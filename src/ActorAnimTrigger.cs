using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;

/// <summary>
/// Attach this component to your existing game object that triggers the animation.
/// </summary>
public class ActorAnimTrigger : MonoBehaviour, IPointerClickHandler, IClonableBehaviour
{
    [FormerlySerializedAs("animName")] public string onStartTrigger;
    public string onClickTrigger;
    public string onTriggerEnter;
    public string onTriggerExit;

    /// <summary>
    /// Unlike AnimTrigger, onStartTrigger is never fired here.
    /// </summary>
    void Start()
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Trigger(onClickTrigger);
    }

    public void OnTriggerEnter(Collider other)
    {
        Trigger(onTriggerEnter);
    }

    public void OnTriggerExit(Collider other)
    {
        Trigger(onTriggerExit);
    }

    /// <summary>
    /// An empty or null trigger name is skipped, so an unset field makes that event do nothing.
    /// </summary>
    void Trigger(string t)
    {
        if (!string.IsNullOrEmpty(t))
        {
            GetComponent<Animator>().SetTrigger(t);
        }
    }

    /// <summary>
    /// Adds a fresh component and copies the trigger names to the clone.
    /// </summary>
    public MonoBehaviour CopyTo(GameObject obj)
    {
        ActorAnimTrigger t = obj.AddComponent<ActorAnimTrigger>();
        t.onStartTrigger = onStartTrigger;
        t.onClickTrigger = onClickTrigger;
        t.onTriggerEnter = onTriggerEnter;
        t.onTriggerExit = onTriggerExit;
        return t;
    }
}
