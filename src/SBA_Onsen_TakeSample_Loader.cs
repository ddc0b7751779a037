/*
 * Keeps the onsen dirty. While no onsen sample is in the backpack, the player can use a test tube
 * on it, which swaps the tube for a sample. The loader hands over to the antidote-waiting loader
 * once the antidote quest is completed.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Onsen_TakeSample_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Onsen_WaitingForAntidote_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
			return QuestMan.IsCompleted(QuestId.AA2_MakeAntidoteOnsen);
		}
	}
    
    protected override bool ActiveInStory { get { return !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SampleOnsen); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "OnsenSpawn";
        var behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        if (ActiveInStory)
        {
            behaviourParams.UseIconItem = ActorId.TestTube;
            behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.TestTube);
            behaviourParams.ActionsOnItem.AddItemToGive(ActorId.SampleOnsen);
        }
        // Set in both branches, so the onsen stays dirty even after the sample has been taken.
        Actor.State.CurrentBehaviour = "SBA_Onsen_IsDirty";
    }
}
