/*
 * Polpo waits in the abyss for his first trinket until the oxibells quest is assigned. Using the
 * trinket assigns both the sleep-helping quest and the oxibells quest, which ends this active
 * phase. The loader moves on once the aquamarines quest is assigned.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Polpo_WaitingForHisTrinket_Loader : StoryBehaviourLoader
{

	protected override string NextStoryStateLoader { get { return "SBA_Polpo_WantsASecondTrinket_Loader"; } }
    
    public override bool IsReadyForNextBehaviour
    {
    	get
    	{
			return QuestMan.IsAssigned(QuestId.AA2_FindAquamarines);
        }
    }

	protected override bool ActiveInStory { get { return ! QuestMan.IsAssigned(QuestId.AA2_FindOxibells); } }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;

        // Because the item step assigns the oxibells quest, ActiveInStory turns false after the
        // hand-in, so any later load shows Polpo with no behaviour.
        if (ActiveInStory) //ActiveBehaviour checks condition if we already gave him the trinket
        {
	        var behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
	        behaviourParams.OnClickDialog = DialogNames.AA2_PolpoOnClickTrinketOne;
	        behaviourParams.OnItemDialog = DialogNames.AA2_PolpoUseIconTrinketOne;
	        behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	        behaviourParams.ForceLoaderOnItem = true;
	        behaviourParams.UseIconItem = ActorId.Trinket;
	        behaviourParams.ActionsOnItem.AddQuestToAssign (QuestId.AA2_HelpBalthasarSleep);
			behaviourParams.ActionsOnItem.AddQuestToAssign (QuestId.AA2_FindOxibells);
	        Actor.State.CurrentBehaviour = "SBA_Polpo_ReceivesATrinket";
        }
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }
}
