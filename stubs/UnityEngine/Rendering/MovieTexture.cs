// Stand-in for the Unity engine: MovieTexture (keeps its play state; no video is decoded).
namespace UnityEngine
{
    public sealed class MovieTexture : Texture
    {
        private bool m_Playing;

        public bool loop { get; set; }
        public bool isPlaying { get { return m_Playing; } }
        public bool isReadyToPlay { get { return true; } }
        public float duration { get { return 0f; } }
        public AudioClip audioClip { get { return null; } }

        public void Play() { m_Playing = true; }
        public void Pause() { m_Playing = false; }
        public void Stop() { m_Playing = false; }
    }
}
