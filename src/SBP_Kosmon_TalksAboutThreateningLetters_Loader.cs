/*
 * Moves Kosmon to KosmonSpawn in the Cyrimex school, highlighted, with a click dialog that gives
 * the threatening-letters quest. Once PA2_SolveCaseThreateningLetters is assigned, it hands over
 * to SBP_Kosmon_WaitingForLetterWithFingerPrints_Loader.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Kosmon_TalksAboutThreateningLetters_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Kosmon_WaitingForLetterWithFingerPrints_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA2_SolveCaseThreateningLetters); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
        Actor.State.SpawnPoint = "KosmonSpawn";
        DefaultStoryBehaviourParameters p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.OnClickDialog = DialogNames.PA2_KosmonGivesQuestThreateningletters;
        // The dialog action assigns the same quest that IsReadyForNextBehaviour waits for, and
        // ForceLoader evaluation runs on that dialog, so finishing it is what advances this
        // loader.
        p.ActionsOnDialog.AddQuestToAssign(QuestId.PA2_SolveCaseThreateningLetters);
        p.HighlightOnStart = true;
        p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
    #endregion
}
