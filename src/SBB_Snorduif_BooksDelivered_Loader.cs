/// <summary>
/// Runs the delivery behaviour while quest BA4_BringBackLostBooks is incomplete. After that, the
/// behaviour name is empty and the spawn point switches from SnorduifSpawn to FlyingQPigeonSpawn,
/// with dialog and scene unchanged. It never reports ready and sets no following loader.
/// </summary>
public class SBB_Snorduif_BooksDelivered_Loader : StoryBehaviourLoader
{
	#region StoryBehaviourLoader Overrides

	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.QuestMan.IsCompleted(QuestId.BA4_BringBackLostBooks);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return false;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Snorduif_BooksDelivered" : string.Empty;
		Actor.State.CurrentDialog = DialogNames.BA4_SnorduifPINCode;
		Actor.State.CurrentScene = GlobalNames.BoomenieSpybondRuinSceneName;
		Actor.State.SpawnPoint = ActiveInStory ? "SnorduifSpawn" : "FlyingQPigeonSpawn";
	}

	public override void SetNextStoryState()
	{

	}
	#endregion
}
