/*
 * The swarm gets the wake-Esmeralda behaviour only while BA1_GetThroatPills is assigned and
 * BA1_WakeEsmeralda is not completed. It always stands at SwarmSpawn in the Boomenie entrance.
 * Once both the throat-pills and candy-pie quests are completed it is ready, and the next state
 * moves it to the magenta-dialog loader and saves.
 */
using Lornevel.Story;

public class SBB_Butterflies_WakeEsmeralda_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory { 
        get { 
            QuestManager qm = GameController.Story.QuestMan;
            return qm.IsAssigned (QuestId.BA1_GetThroatPills) && !qm.IsCompleted (QuestId.BA1_WakeEsmeralda);
        }
    }

    public override bool IsReadyForNextBehaviour { 
        get { return GameController.Story.QuestMan.IsCompleted (QuestId.BA1_GetThroatPills) && GameController.Story.QuestMan.IsCompleted (QuestId.BA1_MakeCandyPie); }
    }

    public override void SetActiveStoryState () {
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Butterflies_WakeEsmeralda" : string.Empty;
        // Unlike the behaviour, the dialog is set whether or not the swarm is active.
        Actor.State.CurrentDialog = DialogNames.BA1_ZwermVlindersGeeftMissie;
        Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
        Actor.State.SpawnPoint = "SwarmSpawn";
    }

    public override void SetNextStoryState () {
        Actor.State.Loader = "SBB_Butterflies_MagentaDialog_Loader";
        Lornevel.Story.StateSaveRequest.SaveState (Actor.State);
    }
}
