/*
 * UI chip that flips once from intact to broken with a two-stage iTween animation. Flip marks the
 * chip broken and starts Rise, which turns the chip nearly edge-on while enlarging it. When that
 * scaling completes, iTween calls Fall by name. Fall swaps the sprite while the chip is barely
 * visible, then tweens rotation and scale back to their resting values.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class TT_UIChip : MonoBehaviour
{
  public Sprite okState;
  public Sprite brokenState;
  public bool IsBroken { get; private set; }

  private Image _image;
  private readonly float flipTime = 0.22f;
  private readonly float maxScale = 1.6f;
  /// <summary>
  /// Just under 90 degrees, so the image is almost edge-on when the sprite changes.
  /// </summary>
  private readonly float flipAngle = 87f;

  private void Awake()
  {
    _image = GetComponent<Image>();
  }

  public void Flip()
  {
    // Later calls are ignored, so each chip animates at most once.
    if (IsBroken)
      return;
    IsBroken = true;
    Rise();
  }

  private void Rise()
  {
    iTween.RotateTo(gameObject, iTween.Hash(
      "rotation", Vector3.up * flipAngle,
      "time", flipTime,
      "easetype", iTween.EaseType.easeOutSine));

    iTween.ScaleTo(gameObject, iTween.Hash(
      "scale", Vector3.one * maxScale,
      "time", flipTime,
      "easetype", iTween.EaseType.easeOutSine,
      "oncomplete", "Fall"));
  }

  private void Fall()
  {
    // Toggles rather than always choosing brokenState, so the result depends on the sprite the
    // Image started with.
    _image.sprite = _image.sprite == okState ? brokenState : okState;
    iTween.RotateTo(gameObject, iTween.Hash(
      "rotation", Vector3.zero,
      "time", flipTime,
      "easetype", iTween.EaseType.easeInSine));

    iTween.ScaleTo(gameObject, iTween.Hash(
      "scale", Vector3.one,
      "time", flipTime,
      "easetype", iTween.EaseType.easeInSine,
      "oncomplete", "FlipDone"));
  }
}
