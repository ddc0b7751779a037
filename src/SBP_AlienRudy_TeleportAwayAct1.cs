/*
 * Makes AlienRudy teleport away once it is on screen, and records that in the actor's saved state.
 * TeleportedAway reads that flag back for the teleport loader. The coroutine polls once per frame,
 * then saves the flag and starts the teleport.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using UnityEngine;

public class SBP_AlienRudy_TeleportAwayAct1 : StoryBehaviour
{
    public static bool TeleportedAway
    {
        get
        {
            StoryState alienRudyState = GameController.Story.ActorMan.FindActorByObjectId(ActorId.AlienRudy).State;
            return alienRudyState.GetBool(TeleportedAwayAct1);
        }
    }

    static readonly string TeleportedAwayAct1 = "telportedAwayAct1";

    protected override void DoInit()
    {
        StartCoroutine(TeleportOut());
    }

    IEnumerator TeleportOut()
    {
        Camera cam = MonoSingleton<GameController>.Instance.PlayerCamera.GetComponent<Camera>();
        bool isInView = false;
        Rect normalizedRect = new Rect(0f, 0f, 1f, 1f);

        while (!isInView)
        {
            Vector3 viewportPoint = cam.WorldToViewportPoint(transform.position);
            // z > 0 keeps only points in front of the camera. For example, (0.5, 0.5, -3) lies
            // inside the rect in x and y but behind the camera, so it is rejected.
            isInView = viewportPoint.z > 0f && normalizedRect.Contains(viewportPoint);
            yield return null;
        }

        StateSaveRequest ssr = new StateSaveRequest();
        // The flag is set and saved before InitiateTeleport, so TeleportedAway already reads true
        // when the teleport starts.
        Actor.State.SetBool(TeleportedAwayAct1, true);
        ssr.Add(Actor.State);
        ssr.Execute();
        InitiateTeleport();
    }


}
