/*
 * Clicking the pie lock makes the player speak a line. While the HapHamsterId actor is in its idle
 * behaviour the line is "Nope" or "ThatDoesntWork", and otherwise it is one of LockedPie0 to
 * LockedPie3. Both playlists are static and are rebuilt in every Awake, so all locks share the
 * ones made last.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class PieGameLock : MonoBehaviour, IPointerClickHandler {
    private static Playlist<string> LockedOneliners;
    private static Playlist<string> DoesNotWorkOneliners;
    static int HapHamsterId = 93;

    void Awake() {
        // Enumerable.Range(0, 4) yields 0 to 3, giving the keys LockedPie0 to LockedPie3.
        LockedOneliners = new Playlist<string>(Enumerable.Range(0, 4).Select(i => "LockedPie" + i));
        DoesNotWorkOneliners = new Playlist<string>(new[] { "Nope", "ThatDoesntWork" });
    }

    void OnClick() {
        var hapHamsterActor = GameController.Story.ActorMan.FindActorByObjectId(HapHamsterId);
        // The line depends only on the hamster's current behaviour type.
        if (hapHamsterActor.CurrentBehaviour is SB_HapHamster_Idle) {
            PlayerOneliners.SpeakOneliner(DoesNotWorkOneliners.Next());
        } else {
            PlayerOneliners.SpeakOneliner(LockedOneliners.Next());
        }
    }

    public void OnPointerClick (PointerEventData eventData) {
        OnClick ();

        // Marks the pointer event as used after the line is spoken.
        eventData.Use ();
    }
}
