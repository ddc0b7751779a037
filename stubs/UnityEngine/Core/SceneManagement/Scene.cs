// Stand-in for the Unity engine: SceneManagement.Scene, a handle to a loaded scene.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        private int m_Handle;

        internal Scene(int handle)
        {
            m_Handle = handle;
        }

        public int handle
        {
            get { return m_Handle; }
        }

        internal SceneManager.SceneData Data
        {
            get { return SceneManager.GetData(m_Handle); }
        }

        public string name
        {
            get
            {
                SceneManager.SceneData data = Data;
                return data != null ? data.name : null;
            }
            set
            {
                SceneManager.SceneData data = Data;
                if (data != null)
                {
                    data.name = value;
                }
            }
        }

        public string path
        {
            get
            {
                SceneManager.SceneData data = Data;
                // This stub builds the path from the name under a fixed Assets/Scenes folder.
                // Unity returns the scene asset's real path, which need not lie in that folder.
                return data != null ? "Assets/Scenes/" + data.name + ".unity" : null;
            }
        }

        public bool isLoaded
        {
            get
            {
                SceneManager.SceneData data = Data;
                return data != null && data.isLoaded;
            }
        }

        public override int GetHashCode()
        {
            return m_Handle;
        }

        public override bool Equals(object other)
        {
            return other is Scene && ((Scene)other).m_Handle == m_Handle;
        }
    }
}
