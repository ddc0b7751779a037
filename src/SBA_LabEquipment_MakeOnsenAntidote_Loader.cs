/*
 * Puts the lab equipment in the aquatic lab and gives it the antidote-making behaviour only in one
 * window: after the ingredient quest is completed and before the make-antidote quest is completed.
 * It never advances to another loader.
 */
using Lornevel.Story;

public class SBA_LabEquipment_MakeOnsenAntidote_Loader : StoryBehaviourLoader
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
			// Example: ingredients quest done and antidote quest open gives true; once the
			// antidote quest reports completed, the next evaluation sets an empty behaviour.
			return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA2_GetIngredientsAntidoteOnsen) && !StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA2_MakeAntidoteOnsen);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
		this.Actor.State.SpawnPoint = "LabEquipmentSpawn";
		this.Actor.State.CurrentBehaviour = (this.ActiveInStory ? "SBA_LabEquipment_MakeOnsenAntidote" : string.Empty);
	}
}
