/*
 * Shows a oneliner balloon when the object is clicked within range. The balloon name is the prefix
 * plus an index taken from a shuffled playlist, so each of the onelinerCount lines plays once
 * before the list is reshuffled. CopyTo clones the settings onto another object, which builds its
 * own playlist.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Linq;
using Lornevel;

/// <sizecoefficient>0.2</sizecoefficient>
public class OnelinerOnClick : MonoBehaviour, IPointerClickHandler, IClonableBehaviour
{
    private int currentOneliner;
    /// <summary>
    /// Holds shuffled offsets 0 to onelinerCount-1; it stays empty until the first shuffle.
    /// </summary>
    private int[] playlist = new int[0];

    public string onelinerPrefix = "oneliner_";
    public int onelinerCount;
    public int startIndex;
    public string anchorName = "OneLinerAnchor";

    public float interactionDistance = 3;
    public float sizeMultiplier = 1.0f;

    private void Start()
    {
        RandomizeOneliners();
    }

    private void RandomizeOneliners()
    {
        // Sorting by random keys shuffles the offsets; a count of 3 might give [2,0,1].
        playlist = Enumerable.Range(0, onelinerCount).OrderBy(i => Random.value).ToArray();
        currentOneliner = 0;
    }

    private void OnClick()
    {
        ActivateOneliner(false);
    }

    public void ActivateOneliner(bool ignoreInteractionDistance)
    {
        // Rebuilds the playlist when onelinerCount has changed since the last shuffle, so the
        // lookups below stay in range.
        if (Enumerable.Count(playlist) != onelinerCount)
            RandomizeOneliners();

        // A disabled component shows no balloon, though the playlist check above still runs.
        if (!enabled) return;

        // Callers passing true skip the range check against the player.
        if (Vector3.Distance(MonoSingleton<GameController>.Instance.Player.transform.position, transform.position) > interactionDistance && !ignoreInteractionDistance)
            return;

        // Clears this object's existing balloons so only the new one shows.
        UGUIBalloonController.RemoveBalloons(gameObject);
        // Playlist entry 2 with startIndex 5 and the default prefix gives oneliner_7.
        int onelinerIndex = playlist[currentOneliner] + startIndex;
        string onelinerName = string.Format("{0}{1}", onelinerPrefix, onelinerIndex);
        MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(BalloonParams.CreateBalloonParams(gameObject, onelinerName, anchorName, sizeMultiplier));
        currentOneliner += 1;
        if (currentOneliner >= onelinerCount)
        {
            currentOneliner = 0;
            // Reshuffles after a full pass, so the last line of one pass can come first in the
            // next.
            playlist = playlist.OrderBy(i => Random.value).ToArray();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }

    /// <summary>
    /// Copies only the configuration; the new component shuffles its own playlist in Start.
    /// </summary>
    MonoBehaviour IClonableBehaviour.CopyTo(GameObject obj)
    {
        OnelinerOnClick component = obj.AddComponent<OnelinerOnClick>();
        component.onelinerCount = onelinerCount;
        component.startIndex = startIndex;
        component.onelinerPrefix = onelinerPrefix;
        component.anchorName = anchorName;
        component.interactionDistance = interactionDistance;
        component.sizeMultiplier = sizeMultiplier;
        return component;
    }
}
