/*
 * Places Selma at the drumming spawn in the ice world with a highlighted click dialog whose
 * actions assign AA4_GetRemoteAndCanoe. That assignment is also the readiness test. ForceLoader is
 * set as the dialog's evaluation method, and the chain then moves to the waiting loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Selma_WantsYouToGetRemoteAndCanoe_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Selma_WaitingForRemoteAndCanoe_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA4_GetRemoteAndCanoe); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SelmaIceBankDrummingSpawn";

        var data = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        data.HighlightOnStart = true;
        data.DisableHighlightOnDialog = true;
        data.OnClickDialog = DialogNames.AA4_SelmaGivesQuestGetRemoteAndCanoe;
        data.ActionsOnDialog.AddQuestToAssign(QuestId.AA4_GetRemoteAndCanoe);
        data.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
