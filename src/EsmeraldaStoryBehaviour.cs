/*
 * Base for Esmeralda story behaviours that gives subclasses lazily cached access to the actor
 * controller, its kameleon object and that object's use-icon child. Each getter fetches its object
 * on first use. It fetches again whenever the cached reference compares equal to null, which for
 * Unity objects also covers destroyed ones.
 */
using UnityEngine;

public abstract class EsmeraldaStoryBehaviour : StoryBehaviour
{
    public static readonly string EsmeraldaUseIconName = "EsmeraldaUseAnchor";

    private EsmeraldaActorController actorController;

    private GameObject kameleon;
    private GameObject useIconObject;

    protected EsmeraldaActorController ActorController
    {
        get
        {
            if (actorController == null)
            {
                actorController = GetComponent<EsmeraldaActorController>();
            }

            return actorController;
        }
    }

    protected GameObject Kameleon
    {
        get
        {
            if (kameleon == null)
            {
                kameleon = ActorController.kameleon;
            }

            return kameleon;
        }
    }

    /// <summary>
    /// Resolves through Kameleon, so reading it also fills the two caches above it.
    /// </summary>
    protected GameObject UseIconObject
    {
        get
        {
            if (useIconObject == null)
            {
                useIconObject = Kameleon.FindChild(EsmeraldaUseIconName);
            }

            return useIconObject;
        }
    }
}
