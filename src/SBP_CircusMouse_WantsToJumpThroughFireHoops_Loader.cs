/*
 * The first circus mouse waits highlighted at its spawn in PlanetapieJismondi. Clicking it plays
 * the quest-giving dialog, which gives the FireHoopAndStageList item and assigns
 * PA4_MakeFireHoopAndStage. That assignment is exactly what makes IsReadyForNextBehaviour true for
 * the waiting-for-stage loader, and the dialog's evaluation method is ForceLoader.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_CircusMouse_WantsToJumpThroughFireHoops_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_CircusMouse_WaitingForStageAndFireHoops_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.PA4_MakeFireHoopAndStage);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "CircusMouseSpawn";

        var pams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        pams.OnClickDialog = DialogNames.PA4_MouseGivesQuestMakeFireHoopAndStage;
        pams.HighlightOnStart = true;
        pams.DisableHighlightOnDialog = true;
        pams.ActionsOnDialog.AddItemToGive(ActorId.FireHoopAndStageList)
                            .AddQuestToAssign(QuestId.PA4_MakeFireHoopAndStage);
        pams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
