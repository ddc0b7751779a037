/*
 * Keeps Napea at the animal-queue spawn in the Curon scene with the silver-particles dialog and
 * behaviour until that quest is completed, then clears both. Completion also triggers the move on.
 * SBB_Napea_FindSilverParticles forces a loader check when that quest completes, and the next
 * loader is the moonstones one.
 */
using Lornevel.Story;

/// <summary>
/// This SBB_Loader implements Napea's spawn and behaviour for the old script
/// BA11_Mission_Napea.cs
/// </summary>
public class SBB_Napea_FindSilverParticles_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindSilverParticles);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindSilverParticles);
        }
    }

    public override void SetActiveStoryState()
    {
        // Completing the moonstones quest switches the oneliner group to 1; otherwise the group
        // already in the state is left unchanged.
        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindMoonstones))
            Actor.State.OnelinerGroup = 1;

        Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
        Actor.State.SpawnPoint = "NapeaAnimalQueue";
        Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA2_NapeaGeeftMissieZilversnippers : string.Empty;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Napea_FindSilverParticles" : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Napea_Moonstones_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
