/*
 * Final onsen state. While the cleaning quest is not completed, the onsen accepts the onsen
 * antidote, which plays a dialog, removes the antidote and ticks the Cleaned condition. After that
 * it has no behaviour, and the loader never hands over.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Onsen_WaitingForAntidote_Loader : StoryBehaviourLoader
{
 
	public override bool IsReadyForNextBehaviour
    {
    	get { return false; }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsCompleted(QuestId.AA2_ClearWaterOnsen);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "OnsenSpawn";
            var behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			behaviourParams.OnItemDialog = DialogNames.AA2_SiboldUseIconAntidoteOnsen;
			behaviourParams.UseIconItem = ActorId.AntidoteOnsen;
			behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.AntidoteOnsen);
            behaviourParams.ActionsOnItem.SetConditionsToComplete(QuestId.AA2_ClearWaterOnsen, QuestConditions.AA2_ClearWaterOnsen.Cleaned);

            // This behaviour makes the onsen clean after the item step, which matches the Cleaned
            // condition set above.
            Actor.State.CurrentBehaviour = "SBA_Onsen_WaitingForAntidote";
            return;
        }
        Actor.State.SpawnPoint = "OnsenSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
