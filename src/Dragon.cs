/*
 * Stores a chosen skin in the actor state, saves it and refreshes the SkinChanger; a request
 * queues in a coroutine until the actor is known.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class Dragon : MonoBehaviour
{
    private SkinChanger skinChanger;
    private Lornevel.Story.Actor actor;

    private void Awake()
    {
        skinChanger = GetComponent<SkinChanger>();
    }

    private void Start()
    {
        actor = GetComponent<ActorInfo>().Actor;
        skinChanger.UpdateSkinFromState();
    }

    public void SetSkin(string skin)
    {
        StartCoroutine(SetSkinDelayed(skin));
    }

    private System.Collections.IEnumerator SetSkinDelayed(string skin)
    {
        // The actor is fetched in Start, so a SetSkin called before that waits here frame by
        // frame.
        while (actor == null)
        {
            yield return null;
        }
        actor.State.SetString(SkinChanger.SkinProperty, skin);
        StateSaveRequest.SaveState(actor.State);
        skinChanger.UpdateSkinFromState();
    }
}
