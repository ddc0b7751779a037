/*
 * Places Kosmon in the office with no behaviour until the fire-starter design is in the backpack,
 * then hands over to the firestarter-talk loader.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Kosmon_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Checks the backpack contents rather than a quest, so holding the design is the
            // trigger.
            return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.DesignFirestarter);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Kosmon_TalksFirestarter_Loader";
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "KosmonNavigatiaTalksFirestarterSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
