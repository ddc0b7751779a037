/// <summary>
/// Gives the painting actor the use-icon behaviour and dialog BA4_SchildersezelPapier while quest
/// BA4_WrapNibblePale is assigned, and an empty behaviour and dialog otherwise, always at the same
/// scene and spawn point. It never reports ready and sets no following loader.
/// </summary>
public class SBB_PaintingDonkey_WrapNibblePale_Loader : StoryBehaviourLoader
{
	#region StoryBehaviourLoader Overrides

	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.BA4_WrapNibblePale);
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
		Actor.State.CurrentScene = GlobalNames.BoomenieBeautyRoadSceneName;
		Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA4_SchildersezelPapier : string.Empty;
		Actor.State.SpawnPoint = "PaintingDonkey";
		Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_PaintingDonkey_UseIconPainting" : string.Empty;
	}

	public override void SetNextStoryState()
	{

	}
	#endregion
}
