using UnityEngine;

/// <summary>
/// Starts this object's animation after a random delay, so copies of one object fall out of step.
/// Play prefers a legacy Animation and otherwise fires the animName trigger on an Animator. CopyTo
/// adds a copy with the same settings.
/// </summary>
public class RandomAnimationOffset : MonoBehaviour, IClonableBehaviour {
	void Start () {
		if (maxrange > 0)
		{
			// The delay is drawn between 0 and maxrange seconds; with maxrange 0 or less, Play
			// runs at once.
			Invoke("Play", Random.Range (0, maxrange));
		}
		else
		{
			Play ();
		}
	}
	
	void Play ()
	{
		Animation a = gameObject.GetComponent<Animation>();
		if (a != null)
		{
			a.Play();
			return;
		}
		Animator animator = gameObject.GetComponent<Animator>();
		if (animator != null)
		{
			if (!string.IsNullOrEmpty(animName))
				animator.SetTrigger(animName);
		}
	}
	
	public string animName;
	public float maxrange = 1;
	
	public MonoBehaviour CopyTo(GameObject obj)
    {
        RandomAnimationOffset copy = obj.AddComponent<RandomAnimationOffset>();
        copy.maxrange = maxrange;
        copy.animName = animName;
        return copy;
    }
}
