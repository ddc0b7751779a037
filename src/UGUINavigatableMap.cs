using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The zoomable map of the Telepolser panel, shown through a ScrollRect. ZoomOut starts close in on
/// ZoomTarget (the player's marker) and eases out to the whole map. The icon groups on the map are
/// pinned: they stay at the map spot they were placed on, at the same size on screen whatever the
/// zoom.
/// </summary>
public class UGUINavigatableMap : MonoBehaviour
{
    public ScrollRect scrollRect;
    public float zoomedInScale = 2.5f;
    public float zoomedOutScale = 1.0f;
    public float zoomOutTime = 1.5f;

    private readonly List<Transform> pinnedElements = new List<Transform>();
    private Coroutine zoomRoutine;

    public RectTransform ZoomTarget { get; set; }

    private RectTransform Content
    {
        get { return scrollRect != null ? scrollRect.content : null; }
    }

    /// <summary>
    /// Takes up the icon groups now on the map (the map's children that lay out icons).
    /// </summary>
    public void PinChildElementsToMap()
    {
        pinnedElements.Clear();
        RectTransform content = Content;
        if (content == null)
        {
            return;
        }
        foreach (Transform child in content)
        {
            if (child.GetComponent<LayoutGroup>() != null)
            {
                pinnedElements.Add(child);
            }
        }
        ApplyScale(content.localScale.x);
    }

    public void ZoomOut()
    {
        if (zoomRoutine != null)
        {
            StopCoroutine(zoomRoutine);
        }
        if (!isActiveAndEnabled)
        {
            ApplyScale(zoomedOutScale);
            return;
        }
        zoomRoutine = StartCoroutine(DoZoomOut());
    }

    private IEnumerator DoZoomOut()
    {
        Vector2 start = TargetNormalizedPosition();
        Vector2 end = new Vector2(0.5f, 0.5f);
        float time = 0.0f;
        while (time < zoomOutTime)
        {
            float t = Mathf.SmoothStep(0.0f, 1.0f, time / zoomOutTime);
            ApplyScale(Mathf.Lerp(zoomedInScale, zoomedOutScale, t));
            SetNormalizedPosition(Vector2.Lerp(start, end, t));
            time += Time.unscaledDeltaTime;
            yield return null;
        }
        ApplyScale(zoomedOutScale);
        SetNormalizedPosition(end);
        zoomRoutine = null;
    }

    /// <summary>
    /// Where the target sits on the map, 0..1 on both axes (the centre without a target).
    /// </summary>
    private Vector2 TargetNormalizedPosition()
    {
        RectTransform content = Content;
        if (ZoomTarget == null || content == null || content.rect.width <= 0 || content.rect.height <= 0)
        {
            return new Vector2(0.5f, 0.5f);
        }
        Vector3 local = content.InverseTransformPoint(ZoomTarget.position);
        return new Vector2(
            Mathf.Clamp01((local.x - content.rect.xMin) / content.rect.width),
            Mathf.Clamp01((local.y - content.rect.yMin) / content.rect.height));
    }

    private void SetNormalizedPosition(Vector2 position)
    {
        if (scrollRect == null)
        {
            return;
        }
        scrollRect.horizontalNormalizedPosition = position.x;
        scrollRect.verticalNormalizedPosition = position.y;
    }

    private void ApplyScale(float scale)
    {
        RectTransform content = Content;
        if (content == null || scale <= 0)
        {
            return;
        }
        content.localScale = Vector3.one * scale;
        foreach (Transform element in pinnedElements)
        {
            if (element != null)
            {
                element.localScale = Vector3.one / scale;
            }
        }
    }
}
