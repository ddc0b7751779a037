/*
 * A single slot in the move row: an outer Image whose alpha and uniform scale set its visibility,
 * a child image for the chosen move and a number label. Visibility has three levels, 0, 0.7 and 1.
 * The fade coroutines step one level at a time and pick the target from the current alpha. Moves
 * are iTween tweens of 500 units along local x.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RaindanceUIMoveListItem : MonoBehaviour {
    
    public Image moveImage;
    public Text moveText;
    /// <summary>
    /// Shared alpha and scale levels for hidden, next-up and current slots; a hidden slot therefore
    /// also has zero scale.
    /// </summary>
    public static readonly float lower = 0f;
    public static readonly float middle = 0.7f;
    public static readonly float upper = 1f;
    
    private readonly Vector3 _moveOffset = new Vector3(-500, 0, 0);

    private Image _image;
    private RectTransform _rectTransform;

    public List<Sprite> moveSprites = new List<Sprite>();

    private void Awake()
    {
        _image = GetComponent<Image>();
        _rectTransform = GetComponent<RectTransform>();
    }

    public void InitializeTransform(Vector3 pos)
    {
        _rectTransform.localPosition = pos;
        _rectTransform.localScale = Vector3.one;
        _rectTransform.localRotation = Quaternion.identity;
    }

    public void SetMoveKnown(bool moveIsKnown)
    {
        moveImage.enabled = moveIsKnown;
    }

    public void SetText(string text)
    {
        moveText.text = text;
    }

    public void SetImage(int move)
    {
        // move indexes moveSprites and must be below its count.
        moveImage.sprite = moveSprites[move];
    }

    public void SetPositionInRow(int x)
    {
        _rectTransform.localPosition = new Vector3(x, 0, 0);
    }

    public void SetAlpha(float alpha)
    {
        // The tint is reset to white while setting alpha, so any other color on the image is
        // replaced.
        _image.color = new Color(1, 1, 1, alpha);
    }

    public void SetSize(float scale)
    {
        _rectTransform.localScale = Vector3.one * scale;
    }

    public void FadeIn(float t)
    {
        StartCoroutine(DoFadeIn(t));
    }

    public void FadeOut(float t)
    {
        StartCoroutine(DoFadeOut(t));
    }

    public void MoveForward(float t)
    {
        // The target comes from the current local position, so a call made before an earlier tween
        // ends shifts from the mid-way point, not the previous resting place.
        Vector3 pos = _rectTransform.localPosition + _moveOffset;
        // move 500 to the left
        iTween.MoveTo(gameObject, iTween.Hash
            (
            "position", pos,
            "islocal", true,
            "time", t
            ));
    }

    public void MoveBackward(float t)
    {
        Vector3 pos = _rectTransform.localPosition - _moveOffset;
        // move 500 to the right
        iTween.MoveTo(gameObject, iTween.Hash
            (
            "position", pos,
            "islocal", true,
            "time", t,
            "easetype", iTween.EaseType.easeInOutSine
            ));
    }

    private IEnumerator DoFadeIn(float t)
    {
        float startTime = Time.time;
        float endTime = startTime + t;

        Vector3 sourceScale = _rectTransform.localScale;

        Color sourceColor = _image.color;

        Color targetColor;
        Vector3 targetScale;
        // Exact comparison: only a fully hidden slot (alpha 0) grows to 0.7; any other alpha,
        // including one caught mid-fade, goes to full.
        if(sourceColor.a == 0)
        {
            targetColor = new Color(1, 1, 1, middle);
            targetScale = Vector3.one * middle;
        }
        else
        {
            targetColor = new Color(1, 1, 1, upper);
            targetScale = Vector3.one * upper;
        }

        while (Time.time < endTime)
        {
            _rectTransform.localScale = Vector3.Lerp(sourceScale, targetScale, (Time.time - startTime)/t);
            _image.color = Color.Lerp(sourceColor, targetColor, (Time.time - startTime) / t);
            yield return null;
        }
        // The loop exits before the fraction reaches one, so scale and color are set to their
        // targets outright.
        _rectTransform.localScale = targetScale;
        _image.color = targetColor;
    }

    private IEnumerator DoFadeOut(float t)
    {
        float startTime = Time.time;
        float endTime = startTime + t;

        Vector3 sourceScale = _rectTransform.localScale;
        
        Color sourceColor = _image.color;

        Color targetColor;
        Vector3 targetScale;
        // Only an exact full alpha steps down to 0.7; anything else, such as 0.7, fades to hidden
        // at scale zero.
        if (sourceColor.a == 1)
        {
            targetColor = new Color(1, 1, 1, middle);
            targetScale = Vector3.one * middle;
        }
        else
        {
            targetColor = new Color(1, 1, 1, lower);
            targetScale = Vector3.one * lower;
        }

        while (Time.time < endTime)
        {
            _rectTransform.localScale = Vector3.Lerp(sourceScale, targetScale, (Time.time - startTime) / t);
            _image.color = Color.Lerp(sourceColor, targetColor, (Time.time - startTime) / t);
            yield return null;
        }
        _rectTransform.localScale = targetScale;
        _image.color = targetColor;
    }
}
