/*
 * Runs the quest-giving behaviour while quest BA4_FindSpeurneusBack is assigned and leaves the
 * behaviour empty otherwise, with a fixed dialog, scene and spawn point. It becomes ready when
 * BA4_BringBackLostBooks is completed, then hands the actor to SBB_Snorduif_BooksDelivered_Loader
 * and saves the state.
 */
using Lornevel.Story;
using Actor = Lornevel.Story.Actor;

public class SBB_Snorduif_BooksToBib_Loader : StoryBehaviourLoader
{
	#region StoryBehaviourLoader Overrides

	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.BA4_FindSpeurneusBack);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.BA4_BringBackLostBooks);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Snorduif_BooksToBib" : string.Empty;
		Actor.State.CurrentDialog = DialogNames.BA4_SnorduifBoekenBiblia;
		Actor.State.CurrentScene = GlobalNames.BoomenieSpybondRuinSceneName;
		Actor.State.SpawnPoint = "SnorduifSpawn";
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBB_Snorduif_BooksDelivered_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
	#endregion
}
