/*
 * Shows Sibold with the last engine part ready. His QA5_SiboldMotoronderdeelDone dialog gives the
 * player a MolarWheel and completes the LadeLastEnginepart condition of QA5_MakeLastEnginePart.
 * The loader stays active only until that dialog has finished. After that, Sibold stands idle in
 * the village until QA1_FixRacket is complete, and then he moves to the dining room dancing
 * loader.
 */
using Lornevel.Story;
/// <summary>
/// Sets all properties that define that Sibold has finished making the last part of the engine and wants to give it to the player
/// </summary>
public class SBQ_Sibold_LastEnginePartReady_Loader : StoryBehaviourLoader
{
    #region Behaviours


    /// <summary>
    /// Turns false as soon as the handover dialog has finished, so the item and the quest condition
    /// are offered through this loader just once.
    /// </summary>
    protected override bool ActiveInStory { get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_SiboldMotoronderdeelDone); } }
    /// <summary>
    /// Readiness depends on a separate quest, not on the dialog, so Sibold can stay in his inactive
    /// village state for some time.
    /// </summary>
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket); } }
    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.QuestieVillage;
        psrActor.SpawnPoint = "SiboldSpawn";

        if (!ActiveInStory)
        {
            psrActor.CurrentBehaviour = string.Empty;
            psrActor.CurrentDialog = string.Empty;

            // When the pink fog quest is complete, switches the inactive Sibold to oneliner group
            // 1; otherwise the current group is left as it is.
            if (GameController.Story.QuestMan.IsCompleted(QuestId.QA1_ResolvePinkFog)) { psrActor.OnelinerGroup = 1; }
        }
        else
        {
            var myBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            myBehaviourParameters.OnClickDialog = DialogNames.QA5_SiboldMotoronderdeelDone;
            myBehaviourParameters.HighlightOnStart = true;
            myBehaviourParameters.DisableHighlightOnDialog = true;
            myBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            myBehaviourParameters.ActionsOnDialog.AddItemToGive(ActorId.MolarWheel);
            // The dialog's actions both hand over the part and complete a condition of
            // QA5_MakeLastEnginePart.
            myBehaviourParameters.ActionsOnDialog.SetConditionsToComplete(QuestId.QA5_MakeLastEnginePart, QuestConditions.QA5_MakeLastEnginePart.LadeLastEnginepart);

            psrActor.CurrentBehaviour = nameof(SBQ_Sibold_LastEnginePartReady);
        }

    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Sibold_DancingInDiningRoom_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
