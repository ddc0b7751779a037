/*
 * Places the examination-table actor at ExamininationTableSpawn in the Etcetera scene with no
 * behaviour. Once PA2_SolveCaseThreateningLetters is assigned, it hands over to
 * SBP_EtceteraExaminationTable_ExamineThreateningLetter_Loader, whose class name the returned
 * string must match exactly.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_EtceteraExaminationTable_StartAct1_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_EtceteraExaminationTable_ExamineThreateningLetter_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA2_SolveCaseThreateningLetters); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
        Actor.State.SpawnPoint = "ExamininationTableSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
    #endregion
}
