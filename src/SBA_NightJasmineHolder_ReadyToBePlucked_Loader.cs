/*
 * Places the jasmine holder in the cave of Hydira and gives it the pluckable behaviour only while
 * the ingredients quest is assigned. This loader never hands over, because IsReadyForNextBehaviour
 * returns false.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_NightJasmineHolder_ReadyToBePlucked_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
	{
		get
		{
			return QuestMan.IsAssigned(QuestId.AA2_GetIngredientsAntidoteOnsen);
		}
	}

    public override bool IsReadyForNextBehaviour
    {
    	get
    	{
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
        Actor.State.SpawnPoint = "NightJasmineHolderSpawn";
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBA_NightJasmineHolder_ReadyToBePlucked" : string.Empty;
    }
}
