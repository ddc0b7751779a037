/*
 * Story loader that places the actor at Cosmic Mountain. The spawn depends on whether the music
 * box quest is done, and the oneliner group is chosen from the harp quest. It is ready for the
 * onsen loader once the triggering dialog has finished. A DialogEnded listener re-checks the
 * loader as soon as that dialog ends.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Sibold_StandingAtCosmicMountain_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_Sibold_WantsHelpWithOnsen_Loader";
    protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.AA1_FindMusicBox);

    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(triggeringDialog);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        // While AA1_FindMusicBox is not completed, the actor is in the jacuzzi; afterwards the
        // actor stands next to the onsen.
        Actor.State.SpawnPoint = ActiveInStory ? "SiboldOnsenJacuzziSpawn" : "SiboldNextToOnsenIdleSpawn";
        // Group 1 while the harp quest is active, otherwise 0. The value is set only when this
        // state is applied.
        Actor.State.OnelinerGroup = QuestMan.IsActive(QuestId.AA2_RecoverHarpFromHydira) ? 1 : 0;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    public override void SetNextStoryState()
    {
        // Resets the group to 0 before handing over, so the harp oneliners do not carry into the
        // next loader.
        Actor.State.OnelinerGroup = 0;
        base.SetNextStoryState();
    }

    /// <summary>
    /// Shared by the readiness check and the dialog listener, so both react to the same dialog.
    /// </summary>
    private static readonly string triggeringDialog = DialogNames.AA2_HippieHamsterHelpSibold;

    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == triggeringDialog)
        {
            Actor.ForceLoaderCheck();
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }
}
