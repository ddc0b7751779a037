// Stand-in for Cinemachine's CinemachineVirtualCamera: holds what the camera follows and looks at, and finds its pipeline components.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public Transform Follow { get; set; }

        public Transform LookAt { get; set; }

        /// <summary>The camera's component of type T (on this object or below it), or null.</summary>
        public T GetCinemachineComponent<T>() where T : CinemachineComponentBase
        {
            return GetComponentInChildren<T>();
        }
    }
}
