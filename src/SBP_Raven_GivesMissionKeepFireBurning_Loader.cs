/*
 * Places the raven in the origin scene with a highlighted click dialog that assigns the Keep Fire
 * Burning quest; once that quest is assigned, the loader is ready for the waiting loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Raven_GivesMissionKeepFireBurning_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.PA3_KeepFireBurning);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return nameof(SBP_Raven_WaitingForKeepFireBurningItems_Loader);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaOrigin;
        Actor.State.SpawnPoint = "RavenSpawn";

        var p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.OnClickDialog = DialogNames.PA3_RavenGivesQuestKeepFireBurning;
        p.HighlightOnStart = true;
        p.ActionsOnDialog.AddQuestToAssign(QuestId.PA3_KeepFireBurning);
        // The highlight turns off when the dialog plays, and the forced loader evaluation then
        // finds the quest assigned and moves on.
        p.DisableHighlightOnDialog = true;
        p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
