/*
 * Opens the throne-cleaning chain: the highlighted actor at PrinsesLiesjeSpawn in the throne room
 * assigns quest QA5_CleanThrone through its click dialog. Once that quest is assigned, the water
 * bucket step follows, then royal soap, then scrubbing brush.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_PrinsesLiesje_GiveMissionCleanThrone_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    /// <summary>
    /// Checks assignment, not completion, so the step ends as soon as the dialog action has
    /// assigned the quest.
    /// </summary>
    public override bool IsReadyForNextBehaviour => 
        GameController.Story.QuestMan.IsAssigned(QuestId.QA5_CleanThrone);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieThroneRoom;
        Actor.State.SpawnPoint = "PrinsesLiesjeSpawn";

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.QA5_LiesjeGeeftMissiePoetsbeurt;
        behaviourParams.HighlightOnStart = true;
        behaviourParams.DisableHighlightOnDialog = true;
        behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.QA5_CleanThrone);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PrinsesLiesje_UseIconWaterBucketWood_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
