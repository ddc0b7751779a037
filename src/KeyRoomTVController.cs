/*
 * A click plays the optional in-clip, opens the named panel and sets activated. Update waits until
 * the panel has closed and the in-clip is done, then plays the optional out-clip and clears
 * activated so the TV can be clicked again.
 */
using Lornevel;
using UnityEngine;

public class KeyRoomTVController : MonoBehaviour
{
	private void Update()
	{
		// A missing animation object or in-clip counts as finished, so only the panel state gates
		// the reset.
		if (this.activated && !MonoSingleton<UIController>.Instance.IsPanelActive(this.panelName) && (this.animationObject == null || this.animationIn == null || !this.animationObject.GetComponent<Animation>().IsPlaying(this.animationIn.name)))
		{
			// Skipped while the out-clip is already playing, so it is not restarted.
			if (this.animationObject != null && this.animationOut != null && !this.animationObject.GetComponent<Animation>().IsPlaying(this.animationOut.name))
			{
				this.animationObject.GetComponent<Animation>().Play(this.animationOut.name);
			}
			this.activated = false;
		}
	}

	private void OnClick()
	{
		if (!this.activated)
		{
			if (this.animationObject != null && this.animationIn != null)
			{
				this.animationObject.GetComponent<Animation>().Play(this.animationIn.name);
			}
			this.OpenAdValvas();
		}
	}

	private void OpenAdValvas()
	{
		MonoSingleton<UIController>.Instance.OpenPanel(this.panelName);
		this.activated = true;
	}

	public GameObject animationObject;

	public AnimationClip animationIn;

	public AnimationClip animationOut;

	public string panelName;

	private bool activated;
}
