/*
 * Opens a painting's eyes when the player enters the trigger and closes them when the player
 * leaves. A blink is queued after the open clip's length.
 */
using Lornevel;
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class PaintingEyesTrigger : MonoBehaviour
{
	private Animation triggerAnimation;
	private bool open;
	public AnimationClip OpenAnimation;
    public AnimationClip CloseAnimation;
	public AnimationClip BlinkAnimation;
	
	void Start()
	{
		triggerAnimation = gameObject.GetComponent<Animation>();
	}

    void StartBlinking()
    {
        if (open)
        {
            triggerAnimation.PlayQueued(BlinkAnimation.name);
        }    
    }

	void OnTriggerEnter(Collider other)
	{        
        if (other.gameObject == GameController.Instance.Player)
        {
			open = true;
        	triggerAnimation.Play(OpenAnimation.name);
			// StartBlinking checks open, so a player who leaves before the open clip ends gets no
			// blink.
			Invoke("StartBlinking", OpenAnimation.length);
        }      
	}

	void OnTriggerExit(Collider other)
	{
        if (other.gameObject == GameController.Instance.Player)
        {
			open = false;
        	triggerAnimation.Play(CloseAnimation.name);
    	}  	
	}
}
