/// <summary>
/// On init, disables the first TollBarrierBehaviour found on this object or its children, if there
/// is one.
/// </summary>
public class SBQ_TollBarrier_Closed : StoryBehaviour
{
	protected override void DoInit()
	{
		TollBarrierBehaviour barrier = base.GetComponentInChildren<TollBarrierBehaviour>();
		if (barrier != null)
		{
			barrier.enabled = false;
		}
	}
}
