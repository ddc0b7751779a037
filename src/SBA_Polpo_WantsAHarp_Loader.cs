/*
 * Polpo stands in the abyss and asks for the harp until the harp recovery quest is completed.
 * Using the harp removes it, ticks the GaveHarp condition and runs SBA_Polpo_WantsAHarp, which
 * places the harp in the abyss. Once the quest is completed, Polpo has no behaviour. The loader
 * moves on when the FindKeySpybond quest is assigned.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Polpo_WantsAHarp_Loader : StoryBehaviourLoader
{

	protected override string NextStoryStateLoader { get { return "SBA_Polpo_WantsYouToSolveTheSecondOctoPuzzle_Loader"; } }

    protected override bool ActiveInStory { get { return ! QuestMan.IsCompleted(QuestId.AA2_RecoverHarpFromHydira); } }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
			return QuestMan.IsAssigned(QuestId.AA2_FindKeySpybond);
		}
	}

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;

        if (ActiveInStory) //ActiveBehaviour checks condition if we already gave him Harp
        {
            var behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParams.OnClickDialog = DialogNames.AA2_PolpoOnClickHarp;
            behaviourParams.OnItemDialog = DialogNames.AA2_PolpoUseIconHarp;
            behaviourParams.UseIconItem = ActorId.Harp;
            behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.Harp);
            behaviourParams.ActionsOnItem.SetConditionsToComplete(QuestId.AA2_RecoverHarpFromHydira, QuestConditions.AA2_RecoverHarpFromHydria.GaveHarp);
            behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            // The loader evaluation requested after the hand-in can then see ActiveInStory as
            // false and clear Polpo's behaviour.
            behaviourParams.ForceLoaderOnItem = true;
            Actor.State.CurrentBehaviour = "SBA_Polpo_WantsAHarp";
        }
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }
}
