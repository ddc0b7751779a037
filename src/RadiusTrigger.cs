/*
 * Plays queued in and out animations, with optional one-shot sounds, as the player enters or
 * leaves this object's trigger collider. Start caches the Animation from AnimationObject. Only
 * when a sound is assigned does it find or add an AudioSource and add a SoundEffect that scales
 * its volume. The open flag pairs each enter with one exit, so repeated enters do nothing until
 * the player leaves.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Networking;


/// <summary>
/// This script opens an animation (code and sound based) when the player enter a room.
/// </summary>
[RequireComponent(typeof(Collider))]
public class RadiusTrigger : MonoBehaviour
{
	#region TooltipText
	/// <summary>
	/// Represents the animation the class will play when the player enters the collide of the script
	/// </summary>
	#endregion TooltipText
	private Animation triggerAnimation;
	
	/// <summary>
	/// True between a player enter and the matching exit; Update and both trigger handlers read it.
	/// </summary>
	private bool open = false;
	public AnimationClip InAnimation;
	public AnimationClip OutAnimation;
	public AnimationClip IdleAnimation;
	
	public GameObject AnimationObject;
	
	public AudioClip inSound;
	public AudioClip outSound;
	public float inVolume = 1f;
	public float outVolume = 1f;
	private AudioSource source;
    SoundEffect effect;
	
	private void Start () 
	{
		// AnimationObject must be set, because this runs even when no sounds are assigned.
		triggerAnimation = AnimationObject.GetComponent<Animation>();
		
		if (inSound == null && outSound == null) {
			return;
		}
		
		if (inSound != null || outSound != null) {
			source = GetComponent<AudioSource>();
            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
                // Only a newly added source is made fully 3D; an existing source keeps its own
                // settings.
                source.spatialBlend = 1;
            }
		}

        if (source != null)
        {
            effect = gameObject.AddComponent<SoundEffect>();
        }
	}
	
	void Update () {
		// While open, the idle clip is queued each frame, so it follows the in clip.
		if (open && IdleAnimation != null) {
			triggerAnimation.PlayQueued(IdleAnimation.name);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (!open && other.gameObject == GameController.Instance.Player) 
		{
	
			open = true;
			
			if (InAnimation != null) 
	        {
				triggerAnimation.PlayQueued(InAnimation.name);
				
				if (source != null) {
					// A clip already set on the source plays instead of inSound, and inVolume is
					// then not applied.
					if (source.clip != null) {
						source.Play();
					}
					else {
                        // Volume is set and synced before each one-shot, so inVolume and the game
                        // volume both apply.
                        effect.SetLocalVolume(inVolume, source);
                        effect.SyncWithGameVolume();
						source.PlayOneShot(inSound);
					}
				}
	        }
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if (open && other.gameObject == GameController.Instance.Player) {

			open = false;
			
			if (OutAnimation != null) 
	        {
	            triggerAnimation.PlayQueued(OutAnimation.name);
				
				if (source != null) {
                    effect.SetLocalVolume(outVolume, source);
                    effect.SyncWithGameVolume();
                    source.PlayOneShot(outSound);
				}
	        }
		}
	}

}
