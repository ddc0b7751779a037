/// <summary>
/// Places Monocle in the classroom with the quest-giving dialog on click. The dialog assigns the
/// find-color-key quest and forces a loader check. The loader is ready once any color key is in the
/// backpack, and then hands over to the waiting-for-color-key loader.
/// </summary>
public class SBA_Monocle_WantsYouToFindColorKey_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Monocle_WaitingForColorKey_Loader).ToString();

    public override bool IsReadyForNextBehaviour => GameController.Story.BackPack.ContainsActorByObjectId(Lornevel.Story.ActorId.ColorKey);

    protected override bool ActiveInStory => !QuestMan.IsAssigned(QuestId.AA4_FindColorKeyMonocle);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "MonocleClassroomTalking01Spawn";

        var behaviourSettings = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        // Keep these two lines in sync!
        behaviourSettings.HighlightOnStart = ActiveInStory;
        behaviourSettings.OnClickDialog = DialogNames.AA4_MonocleGivesQuestFindColorKey;

        behaviourSettings.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
        // Assigning the quest here is what turns ActiveInStory false, so the highlight is off the
        // next time this state is set.
        behaviourSettings.ActionsOnDialog.AddQuestToAssign(QuestId.AA4_FindColorKeyMonocle);
    }
}
