/*
 * Keeps the busy bee in its honey role while the AttractBears quest is assigned and the honey pot
 * is not yet in the backpack. It never reports ready for a next behaviour, so the actor stays on
 * this loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_BusyBee_Honey_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.BA5_AttractBears) && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.HoneyPot); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieBusyBeehiveSceneName;
        Actor.State.SpawnPoint = "StoryBeeSpawn";
        Actor.State.CurrentDialog = DialogNames.BA5_BezigeBijtjesHoning;
        // Once the honey pot is in the backpack the scene and dialog are still set, but no
        // behaviour runs.
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_BusyBee_Honey" : string.Empty;
    }

    public override void SetNextStoryState() { }
}
