/*
 * Each frame shows the actor instance's renderers and first canvas only while the customisation
 * room is active; nothing happens until Start, after actors have started, fetches ActorInfo.
 */
using System.Collections;
using UnityEngine;

public class DragonBabyActivator : MonoBehaviour, IClonableBehaviour
{
    public GameObject customisationRoom;

    private ActorInfo actorInfo;

    private IEnumerator Start()
    {
        while (!GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        actorInfo = this.GetComponent<ActorInfo>();
    }

    private void Update()
    {
        if (actorInfo == null)
        {
            return;
        }
        var renderers = actorInfo.Actor.ActorInstance.GetComponentsInChildren<Renderer>();
        foreach (var r in renderers)
        {
            r.enabled = customisationRoom.activeSelf;
        }

        // Passing true includes inactive children, so the canvas is found even when its object is
        // disabled.
        var canvas = actorInfo.Actor.ActorInstance.GetComponentInChildren<Canvas>(true);
        canvas.enabled = customisationRoom.activeSelf;
    }

    public MonoBehaviour CopyTo(GameObject obj)
    {
        var a = obj.AddComponent<DragonBabyActivator>();
        a.customisationRoom = customisationRoom;
        return a;
    }
}
