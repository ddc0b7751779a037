using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button that fades out and stops taking clicks while it is not needed (e.g. the bookshelf's
/// scroll arrow at the end of the shelf). Show may be set every frame; the fade runs toward it.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class UGUIFadingButton : MonoBehaviour
{
    public float fadeTime = 0.25f;

    private CanvasGroup _canvasGroup;
    private Button _button;
    private bool _show = true;

    public bool Show
    {
        get { return _show; }
        set
        {
            _show = value;
            CanvasGroup.blocksRaycasts = value;
            CanvasGroup.interactable = value;
            if (_button != null)
            {
                _button.interactable = value;
            }
        }
    }

    private CanvasGroup CanvasGroup
    {
        get
        {
            if (_canvasGroup == null)
            {
                _canvasGroup = GetComponent<CanvasGroup>();
                _button = GetComponent<Button>();
            }
            return _canvasGroup;
        }
    }

    private void Update()
    {
        float target = _show ? 1.0f : 0.0f;
        if (!Mathf.Approximately(CanvasGroup.alpha, target))
        {
            CanvasGroup.alpha = Mathf.MoveTowards(CanvasGroup.alpha, target, fadeTime > 0 ? Time.unscaledDeltaTime / fadeTime : 1.0f);
        }
    }
}
