/*
 * Highlights the actor, and a click in range opens the pin-code panel. If access is granted, it
 * sets openedswitchroom, saves, and loads the switch room.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_TvPinCode_AccessToSwitchRoom : StoryBehaviour
{
	protected override void DoInit()
	{
		Actor.Highlighted = true;
	}

	protected override void OnClickInRange()
	{
		MonoSingleton<UIController>.Instance.OpenPanel("PinCodePasswordPanel", p =>
		{
			var pinCode = p as PinCodePasswordPanelController;
			if (pinCode == null || !pinCode.AccessGranted)
			{
				return;
			}
			
			Actor.State.SetBool("openedswitchroom", true);
			var ssr = new StateSaveRequest();
			ssr.Add(Actor.State, false);
			// The scene load waits for the save callback, so the flag is stored before the scene
			// changes.
			ssr.Execute(result =>
			{
				MonoSingleton<GameController>.Instance.LoadScene(GlobalNames.VernieSwitchRoom,  "OutVolcanoSwitchRoom");
			});
		});
	}
}
