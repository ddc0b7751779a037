/*
 * Story loader that places the easel on the Cosmic Mountain beach. Until the spybond key quest is
 * assigned, clicking it assigns that quest and gives the painting item. It is ready for the act 3
 * loader once the story act reaches 3.
 */
using Lornevel.Story;

public class SBA_Schildersezel_GivesPaintingSpybond_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_Schildersezel_StartAct3_Loader";
    /// <summary>
    /// Becomes false as soon as the click dialog's assignment takes effect, so the painting is
    /// offered only once.
    /// </summary>
    protected override bool ActiveInStory => !QuestMan.IsAssigned(QuestId.AA2_FindKeySpybond);

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 3;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SchildersezelBeachIdleSpawn";
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA2_SchildersezelGivesPaintingSpybond;
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
            // ForceLoader evaluation after the dialog lets the newly assigned quest flip
            // ActiveInStory straight away.
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA2_FindKeySpybond);
            parameters.ActionsOnDialog.AddItemToGive(ActorId.PaintingSpybond);
        }
        else
        {
            // Once the quest is assigned, the easel keeps its spot but has no behaviour.
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
