/*
 * Behaviour for the stair shrine switch: it is highlighted on init, and the first click in range
 * turns the highlight off. That click sets the stairs-activated bool in the actor state, saves it
 * and broadcasts the activation message. The static StairsAreActivated reads the same bool from
 * the switch actor looked up by id, and the switch loaders use it to pick a behaviour.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_StairsShrineSwitch_StartAct2 : StoryBehaviour
{
    public static readonly string StairsActivatedState = "stairsactivated";
    public static readonly string StairsHaveBeenActivatedMessage = "The stairs for the jangwa shrine have been activated";
    /// <summary>
    /// Guards against repeat clicks for this behaviour instance only; the saved bool is what
    /// persists.
    /// </summary>
    private bool _triggered;

    public static bool StairsAreActivated
    {
        get
        {
            var actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.StairShrineSwitch);
            if (actor != null)
            {
                return actor.State.GetBool(StairsActivatedState);
            }
            // When no switch actor is found, the stairs count as not activated.
            return false;
        }
    }

    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        if (!_triggered)
        {
            _triggered = true;
            Actor.Highlighted = false;
            var stateSaveRequest = new StateSaveRequest();
            // The flag is set before the state is added to the save request, so the saved state
            // includes it.
            Actor.State.SetBool(StairsActivatedState, true);
            stateSaveRequest.Add(Actor.State);
            stateSaveRequest.Execute();
            Messenger.Broadcast(StairsHaveBeenActivatedMessage);
        }
    }
}
