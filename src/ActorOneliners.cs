/*
 * Shows an actor's one-liner balloons on click, cycling through the lines in shuffled order. Start
 * waits until the scene's one-liner bundles are loaded, then Refresh takes the bundle from the
 * actor state (the alternative bundle if set, else the actor name) and shuffles a fresh playlist.
 * Each activation shows the current entry, advances the index and reshuffles after the last one.
 */
using Lornevel.Story;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class ActorOneliners : MonoBehaviour, IPointerClickHandler
{
    private ActorInfo info;
    /// <summary>
    /// Counts shown one-liners; only the tenth reports the NPC button action, later ones never do.
    /// </summary>
    private int nbTimesBothered;

    /// <summary>
    /// Shuffled indices into oneliners; it is empty at first, so the length check in
    /// ActivateOneliner builds it on first use.
    /// </summary>
    private int[] playlist = new int[0];
    private int onelinerIndex;
    public string[] oneliners;

    /// <summary>
    /// This should be 1.0 for normal text, but this might be too small when viewing the default balloon prefab at a
    /// 1:1 scale using the UI rendering components. In the cases the sizeMultiplier can be increased to compensate
    /// for the rendering difference.
    /// </summary>
    public float sizeMultiplier = 1.0f;

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }

    private void Awake()
    {
        info = gameObject.GetComponentInParent<ActorInfo>();
    }

    private IEnumerator Start()
    {
        while (!GameController.Story.SoundBundleMan.AreCurrentSceneOnelinersLoaded)
        {
            yield return null;
        }
        Refresh();
    }

    public void Refresh()
    {
        if (GameController.Story.SoundBundleMan.AreCurrentSceneOnelinersLoaded)
        {
            string onelinerBundle = info.Actor.State.HasAltOnelinerbundle
                ? info.Actor.State.AltOnelinerbundle
                : info.actorName;

            oneliners = GameController.Story.SoundBundleMan.GetActorOneliners(
                onelinerBundle,
                info.Actor.State.OnelinerGroup).ToArray();

            RandomizeOneliners();
        }
    }

    public void RandomizeOneliners()
    {
        if (oneliners == null)
        {
            return;
        }
        // Sorting by a fresh random key per index shuffles them, e.g. 3 lines might become 2,0,1.
        playlist = Enumerable.Range(0, oneliners.Length).OrderBy(i => Random.value).ToArray();
        onelinerIndex = 0;
    }

    private void OnClick()
    {
        if (!UIController.HasBalloon(gameObject))
        {
            ActivateOneliner(false);
        }
    }

    public void ActivateOneliner(bool ignoreInteractionDistance)
    {
        if (!enabled || oneliners == null || oneliners.Length == 0 || info == null
            || (!info.PlayerIsInRange && !ignoreInteractionDistance))
        {
            return;
        }

        // Rebuilds the playlist when oneliners changed size, so stored indices never point past
        // the array.
        if (playlist.Count() != oneliners.Length)
        {
            RandomizeOneliners();
        }

        UGUIBalloonController.RemoveBalloons(gameObject);
        UIController.Instance.ShowOnelinerBalloon(
            BalloonParams.CreateBalloonParams(gameObject, oneliners[playlist[onelinerIndex]], info.balloonAnchorName, sizeMultiplier));

        onelinerIndex++;

        if (onelinerIndex >= playlist.Length)
        {
            onelinerIndex = 0;
            playlist = playlist.OrderBy(i => Random.value).ToArray();
        }

        nbTimesBothered++;
        if (nbTimesBothered == 10)
        {
            Actions.PressedButtonAction("NPC");
        }
    }
}
