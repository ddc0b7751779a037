/*
 * On Awake, gives the object's animation a random playback speed around 1, preferring a legacy
 * Animation component over an Animator. CopyTo can pass the variation setting to another object.
 */
using UnityEngine;

public class AnimationSpeedRandomizer : MonoBehaviour, IClonableBehaviour
{
	//How much the animation can vary
	public float AnimSpeedVariation = 0.15f;

	// Use this for initialization
	void Awake ()
	{
		Animation anim = gameObject.GetComponent<Animation>();

        // Speed falls in [1 - v/2, 1 + v/2], so with 0.15 it ranges from 0.925 to 1.075 and
        // applies to the default clip.
        if (anim != null)
        {
            //Random animation speed
            gameObject.GetComponent<Animation>()[gameObject.GetComponent<Animation>().clip.name].speed =
                1 - AnimSpeedVariation / 2 + Random.value * AnimSpeedVariation;

            return;
        }

        Animator animator = gameObject.GetComponent<Animator>();
        
        if (animator != null)
        {
            animator.speed = 1 - AnimSpeedVariation / 2 + Random.value * AnimSpeedVariation;
        }
	}

    public MonoBehaviour CopyTo(GameObject obj)
    {
        // Only the variation setting is copied to the new component.
        AnimationSpeedRandomizer copy = obj.AddComponent<AnimationSpeedRandomizer>();
	    copy.AnimSpeedVariation = AnimSpeedVariation;
        return copy;
    }
}
