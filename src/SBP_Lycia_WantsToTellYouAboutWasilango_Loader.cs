/*
 * Gives Lycia the Wasilango analysis dialog at LyciaSpawn. The click dialog and ForceLoader
 * evaluation are always set. Highlighting and completing the Analysed condition apply only while
 * PA2_AnalyseWasilango is not completed. The next loader is SBP_Lycia_EndAct2_Loader.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Lycia_WantsToTellYouAboutWasilango_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Lycia_EndAct2_Loader"; }
    }

    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsCompleted(QuestId.PA2_AnalyseWasilango); }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Both quests are required. For example, with the analysis completed but
        // PA2_OpenGateMetsaShrine not completed, Lycia stays in this state.
        get { return QuestMan.IsCompleted(QuestId.PA2_AnalyseWasilango) && QuestMan.IsCompleted(QuestId.PA2_OpenGateMetsaShrine); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "LyciaSpawn";
        DefaultStoryBehaviourParameters p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.OnClickDialog = DialogNames.PA2_LyciaGivesAnalysisWasilango;
        p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        // After the analysis quest is completed, the dialog still plays but is neither highlighted
        // nor completes the condition again.
        if (ActiveInStory)
        {
            p.HighlightOnStart = true;
            p.DisableHighlightOnDialog = true;
            p.ActionsOnDialog.SetConditionToComplete(
                QuestId.PA2_AnalyseWasilango,
                QuestConditions.PA2_AnalyseWasilango.Analysed);
        }
    }
    #endregion
}
