/*
 * A mole that, when clicked, pops out of its hole and says a line from its actor's oneliner group.
 * Start waits until the scene's oneliners are loaded, builds a playlist and turns off the generic
 * ActorOneliners component. Clicks are ignored until that has finished, and also while a line is
 * in progress. currentlyTellingOneliner is cleared only by WentBackInHole, which is called from
 * outside this class.
 */
using System.Collections;
using UnityEngine;
using Lornevel;
using Lornevel.Story;
using UnityEngine.EventSystems;

public class MoleBehaviour : MonoBehaviour, IPointerClickHandler {
    private static readonly string HoleOut = "HoleOut";
    private static readonly string HoleIn = "HoleIn";
    private static readonly float ChanceOnLaughing = 0.3f;

    private ActorInfo actorInfo;

    [SerializeField]
    private Animator animator;

    private bool currentlyTellingOneliner;
    private Playlist<string> onelinerPlaylist;
    private bool onelinersLoaded;

    public void OnPointerClick(PointerEventData eventData) {
        if (!onelinersLoaded) return;
        if (currentlyTellingOneliner) return;

        StartCoroutine(SayOneliner());
    }

    /// <summary>
    /// Start runs as a coroutine so it can poll the sound bundle once per frame until the oneliners
    /// exist.
    /// </summary>
    private IEnumerator Start() {
        actorInfo = gameObject.GetComponentInParent<ActorInfo>();

        while (!GameController.Story.SoundBundleMan.AreCurrentSceneOnelinersLoaded) {
            yield return null;
        }

        var oneliners = GameController.Story.SoundBundleMan.GetActorOneliners(actorInfo.actorName,
            actorInfo.Actor.State.OnelinerGroup);
        // With no oneliners, onelinersLoaded stays false, so clicks on this mole never do
        // anything.
        if (oneliners.Count == 0) {
            Debug.LogWarning(string.Format("{0} has no oneliners.", name));
            // If there are no Oneliners, leave the actor's ActorOnelines component on.
            yield break;
        }

        onelinerPlaylist = new Playlist<string>(oneliners);
        onelinersLoaded = true;

        // Disable ActorOneliners on this mole, we're using custom random ones.
        GetComponent<ActorOneliners>().enabled = false;
    }

    private IEnumerator SayOneliner() {
        currentlyTellingOneliner = true;
        animator.SetTrigger(HoleOut);

        // Destroy all other balloons on us
        UGUIBalloonController.RemoveBalloons(gameObject);
        MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(BalloonParams.CreateBalloonParams(gameObject,
            onelinerPlaylist.Next()));

        yield return null;

        // The mole stays out until no balloon remains on it, however that balloon is removed.
        while (UGUIBalloonController.HasBalloon(gameObject)) {
            yield return null;
        }

        animator.SetTrigger(HoleIn);

        // Sometimes laugh when the user clicked on us!
        if (Random.Range(0.0f, 1.0f) < ChanceOnLaughing) {
            PlayerOneliners.SpeakOneliner(OnelinerCatagory.Laughing, 1f, false, false);
        }
    }

    /// <summary>
    /// This is the only place the in-progress flag is cleared, so a new line cannot start until
    /// this is called.
    /// </summary>
    public void WentBackInHole() {
        currentlyTellingOneliner = false;
    }
}
