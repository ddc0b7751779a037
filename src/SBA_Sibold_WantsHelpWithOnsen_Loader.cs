/*
 * Story loader that places the actor next to the onsen and highlights it. Its click dialog assigns
 * AA2_ClearWaterOnsen, and that assignment is also what makes it ready for the waiting loader.
 */
using Lornevel.Story;

public class SBA_Sibold_WantsHelpWithOnsen_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_Sibold_WaitingForAntidoteOnsen_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA2_ClearWaterOnsen);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SiboldNextToOnsenIdleSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA2_SiboldGivesQuestClearOnsen;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA2_ClearWaterOnsen);
    }
}
