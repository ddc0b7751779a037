// Stand-in for Cinemachine's CinemachineTrackedDolly: the body component that keeps the camera on a dolly track; holds its auto-dolly setting.
using System;

namespace Cinemachine
{
    public class CinemachineTrackedDolly : CinemachineComponentBase
    {
        [Serializable]
        public struct AutoDolly
        {
            /// <summary>When set, the camera is placed on the track at the point nearest its target.</summary>
            public bool m_Enabled;
        }

        public AutoDolly m_AutoDolly;
    }
}
