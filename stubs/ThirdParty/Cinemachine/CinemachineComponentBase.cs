// Stand-in for Cinemachine's CinemachineComponentBase: base of a virtual camera's pipeline components.
using UnityEngine;

namespace Cinemachine
{
    public abstract class CinemachineComponentBase : MonoBehaviour
    {
    }
}
