/*
 * Clicking the portrait either swings it open or, when CanOpen is false, jiggles it, and plays a
 * random clip from the matching array. Each animation adds a temporary AudioSource, registers it
 * with the SoundEffect added in Start, and removes and destroys it at the end. The animating flag
 * is set by each coroutine and cleared when it finishes, and clicks are ignored while it is set.
 * Opening can also clone a random child of the prop pool at the target position and destroy it
 * once the portrait has swung shut.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using Lornevel;
using Lornevel.Story;

public class KnightsRoomPortrait : MonoBehaviour, IPointerClickHandler {
    public bool CanOpen;
    public bool StaysOpen;

    public AudioClip[] openClips;
    public AudioClip[] jiggleClips;

    public Transform propPoolParent;
    public Transform propTargetPosition;

    private bool animating;

    SoundEffect effect;

    /// <summary>
    /// Used for both the opening and the closing swing, and for the waits after each, so each
    /// following step starts once the previous tween has had its full time.
    /// </summary>
    private static readonly float PortraitOpenTime = 1.2f;
    public float PortraitOpenAngle = 116f;

    public float JiggleTime = 1f;
    public float JiggleStrength = 50f;

    void Start() {

        effect = gameObject.AddComponent<SoundEffect>();
    }

    public void OnPointerClick(PointerEventData eventData) {
        if (animating) {
            return;
        }

        if (CanOpen) {
            StartCoroutine(OpenPortrait());
        } else {
            StartCoroutine(JigglePortrait());
        }
    }

    IEnumerator OpenPortrait() {
        AudioSource source = gameObject.AddComponent<AudioSource>();
        effect.AddSource(source);
        effect.SyncWithGameVolume();
        source.clip = openClips[Random.Range(0, openClips.Length)];
        source.Play();
        animating = true;

        // Props are only spawned when both the pool and the target are assigned.
        bool spawnProp = propTargetPosition != null && propPoolParent != null;

        Transform instanciatedProp = null;

        if (spawnProp) {
            int childCount = propPoolParent.transform.childCount;
            // The integer Random.Range excludes its maximum, so with three children it picks index
            // 0, 1 or 2.
            Transform prefabPropTransform = propPoolParent.transform.GetChild(Random.Range(0, childCount));
            GameObject instantiatedProp = Instantiate(prefabPropTransform.gameObject);

            instanciatedProp = instantiatedProp.transform;
            // Parenting with worldPositionStays false puts the clone at the target's origin.
            // Unparenting it then keeps that world pose, so the clone stays where it is and does
            // not move with the portrait.
            instanciatedProp.SetParent(propTargetPosition, false);
            instanciatedProp.SetParent(null);
        }

        // Rotates to an absolute Y angle rather than adding to the current one.
        iTween.RotateTo(gameObject, iTween.Hash(iTweenX.y, PortraitOpenAngle, iTweenX.time, PortraitOpenTime, iTweenX.easeType, iTween.EaseType.easeInOutQuint));

        // When the portrait stays open, the coroutine ends here. animating stays true, so later
        // clicks are ignored, and the audio source and any prop are kept.
        if (StaysOpen) {
            yield break;
        }

        yield return new WaitForSeconds(PortraitOpenTime);

        iTween.RotateTo(gameObject, iTween.Hash(iTweenX.rotation, Vector3.zero, iTweenX.time, PortraitOpenTime, iTweenX.easeType, iTween.EaseType.easeInOutQuint));

        yield return new WaitForSeconds(PortraitOpenTime);

        if (spawnProp) {
            Destroy(instanciatedProp.gameObject);
        }

        // The source is unregistered before it is destroyed.
        effect.RemoveSource(source);
        Destroy(source);

        animating = false;
    }

    IEnumerator JigglePortrait() {
        AudioSource source = gameObject.AddComponent<AudioSource>();
        effect.AddSource(source);
        effect.SyncWithGameVolume();
        source.clip = jiggleClips[Random.Range(0, jiggleClips.Length)];
        source.Play();
        animating = true;

        // Random.value lies in 0..1, so the offset lies in -0.5..0.5 times the strength. With
        // strength 50 that is between -25 and 25 degrees around Z.
        float value = (-0.5f + Random.value) * JiggleStrength;
        // The swing out takes half of JiggleTime and the swing back takes half of that again. With
        // JiggleTime 1 that is 0.5 s out and 0.25 s back.
        float jiggleTo = JiggleTime * 0.5f;

        iTween.RotateTo(gameObject, iTween.Hash(iTweenX.z, value, iTweenX.time, jiggleTo, iTweenX.easeType, iTween.EaseType.easeOutElastic));

        yield return new WaitForSeconds(jiggleTo);

        float jiggleBack = jiggleTo * 0.5f;
        iTween.RotateTo(gameObject, iTween.Hash(iTweenX.rotation, Vector3.zero, iTweenX.time, jiggleBack, iTweenX.easeType, iTween.EaseType.easeOutElastic));

        yield return new WaitForSeconds(jiggleBack);

        effect.RemoveSource(source);
        Destroy(source);

        animating = false;
    }
}
