/*
 * A pointer click opens a named UI panel with param, provided a player exists, is not suspended
 * and, when activationDistance is positive, stands within that distance. The click also starts the
 * walk to walkToPosition and the intro animation. Update then watches for the panel closing: once
 * the panel is closed and the intro clip is no longer playing, it plays the outro clip and allows
 * the next click.
 */
using Lornevel;
using UnityEngine;
using UnityEngine.EventSystems;

public class PanelActivator : MonoBehaviour, IPointerClickHandler
{
	public float activationDistance;
	public GameObject animationObject;
	public Transform walkToPosition;
	public AnimationClip animationIn;
	public AnimationClip animationOut;
	public string panelName;
	public string param;
	private bool activated;

	void Update()
	{
		if (activated && !UIController.Instance.IsPanelActive(panelName))
		{
			if(animationObject == null || animationIn == null || animationObject.GetComponent<Animation>().IsPlaying(animationIn.name) == false)
			{
				// Skips restarting the outro if it is already playing.
				if (animationObject != null && animationOut != null && animationObject.GetComponent<Animation>().IsPlaying(animationOut.name) == false)
				{
					animationObject.GetComponent<Animation>().Play(animationOut.name);
				}

				activated = false;
			}
		}
	}

    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }

	void OnClick()
	{
		if (!GameController.Instance.HasPlayer)
			return;
		if(GameController.Instance.PlayerController.Suspended)
			return;

		// Zero or a negative distance turns the range check off.
		if (activationDistance > 0)
		{
			float distance = Vector3.Distance(GameController.Instance.Player.transform.position, transform.position);
			if (distance > activationDistance)
			{
				return;
			}
		}

		// While the panel from an earlier click is still being handled, further clicks are
		// ignored.
		if (!activated)
		{
			if(walkToPosition != null)
			{
				GameController.Instance.PlayerController.WalkTo(walkToPosition.position);
			}
			if (animationObject != null && animationIn != null)
			{
				animationObject.GetComponent<Animation>().Play(animationIn.name);
			}
			OpenPanel();
		}
	}

	void OpenPanel()
	{
		UIController.Instance.OpenPanel(panelName, param);
		activated = true;
	}
}
