/*
 * Antwan's first Act 5 stage. He is highlighted at the beach, and his gatekeeper dialog assigns
 * AA5_GetBabyTurtlesToSea, the quest whose assignment makes this loader ready for
 * SBA_Antwan_BeginMinigame_Loader.
 */
using Lornevel.Story;

public class SBA_Antwan_StartAct5_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Antwan_BeginMinigame_Loader);
    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA5_GetBabyTurtlesToSea);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "AntwanBeachIdleLandSpawn";
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        parameters.OnClickDialog = DialogNames.AA5_AntwanGatekeeper;
        parameters.HighlightOnStart = true;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA5_GetBabyTurtlesToSea);
        // After the dialog, the loader is evaluated with the quest from the line above already
        // assigned.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
