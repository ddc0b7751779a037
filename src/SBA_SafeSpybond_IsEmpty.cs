/*
 * When it initialises, this finds the SafeSpybondBehaviour on the actor's game object and shows
 * the safe as empty.
 */
using Lornevel.Story;

internal class SBA_SafeSpybond_IsEmpty : StoryBehaviour
{
	protected override void DoInit()
	{
		Actor.ActorInstance.gameObject.GetComponent<SafeSpybondBehaviour>().ShowTheSafeEmpty();
	}
}
