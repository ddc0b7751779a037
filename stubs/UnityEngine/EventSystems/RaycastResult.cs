// Stand-in for the Unity engine: RaycastResult (what a pointer hit).
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        private GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } set { m_GameObject = value; } }
        public int depth;
        public Vector3 worldPosition;
        public Vector2 screenPosition;

        /// <summary>
        /// Gives only the name and world position; Unity's version also lists the other hit fields.
        /// </summary>
        public override string ToString()
        {
            return "Name: " + (gameObject != null ? gameObject.name : "null") + "\nworldPosition: " + worldPosition;
        }
    }
}
