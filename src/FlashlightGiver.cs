/*
 * Waits for actors to start, then puts the flashlight actor into the backpack unless it's already
 * there.
 */
using Lornevel.Story;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlashlightGiver : MonoBehaviour
{
    public IEnumerator Start()
    {
        // The backpack lookup needs started actors, so this polls once per frame.
        while (!ActorManager.Instance.AreActorsStarted)
        {
            yield return null;
        }

        Actor flashlight = GameController.Story.BackPack.GetFirstActorByObjectId (ActorId.Flashlight);
        
        if (flashlight == null)
        {
            GiveFlashlight ();
        }
    }

    public static Actor GiveFlashlight ()
    {
        StateSaveRequest request = new StateSaveRequest ();
        Actor newActor = GameController.Story.ActorMan.FindActorByObjectId (ActorId.Flashlight);

        // Add only records into the request; nothing persists until Execute runs.
        GameController.Story.BackPack.Add (newActor, request);
        request.Execute ();

        return newActor;
    }
}
