/*
 * Loader for the toll barrier that never advances. Its prefab is TollBarrier once QA1_FixBarrier
 * is completed and TollBarrierBroken before. In one of three scenes it follows the current scene
 * at TollBarrierSpawn, using SBQ_TollBarrier_Closed at the Edge scene before act 4 and no
 * behaviour otherwise. Elsewhere, scene and spawn point are cleared.
 */
using Lornevel;
using Lornevel.Story;
using System.Linq;

public class SBQ_TollBarrier_Loader : StoryBehaviourLoader
{
	private static readonly string[] scenes = new string[3]
	{
		GlobalNames.QuestieVillage,
		GlobalNames.QuestieEdge,
		GlobalNames.QuestieKwoetTowerExterior
	};

	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixBarrier);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// Returns false in every case, so this loader stays in place; SetNextStoryState is
			// left empty to match.
			return false;
		}
	}

	public override void SetActiveStoryState()
	{
		// ActiveInStory only picks the prefab here; the barrier is placed either way.
		Actor.State.Prefab = (ActiveInStory ? "TollBarrier" : "TollBarrierBroken");
		if (scenes.Contains(MonoSingleton<GameController>.Instance.CurrentScene))
		{
			Actor.State.CurrentScene = MonoSingleton<GameController>.Instance.CurrentScene;
			Actor.State.SpawnPoint = "TollBarrierSpawn";
			// E.g. the Edge scene in act 3 gets the closed behaviour; Edge in act 4, or the
			// village in any act, gets none.
			if (MonoSingleton<GameController>.Instance.CurrentScene == GlobalNames.QuestieEdge && GameController.Story.CurrentAct < 4)
			{
				Actor.State.CurrentBehaviour = "SBQ_TollBarrier_Closed";
			}
			else
			{
				Actor.State.CurrentBehaviour = string.Empty;
			}
		}
		else
		{
			Actor.State.CurrentScene = string.Empty;
			Actor.State.SpawnPoint = string.Empty;
		}
	}

	public override void SetNextStoryState()
	{
	}
}
