/*
 * First Esmeralda stage. It places her at EsmeraldaSpawn in the Boomenie entrance scene with the
 * SBB_Esmeralda_Sleeping behaviour and the mission dialog, which that behaviour starts after she
 * wakes. Once BA1_WakeEsmeralda is completed, it hands over to the FindAlarmClock loader and
 * saves.
 */
using UnityEngine;
using Lornevel.Story;

public class SBB_Esmeralda_Sleeping_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.BA1_WakeEsmeralda); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene		= GlobalNames.BoomenieEntranceSceneName;
        Actor.State.SpawnPoint			= "EsmeraldaSpawn";
        Actor.State.CurrentDialog		= DialogNames.BA1_EsmeraldaGeeftMissie;
        Actor.State.CurrentBehaviour	= "SBB_Esmeralda_Sleeping";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Esmeralda_FindAlarmClock_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
