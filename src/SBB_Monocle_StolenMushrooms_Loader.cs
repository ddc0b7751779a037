/*
 * Places Monocle at MonocleActorSpawn in the corridor. His mushroom dialog and behaviour are given
 * only while BA1_FindMushroomTomte is active. It hands over to the MakeCocktail loader once
 * BA2_PickMagentaMushroom is completed.
 */
using UnityEngine;
using Lornevel.Story;

public class SBB_Monocle_StolenMushrooms_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsActive(QuestId.BA1_FindMushroomTomte); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.BA2_PickMagentaMushroom); }
    }

    public override void SetActiveStoryState()
    {
        // Switches to oneliner group 1 after the mushroom quest completes. When that quest is not
        // completed, the group is left as it was.
        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA1_FindMushroomTomte))
            Actor.State.OnelinerGroup = 1;

        Actor.State.CurrentScene		= GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint			= "MonocleActorSpawn";
        // When the quest is not active, he stands at the spawn with no dialog or behaviour.
        Actor.State.CurrentDialog		= (ActiveInStory) ? DialogNames.BA1_MonoclePaddenstoel : string.Empty;
        Actor.State.CurrentBehaviour	= (ActiveInStory) ? "SBB_Monocle_StolenMushrooms" : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Monocle_MakeCocktail_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
