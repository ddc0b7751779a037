using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Lornevel.Story;

/// <summary>
/// Applies one of several named material sets to this object's renderers; the choice can come from
/// the actor's saved "skin" state value.
/// </summary>
public class SkinChanger : MonoBehaviour
{
    [System.Serializable]
    public class Skin {
        [System.Serializable] public class SkinPart {
            public Renderer renderer;
            public List<Material> materials;
        }
        public string name;
        public List<SkinPart> renderers = new List<SkinPart>();
    }

    public List<Skin> skins;
    public static readonly string SkinProperty = "skin";



    Actor MyActor {
        get {
            var actorInfo = GetComponent<ActorInfo>();
            return actorInfo == null ? null : actorInfo.Actor;
        }
    }
    
    bool HasStateSkin {
        get { return MyActor != null && MyActor.State.HasValue(SkinProperty); }
    }

    /// <summary>
    /// A skin stored in the actor state wins over the inspector defaults once the object starts.
    /// </summary>
    void Start () {
        UpdateSkinFromState();
    }

    public void UpdateSkinFromState()
    {
        if (!HasStateSkin) {
            return;
        }

        var skin = MyActor.State.GetString(SkinProperty);
        ChangeSkin(skin);
    }

    public void RandomizeSkin()
    {
        // A stored skin is never overwritten by a random pick, so the saved look stays stable
        // across visits.
        if (HasStateSkin) {
            Debug.LogWarning("Will not randomize skin, has a skin set in state", gameObject);
            return;
        }


        if (skins.Count > 0) {
            // Sorting by a fresh random key per element picks one skin uniformly; with an empty
            // list nothing changes.
            ChangeSkin(skins.OrderBy(s => Random.value).First().name);
        }
    }

    /// <summary>
    /// Changes the skin of an NPC to the one with the given name.
    /// 
    /// This choice will not be stored in the game though, so the skin will revert to its default
    /// when the player changes rooms.
    /// </summary>
    /// <param name="skinName">Skin name.</param>
    public void ChangeSkin(string skinName)
    {
        if (skins == null || skins.Count == 0)
            return;

        foreach (Skin skin in skins)
        {
            // Unknown names match no entry and leave the current materials untouched; the first
            // skin with a matching name wins.
            if (skin.name != skinName)
                continue;

            foreach (Skin.SkinPart part in skin.renderers)
            {
                if (part == null)
                    continue;

                // Assigning sharedMaterials changes the material array used by every object
                // sharing this renderer's materials, without creating per-instance copies.
                part.renderer.sharedMaterials = part.materials.ToArray();
            }

            return;
        }
    }
}
