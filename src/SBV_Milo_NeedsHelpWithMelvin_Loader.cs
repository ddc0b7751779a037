/*
 * Always-active loader that places Milo at MiloSpawn in the lava village with his Melvin-search
 * behaviour. It is ready once VA2_SearchMelvin is completed and then saves the
 * waiting-for-sugar-beans loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
public class SBV_Milo_NeedsHelpWithMelvin_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }
    
    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_SearchMelvin); }
    }

    public override void SetActiveStoryState()
    {
        // start state
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "MiloSpawn";
        Actor.State.CurrentBehaviour = "SBV_Milo_NeedsHelpWithMelvin";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Milo_WaitingForSugarBeans_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
