/*
 * Places Aras at ArasSpawn in the rocket interior with a highlighted dialog that assigns three
 * quests: VA5_MakeFuel, VA5_FillFueltank and VA5_FixInventionAras. Readiness checks only
 * VA5_MakeFuel. The empty battery loader is saved as the next state.
 */
using Lornevel.Story;

public class SBV_Aras_GiveMissionMakeFuel_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA5_MakeFuel); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieRocketInterior;
        Actor.State.SpawnPoint = "ArasSpawn";
        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.VA5_ArasGeeftMissieBrandstof;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA5_MakeFuel);
        // Completing VA5_FillFueltank is what moves Alfie and Alfons on to their party loaders.
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA5_FillFueltank);
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA5_FixInventionAras);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Aras_UseIconEmptyBattery_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
