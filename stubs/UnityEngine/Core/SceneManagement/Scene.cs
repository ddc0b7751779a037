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
                return data != null ? "Assets/Scenes/" + data.name + ".unity" : null;
            }
        }

        public int buildIndex
        {
            get
            {
                SceneManager.SceneData data = Data;
                return data != null ? data.buildIndex : -1;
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

        public bool isDirty
        {
            get { return false; }
        }

        public int rootCount
        {
            get { return GetRootGameObjects().Length; }
        }

        public bool IsValid()
        {
            return Data != null;
        }

        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            GetRootGameObjects(roots);
            return roots.ToArray();
        }

        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            if (!isLoaded)
            {
                return;
            }
            rootGameObjects.AddRange(EngineStandIn.RootsOfScene(m_Handle));
        }

        public static bool operator ==(Scene lhs, Scene rhs)
        {
            return lhs.m_Handle == rhs.m_Handle;
        }

        public static bool operator !=(Scene lhs, Scene rhs)
        {
            return lhs.m_Handle != rhs.m_Handle;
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
