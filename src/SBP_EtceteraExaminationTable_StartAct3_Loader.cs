/*
 * Places the examination-table actor at ExamininationTableSpawn in the Etcetera scene with no
 * behaviour. Once PA3_TestThreateningLetterTwo is assigned, it hands over to
 * SBP_EtceteraExaminationTable_ExamineThreateningLetterTwo_Loader, whose class name the returned
 * string must match exactly.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_EtceteraExaminationTable_StartAct3_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA3_TestThreateningLetterTwo); }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBP_EtceteraExaminationTable_ExamineThreateningLetterTwo_Loader";  }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
        Actor.State.SpawnPoint = "ExamininationTableSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
    #endregion
}
