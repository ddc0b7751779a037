/*
 * Lays out a map icon group's children as a diagonal stack. CalculateLayoutInputVertical derives a
 * start offset from the child alignment and the padded rect size, and both layout passes then
 * place the children. Children are anchored at the centre, and their anchors, anchored position
 * and size are marked as driven by this group.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUITelepolserIconLayoutGroup : LayoutGroup
{
    private readonly DrivenTransformProperties drivenTransformProperties = DrivenTransformProperties.Anchors |
                DrivenTransformProperties.AnchoredPosition |
                DrivenTransformProperties.SizeDelta;

    /// <summary>
    /// Offset added between one child and the next, on both axes.
    /// </summary>
    public Vector2 spacing = Vector2.one;

    /// <summary>
    /// Set by CalculateLayoutInputVertical and used by SetLayout as the first child's position.
    /// </summary>
    private Vector2 _startPosition = Vector2.zero;

    public override void CalculateLayoutInputVertical()
    {
        Vector2 pivotOffset;

        // Maps the alignment to an offset from the centre in units of the container size, with
        // upper alignments using a negative y.
        switch (m_ChildAlignment)
        {
            case TextAnchor.UpperLeft:
                pivotOffset = new Vector2(-.5f, -.5f);
                break;
            case TextAnchor.UpperCenter:
                pivotOffset = new Vector2(0, -.5f);
                break;
            case TextAnchor.UpperRight:
                pivotOffset = new Vector2(.5f, -.5f);
                break;
            case TextAnchor.MiddleLeft:
                pivotOffset = new Vector2(-.5f, 0);
                break;
            case TextAnchor.MiddleCenter:
                pivotOffset = new Vector2(0, 0);
                break;
            case TextAnchor.MiddleRight:
                pivotOffset = new Vector2(.5f, 0);
                break;
            case TextAnchor.LowerLeft:
                pivotOffset = new Vector2(-.5f, .5f);
                break;
            case TextAnchor.LowerCenter:
                pivotOffset = new Vector2(0, .5f);
                break;
            case TextAnchor.LowerRight:
                pivotOffset = new Vector2(.5f, .5f);
                break;
            default:
                pivotOffset = Vector2.zero;
                break;
        }

        var containerSize = rectTransform.rect.size;
        containerSize.x -= padding.left + padding.right;
        containerSize.y -= padding.top + padding.bottom;
        // Example: UpperLeft, a 100x60 rect and padding of 10 on every side give a 80x40
        // container. That yields (10,10) plus (40,20), so the start position is (50,30).
        _startPosition = new Vector2(padding.left, padding.top) + new Vector2(-containerSize.x * pivotOffset.x, -containerSize.y * pivotOffset.y);
    }

    public override void SetLayoutHorizontal()
    {
        SetLayout();
    }

    public override void SetLayoutVertical()
    {
        SetLayout();
    }

    private void SetLayout()
    {
        var children = rectChildren;
        var count = rectChildren.Count;

        var pos = _startPosition;

        // Driven properties are cleared and then re-registered for the current children on each
        // pass.
        m_Tracker.Clear();

        // Walks from the last child to the first, so the last child sits at the start position and
        // each earlier child is shifted by one more spacing.
        for (int i = count - 1; i >= 0; i--)
        {
            var child = children[i];
            // Set position. Align all to center
            var position = Vector2.one * 0.5f;
            children[i].anchorMax = position;
            child.anchorMin = position;
            children[i].anchoredPosition = pos;
            pos += spacing;

            m_Tracker.Add(this, children[i], drivenTransformProperties);
        }
    }


}
