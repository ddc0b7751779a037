/*
 * Sends Speurneus into the abyss in diving gear with the enter-abyss behaviour, ready once the
 * audio-tape quest is assigned. Instead of naming a next loader, SetNextStoryState restores the
 * regular prefab, sets the tape loader directly and saves the state.
 */
using Lornevel.Story;

public class SBA_Speurneus_EnterAbyss_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA1_ListenAudioTapeKosmonMQ);
		}
	}

	public override void SetActiveStoryState()
	{
		base.Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		base.Actor.State.SpawnPoint = "SpeurneusDecompchamberLookatnailsSpawn";
		base.Actor.State.CurrentBehaviour = "SBA_Speurneus_EnterAbyss";
		base.Actor.State.Prefab = "Sp0rn0sDiving";
	}

	public override void SetNextStoryState()
	{
		base.Actor.State.Prefab = "Sp0rn0s";
		base.Actor.State.Loader = "SBA_Speurneus_AudioTapeSara_Loader";
		StateSaveRequest.SaveState(base.Actor.State);
	}
}
