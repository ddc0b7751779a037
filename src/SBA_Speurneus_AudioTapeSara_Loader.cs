/*
 * Places Speurneus according to whether the audio-tape quest is completed. Before completion he
 * reads in the office with the to-Biblia behaviour; after it he reads in the Biblia with no
 * behaviour. The loader is ready once the visit-Speurneus quest is assigned.
 */
using Lornevel.Story;

public class SBA_Speurneus_AudioTapeSara_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return !StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA1_ListenAudioTapeKosmonMQ);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA1_VisitSpeurneus);
		}
	}

	public override void SetActiveStoryState()
	{
		if (ActiveInStory)
		{
			base.Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
			base.Actor.State.SpawnPoint = "SpeurneusNavigatiaReadingSpawn";
			base.Actor.State.CurrentBehaviour = "SBA_AudioTapeSara_ToBiblia";
			// Returns early so the Biblia placement below applies only after the tape quest is
			// completed.
			return;
		}
		base.Actor.State.CurrentScene = GlobalNames.BibliaSceneName;
		base.Actor.State.SpawnPoint = "SpeurneusBibliaReadingSpawn";
		base.Actor.State.CurrentBehaviour = string.Empty;
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Speurneus_VisitInEtCetera_Loader";
		}
	}
}
