/*
 * A house that takes a quest item. While unoccupied it becomes a backpack item target. Picking the
 * item whose lowercased id equals questCondition removes it from the backpack and completes that
 * condition of the elf sisters quest. Any other item makes the player speak the next line of a
 * three-line feedback playlist that all houses share.
 */
using System.Linq;
using UnityEngine;

public class ElfHeightHouse : MonoBehaviour
{
    private static Playlist<string> WrongHouseFeedback;
    private const string onelinerAnchor = "OnelinerAnchor";

    public string questCondition;
    public Texture2D useIconImage;
    public Animation doorAnimation;
    public GameObject doorLight;
    public Transform useAnchor;
    BackpackItemTarget target;

    /// <summary>
    /// The door light's active state serves as the occupied flag, so the door animation plays only
    /// on the change from unoccupied to occupied.
    /// </summary>
    private bool IsActivated { get { return doorLight.activeSelf; } }

    void Awake()
    {
        if (WrongHouseFeedback == null)
        {
            WrongHouseFeedback = new Playlist<string>(Enumerable.Range(0, 3).Select(i => "Elfheight_" + i));
        }
    }

    public void SetOccupied(bool occupied)
    {
        if (!IsActivated && occupied) doorAnimation.Play();
        doorLight.SetActive(occupied);

        // The item target is created at most once, and only while the house is unoccupied.
        if (occupied || target != null) return;
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.showIconDistance = 20;
        target.Init(useAnchor, Lornevel.Story.ActorId.FairyProp, useIconImage);
    }

    void OnItemPicked(ItemPickedParams ipp)
    {
        if(ipp.pickedItem.Id.ToLower() != questCondition)
        {
            PlayerOneliners.SpeakOneliner(WrongHouseFeedback.Next());
        }
        else
        {
            Destroy(target);
            GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
            GameController.Story.QuestMan.CompleteCondition(QuestId.BA2_FindBackElfSisters, questCondition, ipp.ssr);
        }
    }
}
