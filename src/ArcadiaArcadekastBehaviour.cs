/*
 * Plays an entry clip when the player enters the trigger and an idle clip when it leaves. The
 * clips play on AnimationObject, or on this object's Animation when that is unset. A particle
 * effect runs between entering and leaving.
 */
using UnityEngine;
using Lornevel;


public class ArcadiaArcadekastBehaviour : MonoBehaviour 
{	
    private Animation triggerAnimation;
    
    public AnimationClip InAnimation;
    public AnimationClip IdleAnimation;

    public GameObject AnimationObject;                  // If not set it will fallback onto this gameobject
    public GameObject Particles;

    private void Start()
    {
        if (AnimationObject != null)
        {
            triggerAnimation = AnimationObject.GetComponent<Animation>();
        }
        else if (GetComponent<Animation>() != null)
        {
            triggerAnimation = this.gameObject.GetComponent<Animation>();
        }

        if (Particles != null)
        {
            Particles.GetComponent<ParticleSystem>().Stop();
        }
	}

    private void OnTriggerEnter(Collider other)
    {        
        // Only the player drives the animation, but the particles below start for any collider
        // that enters.
        if (other.gameObject == MonoSingleton<GameController>.Instance.Player && InAnimation != null)
        {
            triggerAnimation.CrossFade(InAnimation.name);
        }

        if (Particles != null)
        {
            // Simulating one second first makes the effect appear already running instead of
            // starting empty.
            Particles.GetComponent<ParticleSystem>().Simulate(1);
            Particles.GetComponent<ParticleSystem>().Play();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject == MonoSingleton<GameController>.Instance.Player && IdleAnimation != null)
        {
            triggerAnimation.CrossFade(IdleAnimation.name);
        }

        if (Particles != null)
        {
            // Particles stop when any collider leaves, not only the player.
            Particles.GetComponent<ParticleSystem>().Stop();
        }
    }
}
