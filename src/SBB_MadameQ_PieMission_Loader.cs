/*
 * Decides where Madame Q stands for the pie mission and which behaviour she runs, and hands over
 * to SBB_MadameQ_Rapport_Loader once the elixir dialog is done.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_MadameQ_PieMission_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // The window opens once BA5_RepairCompassKwiet is assigned and closes when
            // BA5_AttractBears is completed.
            return GameController.Story.QuestMan.IsAssigned(QuestId.BA5_RepairCompassKwiet) && !GameController.Story.QuestMan.IsCompleted(QuestId.BA5_AttractBears);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA5_KosmonLevenselixerDone);
        }
    }

    public override void SetActiveStoryState()
    {
        // Set on both branches, so she is in the office whether the mission is running or not.
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;

        if (ActiveInStory)
        {
            // Outside the mission window she stands at her work spot with no dialog, no behaviour
            // and an inactive quest icon, so clicking her does nothing.
            Actor.State.SpawnPoint = "Inspect";
            Actor.State.CurrentDialog = DialogNames.BA5_MQGeeftMissieHoningTaart;
            Actor.State.CurrentBehaviour = "SBB_MadameQ_PieMission";
            Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
        }
        else
        {
            Actor.State.SpawnPoint = "QWorkSpawn";
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        }
    }

    public override void SetNextStoryState()
    {
        // Only the loader name changes here; the new loader sets her scene and behaviour itself.
        Actor.State.Loader = "SBB_MadameQ_Rapport_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
