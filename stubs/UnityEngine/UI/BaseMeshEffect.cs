// Stand-in for the Unity engine: BaseMeshEffect, the base of UI mesh effects (no mesh is built here).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class BaseMeshEffect : UIBehaviour
    {
    }
}
