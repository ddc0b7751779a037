// Stand-in for the Unity engine: SpriteRenderer (keeps sprite, colour and flips).
namespace UnityEngine
{
    /// <summary>
    /// Colour and flips are stored only, unlike Unity, where they change how the sprite is drawn.
    /// </summary>
    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }

        internal override bool TryGetLocalBounds(out Bounds local)
        {
            if (sprite != null)
            {
                local = sprite.bounds;
                return true;
            }
            local = new Bounds();
            return false;
        }
    }
}
