/*
 * Highlights the TV on init. Clicking it without the pin code tablet opens the pin panel in
 * generate mode, whose callback removes the highlight and forces a loader check. Clicking with the
 * tablet does nothing.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_TvPinCode_StartAct1 : StoryBehaviour
{
	protected override void DoInit()
	{
		Actor.Highlighted = true;
	}

	protected override void OnClickInRange()
	{
		if(!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PinCodeTablet))
		{
			PinCodePasswordPanelParams param = new PinCodePasswordPanelParams 
			{ 
				generatePincodeMode = true
			};

			MonoSingleton<UIController>.Instance.OpenPanel("PinCodePasswordPanel", param, p => 
			{ 
				Actor.Highlighted = false;
				Actor.ForceLoaderCheck();
			});
		}
	}
}
