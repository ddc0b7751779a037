/*
 * Keeps Kosmon at CureSicknessSpawn in his office with the BA1_KosmonGeeftMissie dialog, and runs
 * the CureSickness behaviour until BA1_MakeCandyPie is completed. It hands over to the Reminder
 * loader once the act passes 1.
 */
using UnityEngine;
using Lornevel.Story;

public class SBB_Kosmon_CureSickness_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !GameController.Story.QuestMan.IsCompleted(QuestId.BA1_MakeCandyPie); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 1; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "CureSicknessSpawn";
        Actor.State.CurrentDialog = DialogNames.BA1_KosmonGeeftMissie;
        // After the pie quest completes, the dialog stays set but no behaviour runs, so nothing
        // here starts it.
        Actor.State.CurrentBehaviour = (ActiveInStory) ? "SBB_Kosmon_CureSickness" : string.Empty;

        // The quest icon shows Assignable until the quest is assigned and Inactive after, whatever
        // ActiveInStory returns.
        Actor.State.CurrentQuestStatus = (GameController.Story.QuestMan.IsAssigned(QuestId.BA1_CureSpeurneusAndDragon)) ? 
            QuestNavInfo.QuestIconType.Inactive : QuestNavInfo.QuestIconType.Assignable;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Kosmon_Reminder_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
