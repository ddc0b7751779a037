/*
 * Holds Esmeralda at EsmeraldaSpawn in the Boomenie entrance scene with no dialog or behaviour.
 * Once BA1_RepairBeehive is assigned, it hands the actor to the FeedbackGigaballonnen loader and
 * saves its state.
 */
using UnityEngine;
using Lornevel.Story;

public class SBB_Esmeralda_GotAlarmClock_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.BA1_RepairBeehive); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene		= GlobalNames.BoomenieEntranceSceneName;
        Actor.State.SpawnPoint			= "EsmeraldaSpawn";
        // Both are cleared, so no behaviour script or dialog runs for her in this stage.
        Actor.State.CurrentBehaviour	= string.Empty;
        Actor.State.CurrentDialog		= string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Esmeralda_FeedbackGigaballonnen_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
