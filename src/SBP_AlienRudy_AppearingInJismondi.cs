/*
 * Marks Alien Rudy as appeared by saving a bool in his actor state, then runs a teleport-in
 * coroutine followed by a player oneliner; the static Appeared reads that saved flag back.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_AlienRudy_AppearingInJismondi : StoryBehaviour {

    private static readonly float Delay = 1f;
    private static readonly string AppearedState = "appearedinjismondi";

    public static bool Appeared {
        get { return GameController.Story.ActorMan.FindActorByObjectId(ActorId.AlienRudy).State.GetBool(AppearedState); }
    }

    protected override void DoInit() {
        StartCoroutine(DoTeleportIn());
    }

    private System.Collections.IEnumerator DoTeleportIn() {
        // The flag is set and the save request executed before the teleport yield, so the flag
        // does not wait on the teleport finishing.
        StateSaveRequest ssr = new StateSaveRequest();
        Actor.State.SetBool(AppearedState, true);
        ssr.Add(Actor.State, false);
        ssr.Execute();

        yield return Actor.TeleportIn(gameObject, this, Delay);
        Actor.ForceLoaderCheck();
        PlayerOneliners.SpeakOneliner("SaveRudy", 2, 1f, true);
    }
}
