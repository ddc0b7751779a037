/*
 * At init this enables the actor's oneliners at size multiplier 1 and sets the animator's
 * IdleRepetitia flag.
 */
using Lornevel.Story;

public class SB_Sp0rn0s_Idle : StoryBehaviour
{
	static readonly float onelinerSize = 1.0f;
	protected override bool PreLoadOneliners { get { return true; } }

	protected override void DoInit()
	{
		actorOneliners.enabled = true;
		actorOneliners.sizeMultiplier = onelinerSize;

		animator.SetBool("IdleRepetitia", true);
	}
}
