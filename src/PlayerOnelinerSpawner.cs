using Lornevel;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Makes the player speak the next entry of sentences when this object is clicked through the event
/// system. This happens only if a player exists, the pointer is not over the GUI and the player is
/// within range.
/// </summary>
public class PlayerOnelinerSpawner : MonoBehaviour, IPointerClickHandler
{
    public string[] sentences = new string[]{"A5_3", "A5_4"};
    public float interactionDistance = 0;

    private Playlist<string> list;

    private void OnEnable()
    {
        list = new Playlist<string>(sentences);
    }

    private void OnClick()
    {
        if (!MonoSingleton<GameController>.Instance.HasPlayer || MonoSingleton<UIController>.Instance.IsMouseOverGUI)
        {
            return;
        }

        float dist = Vector3.Distance(MonoSingleton<GameController>.Instance.Player.transform.position, transform.position);
        // An interactionDistance of 0 means there is no distance limit.
        if (interactionDistance != 0 && interactionDistance < dist)
        {
            return;
        }

        PlayerOneliners.SpeakOneliner(list.Next());
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }
}
