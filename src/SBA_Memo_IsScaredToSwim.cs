/*
 * Adds a listener for time-lock updates to the default dialog behaviour. The listener forces a
 * loader check once Memo's deciding-to-swim time lock has passed, and it is removed on destroy.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Memo_IsScaredToSwim : DefaultStoryBehaviour
{
	protected override void DoInit()
	{
		base.DoInit();
		Messenger.AddListener(Messages.UnlockedTimelocksUpdated, new Callback(this.OnTimeLockUpdated));
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, new Callback(this.OnTimeLockUpdated));
	}

	private void OnTimeLockUpdated()
	{
		// Other time-lock updates and ones where this lock has not passed do nothing.
		if (MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.AA2_MemoDecidingToSwim))
		{
			this.Actor.ForceLoaderCheck();
		}
	}
}
