/*
 * Makes a bottle slide forward along its facing when the pointer enters or leaves it, stay there
 * while hovered, and then slide back. A click resets it and spawns a copy. The pointer events call
 * OnHover and OnPress. DoHobble tweens the bottle forward with iTween, whose completion message
 * calls GoBack. GoBack starts DoGoBack, which waits for the pointer to leave and then tweens the
 * bottle home, after which Finish clears busy. The busy flag stops a new hover from restarting a
 * slide already running, and defaultPosition, captured in Awake, is the home every step returns
 * to.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class StoreRoomBottleSlide : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler {
    public float slideDistance = 0.1f;
    public float slideTime = 0.5f;

    bool busy;
    bool isOver;

    void Awake() {
        defaultPosition = transform.position;
    }

    void OnPress(bool isDown) {
        if (!isDown)
            return;

        StartCoroutine(DoDisplayItem());
    }

    IEnumerator DoDisplayItem() {
        // Coroutines started by name can only be stopped by name, so the slide and the return wait
        // are cancelled here before the reset.
        StopCoroutine("DoHobble");
        StopCoroutine("DoGoBack");

        iTween.Stop(gameObject);

        // Waits one frame after stopping the tween, then snaps home and clears busy so a later
        // hover can start a new slide.
        yield return null;

        transform.position = defaultPosition;

        busy = false;

        GameObject copy = GameObject.Instantiate(gameObject);
        // Removes this behaviour from the clone, so the copy neither slides nor spawns further
        // copies.
        GameObject.Destroy(copy.GetComponent<StoreRoomBottleSlide>());
    }

    Vector3 defaultPosition;

    void OnHover(bool isOver) {
        this.isOver = isOver;

        if (!busy)
            StartCoroutine("DoHobble");
    }

    IEnumerator DoHobble() {
        busy = true;

        iTween.Stop(gameObject);

        yield return null;

        transform.position = defaultPosition;

        yield return null;

        // The target is computed from the freshly reset home position, so each slide goes
        // slideDistance along the forward axis, for example 0.1 units over 0.5 seconds.
        iTween.MoveTo(gameObject, iTween.Hash(
            iTweenX.position, transform.position + transform.forward * slideDistance,
            iTweenX.easeType, iTween.EaseType.easeOutCirc,
            iTweenX.time, slideTime,
            iTweenX.onComplete, "GoBack"
            ));
    }

    void GoBack() {
        StartCoroutine("DoGoBack");
    }

    IEnumerator DoGoBack() {
        // Keeps the bottle forward until the pointer has left.
        while (isOver)
            yield return null;

        iTween.MoveTo(gameObject, iTween.Hash(
            iTweenX.position, defaultPosition,
            iTweenX.easeType, iTween.EaseType.easeOutCirc,
            iTweenX.time, slideTime,
            iTweenX.onComplete, "Finish"
            ));
    }

    /// <summary>
    /// Reached through iTween's onComplete message; snapping exactly home and clearing busy lets
    /// the next hover start a slide.
    /// </summary>
    void Finish() {
        transform.position = defaultPosition;

        busy = false;
    }

    #region IPointerClickHandler implementation

    public void OnPointerClick (PointerEventData eventData) {
        OnPress(true);
    }

    #endregion

    #region IPointerEnterHandler implementation

    public void OnPointerEnter (PointerEventData eventData) {
        OnHover(true);
    }

    #endregion

    #region IPointerExitHandler implementation

    public void OnPointerExit (PointerEventData eventData) {
        OnHover(false);
    }

    #endregion
}
