/*
 * Fires named animator triggers on start, pointer click and trigger-collider enter and exit.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;

/// <summary>
/// Attach this component to your existing game object that triggers the animation.
/// </summary>
public class AnimTrigger : MonoBehaviour, IPointerClickHandler
{
    [FormerlySerializedAs("animName")] public string onStartTrigger;
    public string onClickTrigger;
    public string onTriggerEnter;
    public string onTriggerExit;

    public Animator target;

    private void Awake()
    {
        // A target set in the inspector wins; otherwise this object's Animator is used, so the
        // triggers can drive another object's animator.
        if(target == null)
        {
            target = GetComponent<Animator>();
        }
    }

    // Use this for initialization
    private void Start()
    {
        Trigger(onStartTrigger);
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

    void Trigger(string t)
    {
        // A null or empty name means that event is unused.
        if (!string.IsNullOrEmpty(t))
        {
            target.SetTrigger(t);
        }
    }
}
