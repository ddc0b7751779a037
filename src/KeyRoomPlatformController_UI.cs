/*
 * Drives the platform UI by polling in Update. When PlayUI is set, it shows UIObject, plays the
 * in-clip, clears PlayUI and marks the platform's UI as ready. Once no clip is playing and the
 * platform is down, it hides UIObject and marks the UI ready again.
 */
using UnityEngine;

public class KeyRoomPlatformController_UI : MonoBehaviour
{
	public Animation UIAnimation { get; set; }

	public bool PlayUI { get; set; }

	private void Start()
	{
		if (this.UIObject != null)
		{
			this.UIAnimation = this.UIObject.GetComponent<Animation>();
		}
		this.UIObject.SetActive(false);
	}

	private void Update()
	{
		if (this.UIAnimation != null)
		{
			if (this.PlayUI)
			{
				this.UIObject.SetActive(true);
				if (this.inAnimation != null)
				{
					this.UIAnimation.Play(this.inAnimation.name, PlayMode.StopAll);
					// PlayUI is cleared only when an in-clip is assigned. Without one, UIObject is
					// reactivated every frame.
					this.PlayUI = !this.PlayUI;
					this.platformController.uiIsReady = true;
				}
			}
			if (!this.UIAnimation.isPlaying && !this.PlayUI && this.platformController.isDown)
			{
				this.UIObject.SetActive(false);
				this.platformController.uiIsReady = true;
			}
		}
	}

	public GameObject UIObject;

	public AnimationClip inAnimation;

	public AnimationClip idleAnimation;

	public AnimationClip outAnimation;

	public KeyRoomPlatformController platformController;
}
