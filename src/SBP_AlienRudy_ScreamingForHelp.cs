/*
 * Sets Alien Rudy's appeared flag, then teleports him in, has him call for help and teleports him
 * out. The flag is saved before anything is shown, so the loader stops placing him even if the
 * sequence is cut short.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;
using System.Collections;

public class SBP_AlienRudy_ScreamingForHelp : StoryBehaviour
{
    static readonly string AppearedState = "appeared";

    public static bool Appeared {
        get {
            return (GameController.Story.ActorMan.FindActorByObjectId (ActorId.AlienRudy).State.GetBool (AppearedState));
        }
    }

    protected override void DoInit ()
    {
        StartCoroutine (TeleportInAndOut ());
    }

    IEnumerator TeleportInAndOut ()
    {
        var ssr = new StateSaveRequest ();
        Actor.State.SetBool (AppearedState, true);
        ssr.Add (Actor.State, false);
        ssr.Execute ();

        // Teleporting in waits, one frame at a time, while any GUI is showing.
        while (Lornevel.MonoSingleton<UIController>.Instance.GUIIsShowing)
        {
            yield return null;
        }

        yield return Actor.TeleportIn (gameObject, this);
        yield return SpeakOneliner ("oneliner_AlienRudy_HelpMe_0_0");
        InitiateTeleport ();
    }
}
