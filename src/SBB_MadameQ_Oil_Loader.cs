/// <summary>
/// Puts Madame Q in Kosmon's office for the oil dialog. SBB_MadameQ_Oil is attached only while the
/// handlebar quest is assigned and that dialog is unfinished. The loader is ready to move to the
/// lost books loader once the lost books quest is assigned.
/// </summary>
public class SBB_MadameQ_Oil_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return (
                GameController.Story.QuestMan.IsAssigned(QuestId.BA4_OilHandlebarsKwiet)
                && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_MQOlie)
            );
        }
    }

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.BA4_BringBackLostBooks);

    public override void SetActiveStoryState()
    {
        // The oneliner group is set to 1 only after the speurneus quest is complete; otherwise the
        // stored value is left as it is.
        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA4_FindSpeurneusBack))
        {
            Actor.State.OnelinerGroup = 1;
        }
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.CurrentDialog = DialogNames.BA4_MQOlie;
        Actor.State.SpawnPoint = "MQCureSicknessSpawn";
        Actor.State.CurrentBehaviour = ActiveInStory ? nameof(SBB_MadameQ_Oil) : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBB_MadameQ_LostBooks_Loader);
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
