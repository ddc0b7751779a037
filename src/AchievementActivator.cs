/*
 * Clicking the object sends the player walking to it, unless the player is suspended. The collider
 * is made a trigger only on click and solid again once the player's collider enters it, so the
 * achievement panel opens after a click rather than on every walk past.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;
// Sets an achievement panel on or off

[RequireComponent(typeof(Collider))]
public class AchievementActivator : MonoBehaviour, IPointerClickHandler {
	
	void Start() {
		myCollider = GetComponent<Collider> ();
		myCollider.enabled = true;

	}

	public void OnClick()
	{		
		myCollider.isTrigger = true;
		if (MonoSingleton<GameController>.Instance.Player != null) {
			PlayerController p = MonoSingleton<GameController>.Instance.PlayerController;
			if (!p.Suspended) {
				p.WalkTo(transform.position);		
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == MonoSingleton<GameController>.Instance.Player)
		{
			//Show Achievement panel
			MonoSingleton<UIController>.Instance.OpenPanel("AchievementPanel");
			myCollider.isTrigger = false;
		}
	}

	/// <summary>
	/// Marking the event as used stops other handlers from acting on the same click.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick ();
		eventData.Use ();
	}

	private Collider myCollider ;

	}
