/// <summary>
/// Controls the dragon stage that hands out QA4_CureDragon. The dragon stays in QuestieTreasureRoom
/// at dragonSpawn, and clicking it plays the book mission dialog, which assigns the quest. It
/// advances when the Goldfever book actor reports "bookread", then switches to
/// SBQ_Dragon_WaitingForSolutions_Loader and saves.
/// </summary>
public class SBQ_Dragon_GiveQuestBook_Loader : StoryBehaviourLoader
{
	private static readonly string ClickDialog = DialogNames.QA4_DraakGeeftMissieBoek;

	protected override bool ActiveInStory
	{
		get
		{
			// Always active, and SetActiveStoryState has no inactive branch either.
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// The same "bookread" flag activates Clea's SBQ_Clea_MakeToetops_Loader, so reading
			// the book moves both actors on.
			return GameController.Story.ActorMan.GetActorByStateId(Lornevel.Story.InstanceIds.BookGoldfever).State.GetBool("bookread");
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieTreasureRoom;
		this.Actor.State.SpawnPoint = "dragonSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(SBQ_Dragon_GiveQuestBook_Loader.ClickDialog);
		defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
		defaultStoryBehaviourParameters.OnClickDialog = SBQ_Dragon_GiveQuestBook_Loader.ClickDialog;
		defaultStoryBehaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA4_CureDragon);
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Dragon_WaitingForSolutions_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
