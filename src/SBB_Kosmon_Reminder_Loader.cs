/*
 * Keeps Kosmon in the office at one spawn with the reminder dialog. The reminder behaviour applies
 * from act 2 until the magenta mushroom quest is completed. After act 3 the actor passes to the
 * speurneus loader.
 */
using Lornevel.Story;

/// <summary>
/// This SBB_Loader implements Kosmon's spawn and behaviour in the old script
/// </summary>
public class SBB_Kosmon_Reminder_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // For example, in act 1 this is false whatever the quest state, yet the scene, spawn
            // and dialog below are still written.
            return GameController.Story.CurrentAct > 1 
                && !GameController.Story.QuestMan.IsCompleted(QuestId.BA2_PickMagentaMushroom);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 3; 
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "CureSicknessSpawn";
        Actor.State.CurrentDialog = DialogNames.BA2_KosmonHerinneringMissie;
        // Only the behaviour depends on ActiveInStory; the reminder dialog stays set even when the
        // loader is inactive.
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Kosmon_Reminder" : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Kosmon_FindSpeurneus_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
