/*
 * Behaviour that, on init, sets the SafeSpybondBehaviour on the actor's game object to its open
 * look.
 */
using Lornevel.Story;

public class SBA_SafeSpybond_SafeIsOpen : StoryBehaviour
{
    protected override void DoInit() {
        Actor.ActorInstance.gameObject.GetComponent<SafeSpybondBehaviour>().ShowOpen();
    }
}
