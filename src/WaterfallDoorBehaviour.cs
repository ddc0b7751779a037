/*
 * Runs an endless cycle from Start. It waits a random closed time, opens the door, fades the water
 * alpha to 1 and starts the particles. It then waits the tween time plus a random open time, fades
 * the alpha to 0 and stops the particles. After 0.1 seconds it plays the close clip and waits the
 * tween time before the next closed wait.
 */
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;

public class WaterfallDoorBehaviour : MonoBehaviour
{
    public GameObject water;
	public ParticleSystem[] waterParticles;
	public Animation dooranim;
	public AnimationClip openClip;
	public AnimationClip closeClip;
	public float waterfallTweenTime = 1.0f;
	public float minClosedTime = 2.0f;
	public float maxClosedTime = 7.0f;
	public float minOpenedTime = 2.0f;
	public float maxOpenedTime = 7.0f;

	// Use this for initialization
	public IEnumerator Start ()
	{
		while (true)
		{
		    // The float overload of Random.Range includes both ends, so the defaults give 2 to 7
		    // seconds closed.
		    yield return new WaitForSeconds(Random.Range(minClosedTime, maxClosedTime));
		    dooranim.Play(openClip.name);
            if (water != null)
            {
                iTween.ColorTo(water, iTween.Hash(iTweenX.time, waterfallTweenTime, iTweenX.a, 1.0f));
            }
            foreach (ParticleSystem p in waterParticles)
            {
                p.Play();
            }
            // With a tween time of 1 and an open range of 2 to 7, the door stays open 3 to 8
            // seconds.
            yield return new WaitForSeconds(waterfallTweenTime + Random.Range(minOpenedTime, maxOpenedTime));
            if (water != null)
            {
                iTween.ColorTo(water, iTween.Hash(iTweenX.time, waterfallTweenTime, iTweenX.a, 0.0f));
            }
            foreach (ParticleSystem p in waterParticles)
            {
                p.Stop();
            }
            yield return new WaitForSeconds(0.1f);
		    dooranim.Play(closeClip.name);
            yield return new WaitForSeconds(waterfallTweenTime);
		}
	}
}
