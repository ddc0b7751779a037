/*
 * Holds a sprite renderer and the flip flags it should have. FlipSpritesRight applies those flags
 * and reports whether either flip changed, returning false when no renderer is assigned.
 */
using UnityEngine;

public class AnimalCatcherBush : MonoBehaviour
{
    [SerializeField] private bool _flipX, _flipY;
    [SerializeField] private SpriteRenderer _renderer;
    public Vector3 OffSet = Vector3.zero;

    public SpriteRenderer Renderer
    {
        get { return _renderer; }
    }

    public bool FlipSpritesRight()
    {
        if (!_renderer)
        {
            return false;
        }

        bool result = _renderer.flipX != _flipX || _renderer.flipY != _flipY;

        _renderer.flipX = _flipX;
        _renderer.flipY = _flipY;

        return result;
    }
}
