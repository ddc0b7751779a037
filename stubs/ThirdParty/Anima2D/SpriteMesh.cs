// Stand-in for Anima2D's SpriteMesh: the mesh asset made from a sprite.
using UnityEngine;

namespace Anima2D
{
    public class SpriteMesh : ScriptableObject
    {
    }
}
