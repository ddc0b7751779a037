/*
 * Shows the image at a given anchored position with its "Collect" animator trigger, holds it half
 * a second, then slides it linearly back to its anchored position from Awake, which must run first
 * to cache components and that home slot.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class OxiBellsStoryUIOxi : MonoBehaviour
{
    RectTransform _rectTransform;
    Image _image;
    Animator _animator;
    WaitForSeconds _hangInPlaceTime;
    Vector2 _uiPosition;
    float _timeToGoToUISlot = 0.5f;

    void Awake()
        {
        _hangInPlaceTime = new WaitForSeconds(0.5f);
        _rectTransform = GetComponent<RectTransform>();
        _image = GetComponent<Image>();
        _animator = GetComponent<Animator>();
        _uiPosition = _rectTransform.anchoredPosition;
        }

    public void HangInPlace(Vector2 source)
        {
        StartCoroutine(DoHangInPlace(source));
        }

    IEnumerator DoHangInPlace(Vector2 source)
        {
        _image.enabled = true;
        _animator.SetTrigger("Collect");
        _rectTransform.anchoredPosition = source;
        yield return _hangInPlaceTime;
        StartCoroutine(DoGoToUISlot());
        }

    IEnumerator DoGoToUISlot()
        {
        Vector2 source = _rectTransform.anchoredPosition;
        _image.enabled = true;
        _rectTransform.anchoredPosition = source;
        // Simplistic lerp:
        float startTime = Time.time;
        while (Time.time < startTime + _timeToGoToUISlot)
            {
            // Fraction of the 0.5 s elapsed, e.g. 0.25 s in gives 0.5, halfway to the slot.
            _rectTransform.anchoredPosition = Vector2.Lerp(source, _uiPosition, (Time.time - startTime) / _timeToGoToUISlot);
            yield return null;
            }
        // The loop exits before the fraction reaches 1, so this snaps exactly onto the slot.
        _rectTransform.anchoredPosition = _uiPosition;
        }
}
