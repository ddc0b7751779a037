/*
 * Places the tape deck in the office with the tape behaviour until the listen quest is completed,
 * and with none after. IsReadyForNextBehaviour returns false, and no next loader is named.
 */
using Lornevel.Story;

public class SBA_TapeDeck_AudioTapeSaraTimeThermos_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return false;
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA1_ListenAudioTapeKosmonMQ);
		}
	}

	public override void SetActiveStoryState()
	{
		base.Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		base.Actor.State.SpawnPoint = "TapeDeckSpawn";
		if (ActiveInStory)
		{
			base.Actor.State.CurrentBehaviour = "SBA_TapeDeck_AudioTapeSaraTimeThermos";
		}
		else
		{
			base.Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
