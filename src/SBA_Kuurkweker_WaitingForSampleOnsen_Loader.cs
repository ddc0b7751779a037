/*
 * Sets the Kuurkweker up to accept the Onsen sample as a used item, which is removed from the
 * backpack. The loader advances to the printed-paper loader once the ReceivedSample flag is true.
 * The waiting behaviour sets that flag when the item is used.
 */
using Lornevel.Story;

public class SBA_Kuurkweker_WaitingForSampleOnsen_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Kuurkweker_PrintedPaper_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// False until the item is used, because the flag is only set in the waiting
			// behaviour's item action.
			return this.Actor.State.GetBool(SBA_Kuurkweker_WaitingForSampleOnsen_Loader.ReceivedSampleProp);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
		this.Actor.State.SpawnPoint = "KuurkwekerSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.UseIconItem = ActorId.SampleOnsen;
		defaultStoryBehaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.SampleOnsen);
		// Disabled so the loader check waits for the printing callback instead of running on the
		// item use itself.
		defaultStoryBehaviourParameters.ForceLoaderOnItem = false;
		this.Actor.State.CurrentBehaviour = "SBA_Kuurkweker_WaitingForSampleOnsen";
	}

	public static readonly string ReceivedSampleProp = "ReceivedSample";
}
