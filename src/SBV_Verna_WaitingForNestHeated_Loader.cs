/*
 * Gives Verna the SBV_Verna_WaitingForNestHeated behaviour at VernaSpawn in the lava village until
 * quest VA2_HeatNest is completed, and an empty behaviour at the same place afterwards. Readiness
 * depends on the story being past act 2, and SetNextStoryState records
 * SBV_Verna_GiveMissionPie_Loader and saves.
 */
using Lornevel.Story;

class SBV_Verna_WaitingForNestHeated_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return !GameController.Story.QuestMan.IsCompleted(QuestId.VA2_HeatNest); } }

    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct > 2; } }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "VernaSpawn";

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        Actor.State.CurrentBehaviour = nameof(SBV_Verna_WaitingForNestHeated); 
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = $"{nameof(SBV_Verna_GiveMissionPie_Loader)}";
        StateSaveRequest.SaveState(Actor.State);
    }
}
