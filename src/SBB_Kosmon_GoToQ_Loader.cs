/*
 * Keeps Kosmon in his office with the elixir-done dialog. The GoToQ behaviour runs until the cure
 * quest is done, or through act 5. For example, the quest done in act 6 leaves him with no
 * behaviour, while the quest unfinished in act 7 keeps him active.
 */
using Lornevel.Story;

public class SBB_Kosmon_GoToQ_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !GameController.Story.QuestMan.IsCompleted(QuestId.BA1_CureSpeurneusAndDragon) || GameController.Story.CurrentAct <= 5; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "CureSicknessSpawn";
        Actor.State.CurrentDialog = DialogNames.BA5_KosmonLevenselixerDone;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Kosmon_GoToQ" : string.Empty;
        // Point of interest only between completing the cure quest and finishing the elixir-done
        // dialog; inactive otherwise.
        Actor.State.CurrentQuestStatus = GameController.Story.QuestMan.IsCompleted(QuestId.BA1_CureSpeurneusAndDragon) && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA5_KosmonLevenselixerDone) ? QuestNavInfo.QuestIconType.PointOfInterest : QuestNavInfo.QuestIconType.Inactive;
    }

    public override void SetNextStoryState() { }
}
