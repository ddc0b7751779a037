// Stand-in for the Unity engine: Renderer, the base of the renderers (keeps materials, enabled state and sorting).
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private bool m_Enabled = true;
        private Material[] m_SharedMaterials = new Material[0];
        private bool[] m_Owned = new bool[0];
        private int m_ArraysOwner;

        /// <summary>A copy made by Instantiate shares the arrays of its original until it changes them.</summary>
        private void OwnArrays()
        {
            if (m_ArraysOwner != GetInstanceID())
            {
                m_SharedMaterials = (Material[])m_SharedMaterials.Clone();
                m_Owned = new bool[m_SharedMaterials.Length];
                m_ArraysOwner = GetInstanceID();
            }
        }

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        /// <summary>Visible when enabled on an active object (nothing is culled here).</summary>
        public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }

        public Material sharedMaterial
        {
            get { return m_SharedMaterials.Length > 0 ? m_SharedMaterials[0] : null; }
            set
            {
                OwnArrays();
                if (m_SharedMaterials.Length == 0)
                {
                    m_SharedMaterials = new Material[1];
                    m_Owned = new bool[1];
                }
                m_SharedMaterials[0] = value;
                m_Owned[0] = false;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_SharedMaterials.Clone(); }
            set
            {
                m_SharedMaterials = value != null ? (Material[])value.Clone() : new Material[0];
                m_Owned = new bool[m_SharedMaterials.Length];
                m_ArraysOwner = GetInstanceID();
            }
        }

        /// <summary>
        /// As in Unity, reading material gives this renderer its own copy of the shared material; a renderer
        /// without any material gets a default one, as a new Unity renderer shows the default material.
        /// </summary>
        public Material material
        {
            get
            {
                if (m_SharedMaterials.Length == 0)
                {
                    Material made = new Material(Shader.Find("Standard"));
                    made.name = "Default-Material (Instance)";
                    material = made;
                    return made;
                }
                MakeOwned(0);
                return m_SharedMaterials[0];
            }
            set
            {
                sharedMaterial = value;
                if (m_Owned.Length > 0)
                {
                    m_Owned[0] = true;
                }
            }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_SharedMaterials.Length; i++)
                {
                    MakeOwned(i);
                }
                return (Material[])m_SharedMaterials.Clone();
            }
            set
            {
                sharedMaterials = value;
                for (int i = 0; i < m_Owned.Length; i++)
                {
                    m_Owned[i] = true;
                }
            }
        }

        private void MakeOwned(int index)
        {
            OwnArrays();
            if (m_Owned[index] || m_SharedMaterials[index] == null)
            {
                return;
            }
            Material copy = new Material(m_SharedMaterials[index]);
            copy.name = m_SharedMaterials[index].name + " (Instance)";
            m_SharedMaterials[index] = copy;
            m_Owned[index] = true;
        }

        /// <summary>World bounds: the mesh or sprite bounds moved to the object, or a point at its position.</summary>
        public Bounds bounds
        {
            get
            {
                Bounds local;
                if (TryGetLocalBounds(out local))
                {
                    Matrix4x4 m = transform.localToWorldMatrix;
                    Vector3 c = local.center;
                    Vector3 e = local.extents;
                    Bounds world = new Bounds(m.MultiplyPoint3x4(c), Vector3.zero);
                    for (int i = 0; i < 8; i++)
                    {
                        Vector3 corner = c + new Vector3((i & 1) != 0 ? e.x : -e.x, (i & 2) != 0 ? e.y : -e.y, (i & 4) != 0 ? e.z : -e.z);
                        world.Encapsulate(m.MultiplyPoint3x4(corner));
                    }
                    return world;
                }
                return new Bounds(transform.position, Vector3.zero);
            }
        }

        internal virtual bool TryGetLocalBounds(out Bounds local)
        {
            MeshFilter filter = GetComponent<MeshFilter>();
            if (filter != null && filter.sharedMesh != null)
            {
                local = filter.sharedMesh.bounds;
                return true;
            }
            local = new Bounds();
            return false;
        }

        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }
}
