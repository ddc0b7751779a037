using Lornevel.Story;
using UnityEngine;

/// <summary>
/// A quest giver's, quest target's or main character's marker on the Telepolser map. With an
/// actor it shows the actor's portrait; without one (quest markers of a scene) it keeps the
/// prefab's sprite.
/// </summary>
public class UGUITelepolserActorIcon : UGUITelepolserIcon
{
    public Actor Actor { get; private set; }

    public void SetActor(Actor actor)
    {
        Actor = actor;
        if (actor == null || image == null)
        {
            return;
        }

        gameObject.name = actor.Id;
        Texture2D portrait = actor.UIImage;
        if (portrait != null)
        {
            image.sprite = Sprite.Create(portrait, new Rect(0, 0, portrait.width, portrait.height), new Vector2(0.5f, 0.5f));
            image.preserveAspect = true;
        }
    }
}
