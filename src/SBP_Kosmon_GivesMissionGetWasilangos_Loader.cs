/*
 * Puts Kosmon in the office with a highlighted dialog that assigns the Wasilango quest, and hands
 * over to the waiting loader once that quest is assigned.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Kosmon_GivesMissionGetWasilangos_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.PA5_GetWasilangos);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Kosmon_WaitingForWasilangos_Loader";
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieOfficeSpybond;
        Actor.State.SpawnPoint = "KosmonSpawn";
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.PA5_KosmonGivesQuestGetWasilangos;
        parameters.HighlightOnStart = true;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA5_GetWasilangos);
        // ForceLoader re-evaluation after the dialog lets the readiness check see the quest that
        // the dialog just assigned.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
