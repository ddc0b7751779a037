/*
 * Speurneus reading at the tropical bar spawn in AquarieCosmicMountain. A highlighted click plays
 * the dialog that assigns AA4_FindMathematicalFormula and evaluates with ForceLoader. That
 * assignment makes him ready for the Etcetera loader.
 */
using Lornevel.Story;

public class SBA_Speurneus_WantsYouToFindMathFormula_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Speurneus_AtEtceteraBusyWithMathFormula_Loader);

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_FindMathematicalFormula);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SpeurneusBarTropicalReadingSpawn";
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.AA4_SpeurneusGivesQuestMathematicalFormula;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA4_FindMathematicalFormula);
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        // The next stage puts Speurneus in the Etcetera scene rather than this one, and this flag
        // applies when the forced loader check moves him.
        parameters.TeleportOnForceLoader = true;
    }
}
