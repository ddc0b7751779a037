// Stand-in for the Unity engine: Graphics (draw calls and blits do nothing).
namespace UnityEngine
{
    public static class Graphics
    {
        public static RenderBuffer activeColorBuffer { get { return new RenderBuffer(); } }
        public static RenderBuffer activeDepthBuffer { get { return new RenderBuffer(); } }

        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
        public static void Blit(Texture source, Material mat) { }
        public static void Blit(Texture source, Material mat, int pass) { }
        public static void Blit(Texture source, RenderTexture dest, Vector2 scale, Vector2 offset) { }
        public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Material material, int layer) { }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { }
        public static void DrawMeshNow(Mesh mesh, Vector3 position, Quaternion rotation) { }
        public static void DrawMeshNow(Mesh mesh, Matrix4x4 matrix) { }
        public static void DrawTexture(Rect screenRect, Texture texture) { }
        public static void DrawTexture(Rect screenRect, Texture texture, Material mat) { }
        public static void SetRenderTarget(RenderTexture rt) { RenderTexture.active = rt; }
        public static void ClearRandomWriteTargets() { }
    }

    public struct RenderBuffer
    {
    }
}
