/*
 * Has Aballon at the tower exterior hand out the castle mission. The click dialog assigns
 * VA4_ReinforceCastle and forces a loader check. IsReadyForNextBehaviour only asks whether that
 * quest is assigned, so the actor then advances to SBV_Aballon_WaitForKnights_Loader and its state
 * is saved.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Aballon_ReinforceCastle_Loader : StoryBehaviourLoader
{
    #region Protected methods

    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA4_ReinforceCastle); }
    }
    #endregion

    #region Public methods

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "AballonSpawn";
        Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;

        DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        param.HighlightOnStart = true;
        // The highlight set at start is switched off once the dialog runs.
        param.DisableHighlightOnDialog = true;
        param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        param.OnClickDialog = DialogNames.VA4_AballonGeeftMissieKasteel;

        param.ActionsOnDialog.AddQuestToAssign(QuestId.VA4_ReinforceCastle);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Aballon_WaitForKnights_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
