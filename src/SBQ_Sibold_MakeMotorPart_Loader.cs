/*
 * Lets Sibold tell the player about the new motor part once QA5_MakeLastEnginePart has been
 * assigned, which is the same condition that ended the gold leaves loader. After his
 * QA5_SiboldMotorOnderdeel dialog has finished, he moves to the loader where the player uses gold
 * on him for the molar wheel. Until the quest is assigned he stands in the village without a
 * behaviour or dialog.
 */
using Lornevel.Story;
/// <summary>
/// Sets all properties that define that Sibold tells the player about making a new motor part.
/// </summary>
public class SBQ_Sibold_MakeMotorPart_Loader : StoryBehaviourLoader
{
    #region Behaviours


    /// <summary>
    /// Becomes true only when the quest is assigned.
    /// </summary>
    protected override bool ActiveInStory { get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA5_MakeLastEnginePart); } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_SiboldMotorOnderdeel); } }
    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.QuestieVillage;
        psrActor.SpawnPoint = "SiboldSpawn";

        if (!ActiveInStory)
        {
            // The inactive branch still keeps the village scene and spawn set above, so Sibold
            // appears without anything to click.
            psrActor.CurrentDialog = string.Empty;
            psrActor.CurrentBehaviour = string.Empty;

            // When the pink fog quest is complete, the inactive Sibold gets oneliner group 1;
            // otherwise his group is unchanged.
            if (GameController.Story.QuestMan.IsCompleted(QuestId.QA1_ResolvePinkFog)) { psrActor.OnelinerGroup = 1; }
        }
        else
        {
            var myBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            myBehaviourParameters.OnClickDialog = DialogNames.QA5_SiboldMotorOnderdeel;
            myBehaviourParameters.HighlightOnStart = true;
            myBehaviourParameters.DisableHighlightOnDialog = true;
            // Forcing a loader check after the dialog makes the finished QA5_SiboldMotorOnderdeel
            // visible to IsReadyForNextBehaviour at once.
            myBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Sibold_UseIconGoldMolarwheel_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
