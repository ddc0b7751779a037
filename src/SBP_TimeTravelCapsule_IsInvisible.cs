/// <summary>
/// Makes the time travel capsule invisible as soon as this behaviour initializes.
/// </summary>
public class SBP_TimeTravelCapsule_IsInvisible : StoryBehaviour
{
	protected override void DoInit()
	{
		GetComponent<TimeTravelCapsuleBehaviour>().SetInvisible();
	}
}
