/*
 * Last loader for the safe: IsReadyForNextBehaviour is always false and no next loader is named.
 * It chooses SBA_SafeSpybond_TakeColorKey until the collected flag is set, then
 * SBA_SafeSpybond_IsEmpty.
 */
using Lornevel.Story;

public class SBA_SafeSpybond_TakeColorKey_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return false;
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			// The flag is unset at first, so the key is offered; after it is taken, the empty-safe
			// behaviour is chosen.
			return !Actor.State.GetBool(SBA_SafeSpybond_TakeColorKey.CollectedColorKeyPuzzle);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		Actor.State.SpawnPoint = "SafeSpybondSpawn";
		if (ActiveInStory)
		{
			Actor.State.CurrentBehaviour = "SBA_SafeSpybond_TakeColorKey";
		}
		else
		{
			Actor.State.CurrentBehaviour = "SBA_SafeSpybond_IsEmpty";
		}
	}
}
