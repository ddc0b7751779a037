using System.Collections;
using System.Collections.Generic;
using Anima2D;
using UnityEngine;

/** The grid:
  * |1| |3| |5| |7|
  * | |2| |4| |6|
  *
  *So moving from left to right trough the numbers is easy: adding/removing 2
  *Index is therefore column*2 + row%1
  *
  *Width = 11, height = 13
  *Index = colum * 2 + 21 * row (for the wide rows, for the small rows you take the row -1 * 21)
  *
  *Rounding is a bit more intuitive: if (!gridBell.isInWideRow)
  *                                        Math.round(mousePos / (rowHorizontalSpacing) * 2) * rowHorizontalSpacing / 2;
  *                                    else
  *                                        Math.round(mousePos / rowHorizontalSpacing) * rowHorizontalSpacing;
  *
  */

public class OxiBellsGridBell : MonoBehaviour
{
    OxiBellsColor _color;
    SpriteMeshInstance _spriteMesh;
    Animator _animator;

    const float timeToLower = 0.1f;

    public int Row { get; set; } //Row on the grid (vertical)
    public int Column { get; set; } //Column on the grid (horizontal)
    public bool IsInWideRow { get; set; }

    public bool IsDestroyed { get; set; }

    public OxiBellsColor Color
    {
        get
        {
            return _color;
        }
        set
        {
            _color = value;
            _spriteMesh.spriteMesh = OxiBellsController.Instance.GetBellSpriteMesh((int)_color);

            if (_color == OxiBellsColor.Oxi)
            {
                _spriteMesh.sortingOrder = 1;
                _animator.SetBool("IsOxi", true);
            }
            else
            {
                _spriteMesh.sortingOrder = 0;
            }
        }
    }

    void Awake()
    {
        _spriteMesh = GetComponentInChildren<SpriteMeshInstance>();
        _animator = GetComponent<Animator>();
    }

    /// <summary>
    /// Caller for animation trigger on animator
    /// </summary>
    public void PlaySquashAnimation()
    {
        _animator.SetTrigger("Squash");
    }

    /// <summary>
    /// Caller for coroutine that animates moving down to the next row (in arcadia mode)
    /// </summary>
    public void LowerPosition()
    {
        StartCoroutine(DoLowerPosition());
    }

    /// <summary>
    /// Moves a world-space distance, which matches the grid's local spacing only while the grid has
    /// no scale.
    /// </summary>
    IEnumerator DoLowerPosition()
    {
        Vector3 source = transform.position;
        Vector3 target = source - new Vector3(0, OxiBellsGrid.bellVerticalDistance, 0);

        float startTime = Time.time;

        // Lerp over 0.1 s, then snap to target so the last frame lands exactly.
        while (Time.time < startTime + timeToLower)
        {
            transform.position = Vector3.Lerp(
                source,
                target,
                (Time.time - startTime) / timeToLower
            );

            yield return null;
        }

        transform.position = target;
    }
}
