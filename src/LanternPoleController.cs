/*
 * Clicking the pole toggles its glow, plays its sound and saves the new on flag in the actor's
 * state. Start restores the glow from that flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel.Story;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(SoundEffect))]
public class LanternPoleController : MonoBehaviour, IPointerClickHandler
{
	public GameObject Glow;
	ActorInfo info;

	void Start()
	{
		info = GetComponent<ActorInfo>();
		bool on = info.Actor.State.GetBool("on");

		Glow.SetActive(on);
	}

	void OnClick()
	{
		AudioSource source = gameObject.GetComponent<AudioSource>();
		Glow.SetActive(!Glow.activeSelf);

		source.Play();
		
		// Only the first save, made while no flag exists yet, reports a lantern-pole button press,
		// and only once that save succeeds.
		if(!info.Actor.State.HasValue("on"))
		{
			info.Actor.State.SetBool("on", Glow.activeSelf);

			new StateSaveRequest(info.Actor.State, false).Execute(request =>
			{
				if(request.SavedSuccesfull)
				{
					Actions.PressedButtonAction("LanternPole");
				}
			});
		}
		else 
		{
			info.Actor.State.SetBool("on", Glow.activeSelf);

			new StateSaveRequest(info.Actor.State, false).Execute();
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
	}
}
