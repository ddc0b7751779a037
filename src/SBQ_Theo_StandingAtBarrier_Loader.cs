/*
 * Always-active loader that keeps Theo at the barrier. In any of the three barrier scenes it moves
 * his state to the current scene at TheoSpawn with no behaviour or dialog, except in act 3, where
 * scene and spawn point are cleared. In other scenes his state is left as it is. Once
 * QA1_FixRacket is completed, it writes the next loader name and saves.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;

public class SBQ_Theo_StandingAtBarrier_Loader : StoryBehaviourLoader
{
	private static readonly List<string> ScenesWithBarrier = new List<string> { GlobalNames.QuestieVillage, GlobalNames.QuestieEdge, GlobalNames.QuestieKwoetTowerExterior };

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
			return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket);
		}
	}

	public override void SetActiveStoryState()
	{
		string currentScene = MonoSingleton<GameController>.Instance.CurrentScene;
		// E.g. outside these scenes, Theo keeps whatever scene and spawn point he already had.
		if (!ScenesWithBarrier.Contains(currentScene))
		{
			return;
		}
		// In act 3 an empty scene name keeps Theo out of the scene.
		if (GameController.Story.CurrentAct == 3)
		{
			Actor.State.CurrentScene = string.Empty;
			Actor.State.SpawnPoint = string.Empty;
			return;
		}
		// Following the current scene makes Theo appear in whichever barrier scene is loaded.
		Actor.State.CurrentScene = currentScene;
		Actor.State.SpawnPoint = "TheoSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
		Actor.State.CurrentDialog = string.Empty;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_PartyPerson_DancingInDiningRoom_Loader";
		global::Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
