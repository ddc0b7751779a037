using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// This script allows the user to trigger a Particle System by
/// clicking on a GUI object. It senses the user's click by implementing
/// the IPointerClickHandler interface. Attach this script to the object
/// that you want the user to click on to play the particle system.
/// </summary>
[RequireComponent(typeof(Collider))]
public class PlayParticleSystemOneShotOnClick : MonoBehaviour, IPointerClickHandler
{
    //assign this particle system manually or it will grab the first one within the same object
    public ParticleSystem ParticleSystemToTrigger;

    //triggers the particle systems of all child objects
    public bool TriggerChildren;

	ParticleSystem[] SystemsInChildren;

	public void Start()
    {
        if (ParticleSystemToTrigger != null)
        {
            // Only an assigned system has playOnAwake cleared here; one found later on this object
            // by OnClick keeps its own setting and may already have played when the scene loaded.
            var main = ParticleSystemToTrigger.main;
            main.playOnAwake = false;
        }
    }

    /// <summary>
    /// public accessor to manually trigger the OneShot particles.  
    /// </summary>
    public void OnClick()
    {
        if (ParticleSystemToTrigger != null)
        {
            ParticleSystemToTrigger.Play();
        }
        else if (GetComponent(typeof(ParticleSystem)) != null)
        {
            // The component found on this object is cached in the field, so later clicks take the
            // first branch.
            ParticleSystemToTrigger = GetComponent(typeof(ParticleSystem)) as ParticleSystem;
            ParticleSystemToTrigger.Play();
        }

        if (TriggerChildren)
        {
            // The child list is filled once and reused, so children added afterwards are not
            // played. GetComponentsInChildren also returns this object's own system, which then
            // gets Play called twice.
            if (SystemsInChildren == null && gameObject.GetComponentsInChildren(typeof(ParticleSystem)).Length != 0)
            {
                SystemsInChildren = GetComponentsInChildren<ParticleSystem>();
            }

            if (SystemsInChildren != null)
            {
                foreach (ParticleSystem system in SystemsInChildren)
                {
                    system.Play();
                }
            }
        }
    }


    /// <summary>
    /// IPointerClickHandler implementation.
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();

        // Marks the event as used so other handlers can tell it was consumed.
        eventData.Use();
    }
}
