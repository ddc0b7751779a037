/*
 * Clears Sainkho's scene, spawn point and behaviour until the backpack holds the pelts. The
 * ItemCollected listener forces a loader check only when the collected actor is the pelts.
 * Readiness looks the pelts up by object id in the backpack, so it can hold on the next check
 * after that.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Sainkho_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Sainkho_WaitingForPelts_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Pelts);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}

	private void Awake()
	{
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}

	private void OnItemCollected(ActorMessageArgs args)
	{
		// Collecting any other item does not trigger a check.
		if (args.actor.ActorId == ActorId.Pelts)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
