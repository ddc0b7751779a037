/*
 * Shows Sibold with his finished gold leaves: he is highlighted and offers the
 * QA5_SiboldBladgoudDone dialog, which hands the player the gold foil. The loader stays active
 * only until that dialog has finished. It hands over to the motor part loader once
 * QA5_MakeLastEnginePart is assigned, which is the same check that makes that next loader active.
 */
using Lornevel.Story;
/// <summary>
/// Sets all properties that define that Sibold has finished the gold leaves and wants to start working on the last part of the engine
/// </summary>
public class SBQ_Sibold_GoldLeavesReady_Loader : StoryBehaviourLoader
{
    #region Fields
    /// <summary>
    /// Number of GoldFoil items given in the dialog, one AddItemToGive call per item.
    /// </summary>
    private static readonly int amountOfGoldFoil = 10;
    #endregion

    #region Behaviours


    /// <summary>
    /// Once the done dialog has finished, this turns false and the inactive branch below applies
    /// until the quest assignment moves Sibold on.
    /// </summary>
    protected override bool ActiveInStory { get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_SiboldBladgoudDone); } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA5_MakeLastEnginePart); } }
    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.QuestieVillage;
        psrActor.SpawnPoint = "SiboldSpawn";

        if (!ActiveInStory)
        {
            psrActor.CurrentBehaviour = string.Empty;
            psrActor.CurrentDialog = string.Empty;

            // OnelinerGroup is changed only after QA1_ResolvePinkFog is complete; otherwise the
            // existing value is kept.
            if (GameController.Story.QuestMan.IsCompleted(QuestId.QA1_ResolvePinkFog)) { psrActor.OnelinerGroup = 1; }
        }
        else
        {
            var myBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            myBehaviourParameters.OnClickDialog = DialogNames.QA5_SiboldBladgoudDone;
            myBehaviourParameters.HighlightOnStart = true;
            myBehaviourParameters.DisableHighlightOnDialog = true;
            myBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

            // Queues one GoldFoil give per loop pass: with amountOfGoldFoil at 10, i runs from 0
            // to 9, so the dialog gives ten items.
            for (int i = 0; i < amountOfGoldFoil; i++) { myBehaviourParameters.ActionsOnDialog.AddItemToGive(ActorId.GoldFoil); }

            // Selects the idle-animation behaviour class by name, so its DoInit plays the Idle1
            // trigger.
            psrActor.CurrentBehaviour = nameof(SBQ_Sibold_GoldLeavesReady);
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Sibold_MakeMotorPart_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
