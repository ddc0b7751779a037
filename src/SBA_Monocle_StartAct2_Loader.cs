/*
 * Places Monocle at the corridor actor spawn with no behaviour until the listen-to-audio-tape
 * quest is assigned, then moves on to the TellingYouSpeurneusIsAbsent loader.
 */
using Lornevel.Story;

public class SBA_Monocle_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Monocle_TellingYouSpeurneusIsAbsent_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA2_ListenAudioTapeSaraCrashSpeurneus);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		this.Actor.State.SpawnPoint = "MonocleActorSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}
}
