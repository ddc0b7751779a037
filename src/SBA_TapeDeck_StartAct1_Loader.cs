/*
 * Keeps the tape deck in the office with no behaviour until the listen-audio-tape quest is
 * assigned, then names the deck's tape loader next.
 */
using Lornevel.Story;

public class SBA_TapeDeck_StartAct1_Loader : StoryBehaviourLoader
{

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA1_ListenAudioTapeKosmonMQ);
		}
	}

	public override void SetActiveStoryState()
	{
		base.Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		base.Actor.State.SpawnPoint = "TapeDeckSpawn";
		base.Actor.State.CurrentBehaviour = string.Empty;
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_TapeDeck_AudioTapeSaraTimeThermos_Loader";
		}
	}
}
