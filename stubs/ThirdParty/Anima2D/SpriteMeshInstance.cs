// Stand-in for Anima2D's SpriteMeshInstance: the component that shows a SpriteMesh; holds the mesh and its sorting order.
using UnityEngine;

namespace Anima2D
{
    public class SpriteMeshInstance : MonoBehaviour
    {
        public SpriteMesh spriteMesh { get; set; }

        public int sortingOrder { get; set; }
    }
}
