/*
 * Places Speurneus at the decompression chamber with oneliner group 1 once the underwater-gear
 * quest is completed, and at the Biblia spawn before that. He is ready when the chamber door
 * actor's Opened flag is true. Leaving resets the oneliner group, hands over to the enter-abyss
 * loader and saves. The open-gate cutscene ending re-initializes the actor.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Speurneus_UnderwaterGear_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.AA1_FindUnderwaterGear);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// The door actor must be registered with the actor manager whenever readiness is read.
			var decompDoorActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.DecompressionChamberDoor);
			return decompDoorActor.State.GetBool("Opened");
		}
	}

	public override void SetActiveStoryState()
	{
		// Cleared first, so both placements below leave the actor without a behaviour.
		base.Actor.State.CurrentBehaviour = string.Empty;
		if (ActiveInStory)
		{
			base.Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
			base.Actor.State.SpawnPoint = "SpeurneusDecompchamberLookatnailsSpawn";
			base.Actor.State.OnelinerGroup = 1;
		}
		else
		{
			base.Actor.State.CurrentScene = GlobalNames.BibliaSceneName;
			base.Actor.State.SpawnPoint = "spawn_npc";
		}
	}

	public override void SetNextStoryState()
	{
		// Reset so group 1, set above, does not carry into the next loader's saved state.
		base.Actor.State.OnelinerGroup = 0;
		base.Actor.State.Loader = "SBA_Speurneus_EnterAbyss_Loader";
		StateSaveRequest.SaveState(base.Actor.State);
	}

	private void Awake()
	{
		Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
	}

	private void OnCutsceneEnded(string cutscene)
	{
		if (cutscene == GlobalNames.AA1OpenGateCutscene)
		{
			base.Actor.ForceInitialize();
		}
	}
}
