using UnityEngine;
public class SBD_QPigeon_FlyingAndSinging : StoryBehaviour
{	

	protected override void DoInit ()
	{	
		// Oneliners are on from the start. At speed 1.5, a 3 s clip plays in 2 s.
		actorOneliners.enabled = true;
		
		// Speed up the animator
		GetComponent<Animator>().speed = 1.5f;
		
		// Enable the wing sound
		GetComponent<AudioSource>().enabled = true;
	}
}
