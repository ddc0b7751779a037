/*
 * Two-step safe opening. Using the key item calls SafeSpybondBehaviour, whose callback marks the
 * pin panel as available and highlights the actor. A later click opens the pin-code panel. When
 * the panel reports access granted, the flag and highlight are cleared and the pincode opening
 * runs. Its callback adds the music box to the backpack and completes the found-music-box
 * condition in one save request.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SafeSpybond_OpeningSafe : DefaultStoryBehaviour
{
	private SafeSpybondBehaviour _safeSpybondBehaviour;
	private bool _pincodePanelGetsShown;

	protected override void DoInit()
	{
		base.DoInit();
		_safeSpybondBehaviour = Actor.ActorInstance.gameObject.GetComponent<SafeSpybondBehaviour>();
	}

	protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
	{
		_safeSpybondBehaviour.UseKey(OnPincodePanelAppeared);
	}

	private void OnPincodePanelAppeared()
	{
		_pincodePanelGetsShown = true;
		Actor.Highlighted = true;
	}

	protected override void OnClickInRange()
	{
		// Clicks before the key callback has fired do nothing.
		if (_pincodePanelGetsShown)
			MonoSingleton<UIController>.Instance.OpenPanel("PinCodePasswordPanel", p =>
			{
				PinCodePasswordPanelController pp = p as PinCodePasswordPanelController;
				if (pp != null && pp.AccessGranted)
				{
					Actor.Highlighted = false;
					_pincodePanelGetsShown = false;
					_safeSpybondBehaviour.UsePincode(OnOpenedWithPincode);
				}
			});
	}

	private void OnOpenedWithPincode()
	{
		StateSaveRequest ssr = new StateSaveRequest();

		ActorManager am = GameController.Story.ActorMan;
		Actor musicBox = am.FindActorByObjectId(ActorId.MusicBox);
		musicBox.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
		GameController.Story.QuestMan.CompleteCondition(QuestId.AA1_FindMusicBox, QuestConditions.AA1_FindMusicBox.FoundMusicbox, ssr);

		ssr.Execute();
	}
}
