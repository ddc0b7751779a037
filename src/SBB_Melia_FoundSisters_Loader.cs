/*
 * Keeps Melia at her Elf Height spawn with the sisters-found dialog, and attaches
 * SBB_Melia_FoundSisters only while the reward is still pending.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Melia_FoundSisters_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get 
        { 
            // It stays active until the ElfDust is in the backpack or the BA5_MeliaAlleZusjesTerug
            // dialog has finished; either one ends it.
            return !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ElfDust) &&
                   !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA5_MeliaAlleZusjesTerug);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get 
        { 
            // This loader never hands over, and SetNextStoryState does nothing.
            return false; 
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieElfHeightSceneName;
        Actor.State.SpawnPoint = "MeliaSpawn";
        Actor.State.CurrentDialog = DialogNames.BA5_MeliaAlleZusjesTerug;
        // When inactive, she keeps her scene, spawn and dialog but gets no behaviour.
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Melia_FoundSisters" : string.Empty;
    }

    public override void SetNextStoryState()
    {
    }
}
