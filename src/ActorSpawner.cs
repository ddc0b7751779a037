/*
 * Spawns a temporary copy of a named actor at this object's transform once the actor manager has
 * started its actors. It registers itself as a loadable in Awake, so the game controller can wait
 * on IsLoadableLoaded, and a coroutine started in Start waits, creates the copy, waits for its
 * scene object and then positions it. The copy is never added to the manager's dictionary and is
 * flagged as not saved.
 */
using System.Collections;
using Lornevel.Story;
using UnityEngine;

// This class is here for backwards compatibility
[System.Obsolete("Use the StateId system instead")]
public class ActorSpawner : MonoBehaviour, ISceneLoadable
{
    public string actorName;
    public float animatorSpeed = 1.0f;

    /// <summary>
    /// Read by the loader through IsLoadableLoaded; set only once the coroutine finishes.
    /// </summary>
    bool ready = false;

    public bool IsLoadableLoaded { get { return ready; } }
    public bool UnregisterWhenFinished { get { return true; } }

    void Awake()
    {
        Lornevel.MonoSingleton<GameController>.Instance.RegisterLoadable(this);
    }

    void Start()
    {
        StartCoroutine(DoSpawn());
    }

    IEnumerator DoSpawn()
    {
        // AreActorsStarted is false until at least one actor exists and all of them are
        // initialized, so this loop polls once per frame until then.
        while (!GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        var actor = GameController.Story.ActorMan.FindActorByName(actorName);
        if (actor == null)
        {
            Debug.LogWarningFormat("Actor {0} not found in actors", actorName);
            ready = true;
            yield break;
        }

        // Empty behaviour and spawn point strings; the copy's scene is set to the current scene.
        var clone = GameController.Story.ActorMan.CreateTemporaryDuplicate(actor.Id, string.Empty, string.Empty, Lornevel.MonoSingleton<GameController>.Instance.CurrentScene);
        clone.Init(Lornevel.MonoSingleton<GameController>.Instance.CurrentScene);

        // Relies on Unity's object-to-bool conversion, which treats a destroyed instance as
        // missing as well as a null one.
        while (!clone.ActorInstance)
        {
            yield return null;
        }

        var go = clone.ActorInstance;

        go.transform.position = transform.position;
        go.transform.rotation = transform.rotation;
        // The spawner's scale replaces the actor's scale rather than being multiplied into it.
        go.transform.localScale = transform.localScale;

        var anim = go.GetComponent<Animator>();
        if (anim != null)
        {
            anim.speed = animatorSpeed;
        }

        // Signals the loader that this spawn has finished. When the actor is missing this is
        // signalled before returning early.
        ready = true;
    }
}
