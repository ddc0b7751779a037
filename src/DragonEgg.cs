/*
 * Shows the egg's renderers only while the customisation room object is active, and hides them
 * from act 3 on in the story at index 3. Start waits for actors to start before caching the
 * renderers, and Update does nothing until then.
 */
using System.Collections;
using UnityEngine;

public class DragonEgg : MonoBehaviour, IClonableBehaviour
{
    public GameObject customisationRoom;

    private ActorInfo actorInfo;
    private Renderer[] renderers;

    private IEnumerator Start()
    {
        while (!GameController.Story.ActorMan.AreActorsStarted) { yield return null; }

        actorInfo = GetComponent<ActorInfo>();

        renderers = actorInfo.Actor.ActorInstance.GetComponentsInChildren<Renderer>();
    }

    private void Update()
    {
        if (actorInfo == null) { return; }

        SetEnabled(customisationRoom.activeSelf);

        // Outside that story the room's state alone decides visibility. Inside it, the act check
        // overrides that state within the same frame.
        if (GameController.Instance.CurrentStoryName != GlobalNames.StoryNames[3]) { return; }

        if (GameController.Story.CurrentAct >= 3)
        {
            SetEnabled(false);
        }
    }

    private void SetEnabled(bool e)
    {
        foreach (var r in renderers)
        {
            r.enabled = e;
        }
    }

    /// <summary>
    /// Only customisationRoom is copied; the copy builds its own renderer cache in its own Start.
    /// </summary>
    public MonoBehaviour CopyTo(GameObject obj)
    {
        var copy = obj.AddComponent<DragonEgg>();
        copy.customisationRoom = customisationRoom;
        return copy;
    }
}
