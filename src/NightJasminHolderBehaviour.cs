/*
 * A flower that can be plucked once. SetPluckable highlights the actor and arms clicks. A click
 * then triggers the opening animation, hides the flower after one second, triggers closing and
 * runs the optional callback. SetPlucked marks the flower as picked and hides it straight away,
 * with no animation or callback.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using Lornevel;
using Lornevel.Story;

public class NightJasminHolderBehaviour : MonoBehaviour, IPointerClickHandler {
    private const string OpeningAnimationId = "Opening";
    private const string ClosingAnimationId = "Closing";
    private const float OpeningLength = 1.0f;

    public GameObject flowerPart;
    public Animator animator;

    private bool _isPlucked;
    private bool _canBePlucked;
    private System.Action _onPluckedAction;

    private Actor _actor;
    /// <summary>
    /// The Actor is looked up from ActorInfo on first use and cached after that.
    /// </summary>
    private Actor Actor {
        get {
            if (_actor == null)
                _actor = GetComponent<ActorInfo>().Actor;
            return _actor;
        }
    }

    public void SetPluckable(System.Action onPluckedAction = null) {
        _canBePlucked = true;
        _onPluckedAction = onPluckedAction;
        // The highlight stays on until the flower is plucked by a click.
        Actor.Highlighted = true;
    }

    public void SetPlucked() {
        _isPlucked = true;
        // Because _isPlucked has just been set, this always hides the flower.
        flowerPart.SetActive(!_isPlucked);
    }

    public void OnPointerClick(PointerEventData eventData) {
        // Clicks do nothing until SetPluckable has run, or once the flower is picked.
        if (!_canBePlucked || _isPlucked)
            return;

        StartCoroutine(DoPluck());
    }

    private IEnumerator DoPluck() {
        // Setting this before the wait makes repeat clicks during the one-second opening return
        // early, so a second pluck cannot start.
        _isPlucked = true;
        Actor.Highlighted = false;
        animator.SetTrigger(OpeningAnimationId);
        yield return new WaitForSeconds(OpeningLength);
        flowerPart.SetActive(false);
        animator.SetTrigger(ClosingAnimationId);

        if (_onPluckedAction != null) {
            _onPluckedAction();
        }
    }
}
