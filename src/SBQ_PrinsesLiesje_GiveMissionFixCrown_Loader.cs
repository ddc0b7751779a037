/*
 * Shows the princess at PrinsesLiesjeSpawn in the no-crown behaviour with a highlighted
 * QA3_LiesjeGeeftMissieKroon dialog that assigns QA3_FixCrown. Readiness is the exact opposite of
 * ActiveInStory on that quest. The quest can be assigned here or by the waiting-for-crown
 * behaviour's dialog handler, and either way the fixed-crown waiting loader is stored next.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;
using UnityEngine;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_PrinsesLiesje_GiveMissionFixCrown_Loader 
    : StoryBehaviourLoader
{
    protected override bool ActiveInStory => !GameController.Story.QuestMan.IsAssigned(QuestId.QA3_FixCrown);

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.QA3_FixCrown);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "PrinsesLiesjeSpawn";
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.HighlightOnStart = true;
        parms.DisableHighlightOnDialog = true;
        parms.OnClickDialog = DialogNames.QA3_LiesjeGeeftMissieKroon;
        parms.ActionsOnDialog.AddQuestToAssign(QuestId.QA3_FixCrown);
        parms.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        Actor.State.CurrentBehaviour = "SBQ_PrinsesLiesje_NoCrown";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PrinsesLiesje_WaitingForFixedCrown_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
