// Stand-in for the Unity engine: MovieTexture (keeps its play state; no video is decoded).
namespace UnityEngine
{
    public sealed class MovieTexture : Texture
    {
        private bool m_Playing;

        public bool loop { get; set; }

        public void Play() { m_Playing = true; }
        public void Stop() { m_Playing = false; }
    }
}
