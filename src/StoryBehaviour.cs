/*
 * Base for components that run an actor's story behaviour. Init stores the Actor, caches the
 * NPCController and Animator, disables any child ActorOneliners and ActorPortraits, and then calls
 * the subclass's DoInit, so the Actor-based helpers need Init first. Pointer clicks arrive through
 * OnPointerClick and reach OnClickInRange only when the player is in range and no teleport is
 * running. Helpers let subclasses turn the player, show oneliner balloons, read typed behaviour
 * parameters and teleport the actor out.
 */
using UnityEngine;
using System.Collections;
using Lornevel;
using Lornevel.Story;

public abstract class StoryBehaviour : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler
{
    private Actor actor;
    private ActorInfo actorInfo;
    private bool suspended;

    protected float alignTime = 1.0f;
    protected NPCController controller;
    protected Animator animator;

    protected ActorOneliners actorOneliners;
    protected ActorPortraits actorPortraits;

    private bool isTeleporting;


    protected Actor Actor { get { return actor; } }
    /// <summary>
    /// Looks up ActorInfo on first access and caches it; PlayerIsInRange depends on this lookup.
    /// </summary>
    protected ActorInfo Info
    {
        get
        {
            if (actorInfo == null)
                actorInfo = GetComponent<ActorInfo>();

            return actorInfo;
        }
    }

    public bool PlayerIsInRange
    {
        get { return Info.PlayerIsInRange; }
    }

    public bool Suspended
    {
        get { return suspended; }
    }

	protected virtual bool PreLoadOneliners { get { return false; } }

    public void Init(Actor zeActor)
    {
        actor = zeActor;
        controller = gameObject.GetComponent<NPCController>();
        animator = gameObject.GetComponent<Animator>();
        actorOneliners = gameObject.GetComponentInChildren<ActorOneliners>();

        if (actorOneliners != null)
            actorOneliners.enabled = false;

        actorPortraits = gameObject.GetComponentInChildren<ActorPortraits>();

        if (actorPortraits != null)
            actorPortraits.enabled = false;

        DoInit();
    }

    protected virtual void OnClick()
    {
        // Subclasses can implement this method and be able to prevent clicking as well.
        if (PlayerIsInRange && !isTeleporting)
            OnClickInRange();
    }

    protected virtual void OnClickInRange()
    {
    }

    protected abstract void DoInit();

    /// <summary>
    /// Only stores the flag; overrides can react to suspension.
    /// </summary>
    public virtual void SetSuspended(bool suspend)
    {
        suspended = suspend;
    }

    /// <summary>
    /// Rotates the player towards this object.
    /// </summary>
    protected void RotatePlayerTowardMe()
    {
        MonoSingleton<GameController>.Instance.PlayerController.Stop();

        Vector3 direction = transform.position - MonoSingleton<GameController>.Instance.PlayerController.transform.position;
        // Only the yaw of the look direction is kept, because x and z are zeroed, so the player
        // turns in place without tilting.
        Vector3 locRotation = Quaternion.LookRotation(direction).eulerAngles;
        locRotation.x = 0;
        locRotation.y += Mathf.PI / 4f;
        locRotation.z = 0;

        Quaternion rotation = Quaternion.identity;
        rotation.eulerAngles = locRotation;
        MonoSingleton<GameController>.Instance.PlayerController.transform.rotation = rotation;
    }

    /// <summary>
    /// Show an oneliner on screen with balloon around it.
    /// </summary>
    /// <returns>The one liner.</returns>
    /// <param name="key">Line identifier in the correct columns list.</param>
    protected IEnumerator SpeakOneliner (string key)
    {
        BalloonParams parameters = BalloonParams.CreateBalloonParams(Actor.ActorInstance, key);
        // Yields until the UIController's oneliner balloon coroutine finishes, so callers can
        // chain lines one after another.
        yield return StartCoroutine(MonoSingleton<UIController>.Instance.YieldForOnelinerBalloon(parameters));
    }

    protected IEnumerator SpeakOneliner (string key, float size)
    {
        BalloonParams parameters = BalloonParams.CreateBalloonParams(Actor.ActorInstance, key, null, size);
        yield return StartCoroutine(MonoSingleton<UIController>.Instance.YieldForOnelinerBalloon(parameters));
    }

    protected void StopOneliners()
    {
        UGUIBalloonController.RemoveBalloons(gameObject);
    }

    /// <summary>
    /// This method gets called when the purchase of the associated item is completed.
    /// </summary>
    /// <remarks>Subclasses can override it to provide specialized behaviour.</remarks>
    public virtual void OnPurchased()
    {
        // Nothing
    }

    public void InitiateTeleport()
    {
        InitiateTeleport(null);
    }

    public void InitiateTeleport(System.Action callback)
    {
        StartCoroutine(DoInitiateTeleport(callback));
    }

    private IEnumerator DoInitiateTeleport(System.Action callback)
    {
        // Removing head turning and interest components and setting isTeleporting first stops the
        // actor from reacting and makes OnClick ignore clicks during the teleport.
        Destroy(GetComponent<NPCTurnHead>());
        Destroy(GetComponent<InterestingObject>());
        isTeleporting = true;
        Actor.Highlighted = false;

        yield return Actor.TeleportOut(gameObject, this, animator);
        foreach (var renderer in gameObject.GetComponentsInChildren<Renderer>())
            renderer.enabled = false;
        gameObject.SetActive(false);
        // The callback, if any, runs only after TeleportOut completes and the object is
        // deactivated.
        if (callback != null)
            callback();
    }

    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        OnClick();
        // Marks the pointer event as used once the click has been handled.
        eventData.Use();
    }

    protected T GetParameters<T> () where T : BehaviourParameters
    {
        // Returns null when the state's parameters are missing or of another type; the logged
        // error names the actor and its loader to show which loader set them.
        var result = Actor.State.BehaviourParameters as T;
        if (result == null)
        {
            Debug.LogErrorFormat("{2}; {3}: Wrong parameters({0}) for behaviour '{1}', or parameters not set.\nWas the loader created correctly?",
                typeof(T).ToString(), GetType(), actor.Name, actor.State.Loader);
        }
        return result;
    }
}
