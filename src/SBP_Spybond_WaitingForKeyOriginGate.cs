/*
 * Lets the player give Spybond a backpack item. A BackpackItemTarget for WrongKey or KeyOriginGate
 * is made on init and destroyed once an item is picked, and the pick starts a dialog chosen by the
 * item. When that dialog ends, the item leaves the backpack. The real key finishes act 4 and plays
 * the reunion cutscene, while any other item rebuilds the target.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Spybond_WaitingForKeyOriginGate : StoryBehaviour
{
	private BackpackItemTarget target;
	/// <summary>
	/// The item picked in OnItemPicked, kept so OnDialogFinished can remove it from the backpack.
	/// </summary>
	private Actor _givenItem;

	protected override void DoInit()
	{
		CreateTarget();
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	void CreateTarget()
	{
		target = gameObject.AddComponent<BackpackItemTarget>();
		target.Init(Info.UseIconAnchor, ActorId.WrongKey, ActorId.KeyOriginGate);
	}

	protected override void OnClickInRange()
	{
		GameController.Story.DialogMan.StartDialog(DialogNames.PA4_SpybondOnClickKeyOriginGate);
		base.OnClickInRange();
	}

	void OnItemPicked(ItemPickedParams ipp)
	{
		Destroy(target);
		_givenItem = ipp.pickedItem;
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		if (_givenItem.ActorId == ActorId.KeyOriginGate)
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.PA4_SpybondUseIconKeyOriginGate);
		}
		else
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.PA4_SpybondFeedbackKeyOriginGate);
		}
	}

	void OnDialogFinished(DialogMessageArgs args)
	{
		// Unsubscribing first means only the first dialog end after a pick is handled; any dialog
		// other than the key's use dialog takes the retry branch.
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		GameController.Story.BackPack.Remove(_givenItem.Id, args.ssr);
		if (args.dialog == DialogNames.PA4_SpybondUseIconKeyOriginGate)
		{
			GameController.Story.QuestMan.CompleteCondition(QuestId.PA1_FindSpybond, QuestConditions.PA1_FindSpybond.FoundSpybond, args.ssr);
			var panelParam = new CutscenePanelParams { AssetBundleName = GlobalNames.PA4SpybondReunion, NextScene = GlobalNames.KosmonOfficeSceneName, SpawnPoint = "PlayerSpybondCutsceneSpawn" };
			UIController.StartCutscene(panelParam, null);
			GameController.Story.SetActFinished(4, args.ssr);
			Actions.PressedButtonAction("planetapie4");
			Actor.ForceInitialize();
		}
		else
		{
			CreateTarget();
		}
	}
}
