/*
 * Keeps Balthasar tired in the cave. While AA1_ContentLetter is incomplete, he accepts the Babel
 * shell. Using it consumes the shell, completes the letter's translated condition and assigns
 * AA2_LiftCurseOndine in one item action. The loader hands over to the Oxibells loader once
 * AA2_FindOxibells is completed.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Balthasar_UseBabelShell_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader { get { return "SBA_Balthasar_UseOxibells_Loader"; } }

    protected override bool ActiveInStory
    {
        get
        {
            // Activity depends on the letter quest, while readiness depends on a different quest,
            // so the loader can be inactive for a while before it hands over.
            return !QuestMan.IsCompleted(QuestId.AA1_ContentLetter);
        }
    }
    public override bool IsReadyForNextBehaviour
	{
		get { 
			return (QuestMan.IsCompleted(QuestId.AA2_FindOxibells));
		}
	}
	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "BalthasarCaveTiredSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;

        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA2_BalthasarOnClickBabelShell;
            parameters.OnItemDialog = DialogNames.AA2_BalthasarUseIconBabelShell;  
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

            parameters.UseIconItem = ActorId.BabelShell;
            parameters.ActionsOnItem.AddItemToRemove(ActorId.BabelShell);
            parameters.ActionsOnItem.SetConditionsToComplete(QuestId.AA1_ContentLetter, QuestConditions.AA1_ContentLetter.TranslatedLetter);
            parameters.ActionsOnItem.AddQuestToAssign(QuestId.AA2_LiftCurseOndine);

            Actor.State.CurrentBehaviour = typeof(SBA_Balthasar_WearingAmuletDefaultStoryBehaviour).Name; 
        } else {
            // Once inactive, he drops the dialog parameters but keeps showing the amulet through
            // the plain behaviour.
            Actor.State.CurrentBehaviour = typeof(SBA_Balthasar_WearingAmulet).Name; 
        }
	}
}
