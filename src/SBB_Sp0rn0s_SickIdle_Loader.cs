/*
 * Places Sp0rn0s at SpeurneusSickSpawn in Kosmon's office with the sick-idle behaviour and no
 * dialog. It hands over to the SpybondPapers loader once the act passes 2.
 */
using UnityEngine;
using Lornevel.Story;

public class SBB_Sp0rn0s_SickIdle_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 2; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "SpeurneusSickSpawn";
        Actor.State.CurrentBehaviour = "SBB_Sp0rn0s_SickIdle";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Sp0rn0s_SpybondPapers_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
