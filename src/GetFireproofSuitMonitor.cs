/*
 * Describes the VA4_GetFireproofSuit quest, which targets Aballon and Kosmon and marks the three
 * suits and their photos as discardable on completion. It overrides neither Givers nor
 * IsAssignable, so both come from QuestMonitor. When Aballon's fireproof-suit icon dialog ends, it
 * starts the balloon-trip cutscene to the volcano scene.
 */
using Lornevel;
using Lornevel.Story;

public class GetFireproofSuitMonitor : QuestMonitor
{
	// Methods for all monitors

	#region All monitors

	public override bool IsCompleted { get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_GetFireproofSuit); } }

	public override ActorId[] Targets
	{
		get
		{
			return new[]
			{
				ActorId.Aballon,
				ActorId.Kosmon
			};
		}
	}

	public override ActorId[] DiscardableItemsOnQuestCompleted
	{
		get
		{
			return new[] { ActorId.SuitOne, ActorId.SuitTwo, ActorId.SuitThree, ActorId.PhotoSuitOne, ActorId.PhotoFireSuit, ActorId.PhotoSuitThree, ActorId.PhotoSuitTwo };
		}
	}

	public override void StartMonitor()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	#endregion

	#region Aballon's Vuurbestendig pak dialog

	/// <summary>
	/// The listener stays attached, so the cutscene starts again every time that dialog ends.
	/// </summary>
	private void OnDialogFinished(DialogMessageArgs args)
	{
		// If nothing to do, bye!
		if (args.dialog != DialogNames.VA4_AballonUseIconVuurbestendigPak)
		{
			return;
		}

		UIController.StartCutscene(GlobalNames.VA4AballonBalloonTrip, GlobalNames.VernieVolcano, "gamestarter", false);
	}

	#endregion
}
