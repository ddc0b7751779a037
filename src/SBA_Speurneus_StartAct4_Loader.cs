/*
 * Speurneus's Act 4 entry at the ice bank. A highlighted click plays the dialog that assigns
 * AA4_GetSpeurneusDry and evaluates with ForceLoader. That assignment makes him ready for the ice
 * walls loader.
 */
using Lornevel.Story;

public class SBA_Speurneus_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Speurneus_InFrontOfIceWalls_Loader);
    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_GetSpeurneusDry);
    /// <summary>
    /// Fixed to false. SetActiveStoryState does not read it, so the highlight and dialog are set
    /// unconditionally.
    /// </summary>
    protected override bool ActiveInStory => false;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SpeurneusIceBankIdleSpawn";
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.AA4_SpeurneusGivesQuestGetDry;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA4_GetSpeurneusDry);
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
