/*
 * Lets the player pull the Jangwa switch. A click in range sets a persisted flag and saves the
 * actor state. The save callback then re-initializes the actor and broadcasts PulledSwitchMessage.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_JangwaSwitch_PullSwitch : StoryBehaviour
{
    #region static vars
    private static readonly string PulledSwitch = "pulledswitch";
    #endregion

    #region members
    private bool _busy;
    public static readonly string PulledSwitchMessage = "PulledSwitch";
    #endregion

    #region properties
    public static bool Pulled
    {
        // Reads the flag from the actor found by ActorId.JangwaSwitch, so loaders can query it
        // without an instance of this behaviour.
        get { return GameController.Story.ActorMan.FindActorByObjectId(ActorId.JangwaSwitch).State.GetBool(PulledSwitch); }
    }
    #endregion

    #region overwritten functions
    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        if (!_busy)
        {
            // The flag is set before saving so the save request includes it. The broadcast waits
            // for the save callback.
            Actor.State.SetBool(PulledSwitch, true);
            StateSaveRequest ssr = new StateSaveRequest();
            ssr.Add(Actor.State, false);
            ssr.AddCallback((s) =>
            {
                Actor.ForceInitialize();
                Messenger.Broadcast(PulledSwitchMessage);
            });
            ssr.Execute();
        }
    }
    #endregion
}
