/// <summary>
/// Always attaches SBB_Ostrich_BriBraBrood at the entrance foamball spawn with the bread use-icon
/// dialog. Once that dialog is finished, the loader is ready for the foamball loader.
/// </summary>
public class SBB_Ostrich_BriBraBrood_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    /// <summary>
    /// The same finished dialog also ends the hamster's talking setup in
    /// SBB_HapHamster_BriBraBread_Loader.
    /// </summary>
    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_StruisvogelsUseIconBribraBrood);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
        Actor.State.CurrentDialog = DialogNames.BA4_StruisvogelsUseIconBribraBrood;
        Actor.State.SpawnPoint = "OstrichFoamballSpawn";
        Actor.State.CurrentBehaviour = nameof(SBB_Ostrich_BriBraBrood);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBB_Ostrich_Foamball_Loader);
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
