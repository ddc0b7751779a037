/*
 * Keeps Sp0rn0s digging in the lava village while he waits for the shovel. A click opens
 * VA2_SpeurneusGeeftMissieSchop, and using the Shovel item opens VA2_SpeurneusUseIconSchop.
 * Readiness is that second dialog finishing, and SetNextStoryState records
 * SBV_Sp0rn0s_Digging_Loader and saves.
 */
using Lornevel.Story;

public class SBV_Sp0rn0s_WaitingForShovel_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_SpeurneusUseIconSchop);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "SpawnPointSpeurneus";

        DefaultStoryBehaviourParameters behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.UseIconItem = ActorId.Shovel;
        behaviourParams.OnClickDialog = DialogNames.VA2_SpeurneusGeeftMissieSchop;
        behaviourParams.OnItemDialog = DialogNames.VA2_SpeurneusUseIconSchop;
        // Using the item lists the shovel for removal and also sets ForceLoaderOnItem.
        // SBV_Sp0rn0s_Digging then picks the shovel variant once VA2_SpeurneusUseIconSchop is
        // finished.
        behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.Shovel);
        behaviourParams.ForceLoaderOnItem = true;
        Actor.State.CurrentBehaviour = nameof(SBV_Sp0rn0s_Digging);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = $"{nameof(SBV_Sp0rn0s_Digging_Loader)}";
        StateSaveRequest.SaveState(Actor.State);
    }
}
