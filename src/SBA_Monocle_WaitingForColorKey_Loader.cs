/// <summary>
/// Keeps Monocle in the classroom until act five, then hands over to the act-five loader. While the
/// find-color-key quest is not completed, he has the color-key click dialog, accepts color keys as
/// use items and runs the waiting-for-color-key behaviour. After that quest is completed, his
/// behaviour is cleared.
/// </summary>
public class SBA_Monocle_WaitingForColorKey_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Monocle_StartAct5_Loader).ToString();

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

    protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.AA4_FindColorKeyMonocle);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "MonocleClassroomTalking01Spawn";

        if(ActiveInStory)
        {
            var behaviourSettings = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            behaviourSettings.OnClickDialog = DialogNames.AA4_MonocleOnClickColorKey;
            behaviourSettings.UseIconItem = Lornevel.Story.ActorId.ColorKey;
            // With this off, the loader check in the shown flow comes from
            // SBA_Monocle_WaitingForColorKey, which forces it only after the fourth key's dialog.
            behaviourSettings.ForceLoaderOnItem = false;
            Actor.State.CurrentBehaviour = typeof(SBA_Monocle_WaitingForColorKey).ToString();
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
