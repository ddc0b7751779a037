/*
 * Keeps the river sample spot in the ice world. While the player has no ice-river sample and the
 * clear-toxic-waste quest is unassigned, a test tube can be used on the spot to trade for a
 * sample.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_RiverSampleSpot_SampleRiver_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // This is exactly the negation of QDog's start-of-act readiness check. The spot stops
        // offering the trade under the same condition that lets QDog move on.
        get { return !GameController.Story.BackPack.ContainsActorByObjectId(Lornevel.Story.ActorId.SampleIceRiver) && !QuestMan.IsAssigned(QuestId.AA5_ClearToxicWaste); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SampleRiverSpot";
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.UseIconItem = Lornevel.Story.ActorId.TestTube;
            parameters.ActionsOnItem.AddItemToRemove(Lornevel.Story.ActorId.TestTube);
            parameters.ActionsOnItem.AddItemToGive(Lornevel.Story.ActorId.SampleIceRiver);
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
