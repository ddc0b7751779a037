/*
 * Puts Najade at an angry spawn in the aquatic lab with a highlighted click dialog. She moves on
 * when either the onsen quest is completed or that dialog has been finished.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Najade_HidingInfo_Loader : StoryBehaviourLoader
{

    protected override string NextStoryStateLoader { get { return "SBA_Najade_IsAtMadameQ_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA2_ClearWaterOnsen) ||
            GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_NajadeHidesInfoHydira);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "NajadeChemlabAngrySpawn";
        var behavParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behavParams.OnClickDialog = DialogNames.AA2_NajadeHidesInfoHydira;
        // Requests a loader evaluation after the dialog, which is the moment the finished-dialog
        // check above can first become true.
        behavParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        behavParams.HighlightOnStart = true;
        behavParams.DisableHighlightOnDialog = true;
        behavParams.TeleportOnForceLoader = true;
    }

    public override void SetNextStoryState()
    {
        // Resets the one-liner group to 0 before handing over, replacing the group 1 that
        // SBA_Najade_TalkingToHydira_Loader sets.
        Actor.State.OnelinerGroup = 0;
        base.SetNextStoryState();
    }
}
