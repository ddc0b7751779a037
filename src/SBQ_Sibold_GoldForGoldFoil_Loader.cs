/*
 * Puts Sibold at his village spawn and offers the QA5_SiboldGoud dialog while QA5_FindGoldFoil is
 * assigned. When that dialog has finished he moves on to the gold icon loader. This is the first
 * step in Sibold's chain, which runs through gold, leaves, gold leaves, the motor part and molar
 * wheel pieces, and ends with him dancing in the dining room.
 */
using Lornevel.Story;
/// <summary>
/// Sets all properties that define that Sibold gives you a chance to use gold on him to obtain gold foil
/// </summary>
public class SBQ_Sibold_GoldForGoldFoil_Loader : StoryBehaviourLoader
{
    #region Behaviours
    /// <summary>
    /// Active only while Liesje's gold foil quest is assigned; before that, Sibold is present but
    /// does nothing.
    /// </summary>
    protected override bool ActiveInStory { get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA5_FindGoldFoil); } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_SiboldGoud); } }
    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.QuestieVillage;
        psrActor.SpawnPoint = "SiboldSpawn";

        // Scene and spawn are set in both branches, so an inactive Sibold still stands in the
        // village; only his behaviour and dialog are cleared.
        if (!ActiveInStory)
        {
            psrActor.CurrentBehaviour = string.Empty;
            psrActor.CurrentDialog = string.Empty;
        }
        else
        {
            var myBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            myBehaviourParameters.HighlightOnStart = true;
            myBehaviourParameters.DisableHighlightOnDialog = true;
            myBehaviourParameters.OnClickDialog = DialogNames.QA5_SiboldGoud;
            // Forcing a loader check after the dialog lets IsReadyForNextBehaviour see the
            // finished dialog straight away.
            myBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Sibold_UseIconGold_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
