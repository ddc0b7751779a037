/*
 * Places the Esmeralda actor for her alarm-clock stage: at EsmeraldaSpawn in the Boomenie entrance
 * scene, with the BA1_EsmeraldaGeeftMissie dialog and the SBB_Esmeralda_FindAlarmClock behaviour.
 * Once BA1_FindAlarmClock is completed, it points the actor at the GotAlarmClock loader and saves
 * its state.
 */
using UnityEngine;
using Lornevel.Story;

public class SBB_Esmeralda_FindAlarmClock_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.BA1_FindAlarmClock); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene		= GlobalNames.BoomenieEntranceSceneName;
        Actor.State.SpawnPoint			= "EsmeraldaSpawn";
        // ActiveInStory always returns true here, so neither conditional on these two lines ever
        // yields string.Empty.
        Actor.State.CurrentDialog		= (ActiveInStory) ? DialogNames.BA1_EsmeraldaGeeftMissie : string.Empty;
        Actor.State.CurrentBehaviour	= (ActiveInStory) ? "SBB_Esmeralda_FindAlarmClock" : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Esmeralda_GotAlarmClock_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
