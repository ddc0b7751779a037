/*
 * Places Magdel at her spawn in the land scene, names the lost-animals behaviour and sets the
 * mission dialog as current. Readiness is the lost-animals quest being complete; after that the
 * vegetable bath loader name is saved.
 */
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_Magdel_LostAnimals_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Matches the SBQ_Magdel_LostAnimals class name, as the other loaders' behaviour strings match
	/// their classes.
	/// </summary>
	const string ActiveBehaviourName = "SBQ_Magdel_LostAnimals";

	protected override bool ActiveInStory { get { return true; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA2_FindLostAnimals); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieLand;
		Actor.State.SpawnPoint = "MagdelSpawn";
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}

		Actor.State.CurrentBehaviour = ActiveBehaviourName;
		Actor.State.CurrentDialog = DialogNames.QA2_MagdelGeeftMissieDieren;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Magdel_VegetableBathRecipe_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
