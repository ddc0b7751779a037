/*
 * Sends Najade to an angry spawn in the abyss with no behaviour and one-liner group 1. The
 * hiding-info loader follows once the ingredients quest is completed.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Najade_TalkingToHydira_Loader : StoryBehaviourLoader
{

	protected override string NextStoryStateLoader { get { return "SBA_Najade_HidingInfo_Loader"; } }
    
    public override bool IsReadyForNextBehaviour
    {
    	get
    	{
            return QuestMan.IsCompleted(QuestId.AA2_GetIngredientsAntidoteOnsen);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "NajadeLabAngrySpawn";
        Actor.State.OnelinerGroup = 1;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
