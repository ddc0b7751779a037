// Stand-in for the Unity engine: MeshRenderer.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
        public Mesh additionalVertexStreams { get; set; }
    }
}
