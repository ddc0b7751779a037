// Stand-in for the Unity engine: Sprite (a rectangle of a texture).
namespace UnityEngine
{
    /// <summary>
    /// Sprite.Create ignores extrude and meshType here, so bounds always span the whole rect, while
    /// Unity with a Tight mesh can fit the bounds to the opaque pixels.
    /// </summary>
    public enum SpriteMeshType { FullRect = 0, Tight = 1 }

    public sealed class Sprite : Object
    {
        /// <summary>An empty sprite (no texture), as older Unity versions allow.</summary>
        public Sprite()
        {
            pixelsPerUnit = 100f;
        }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }
        public Vector4 border { get; private set; }

        public Bounds bounds
        {
            get
            {
                Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f);
                Vector3 center = new Vector3((rect.width * 0.5f - pivot.x) / pixelsPerUnit, (rect.height * 0.5f - pivot.y) / pixelsPerUnit, 0f);
                return new Bounds(center, size);
            }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, Vector4.zero);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero);
        }

        /// <summary>pivot is given relative to the rect (0..1) and kept in pixels, as Unity does.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            if (texture == null)
            {
                return null;
            }
            Sprite sprite = new Sprite();
            sprite.texture = texture;
            sprite.rect = rect;
            sprite.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            sprite.pixelsPerUnit = pixelsPerUnit > 0 ? pixelsPerUnit : 100f;
            sprite.border = border;
            sprite.name = texture.name;
            return sprite;
        }
    }
}
