/*
 * Has the et cetera door hand out the recycle-tools quest through its click dialog, and advances
 * to waiting for the tools once that quest is assigned.
 */
using Lornevel.Story;

public class SBA_EtCeteraDoor_SaysToRecyclePlastic_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBA_EtCeteraDoor_WaitingForRecycleTools_Loader"; } }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.AA3_GetRecycleTools);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;

        var dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        dsbp.OnClickDialog = DialogNames.AA3_SpeurneusGivesQuestRecycleTools;
        dsbp.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_GetRecycleTools);
        // Evaluation after the dialog uses ForceLoader; IsReadyForNextBehaviour tests the very
        // quest this dialog assigns.
        dsbp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        dsbp.HighlightOnStart = true;
        dsbp.DisableHighlightOnDialog = true;
    }

}
