using UnityEngine;

namespace Lornevel
{
    /// <summary>
    /// The places of the jump onto the condor's tower and back down, the camera spot while the
    /// player is up there, and the animator for the jumps.
    /// </summary>
    public class CondorHeightStateParameters : IPlayerControllerStateParameters
    {
        public Transform jumpStartPosition;
        public Transform jumpEndPosition;
        public Transform jumpOffTowerStartPosition;
        public Transform jumpOffTowerEndPosition;
        public Transform beforeTowerPosition;
        public Transform gameCameraPosition;
        public RuntimeAnimatorController jumpToCondorAC;
    }
}
