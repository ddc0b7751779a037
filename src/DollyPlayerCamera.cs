/*
 * Player camera driven by a Cinemachine virtual camera on a tracked dolly that follows and looks
 * at the player with auto-dolly enabled. Freeze and EnableMovement only switch the virtual camera
 * off and on.
 */
using System.Collections;
using Cinemachine;

public class DollyPlayerCamera : BasePlayerCamera {
    public CinemachineVirtualCamera virtualCamera;
    private CinemachineTrackedDolly trackedDolly;

    protected override IEnumerator Start() {
        // Waits for the base Start to finish before the player is read.
        yield return StartCoroutine(base.Start());

        virtualCamera.Follow = Lornevel.MonoSingleton<GameController>.Instance.Player.transform;
        virtualCamera.LookAt = Lornevel.MonoSingleton<GameController>.Instance.Player.transform;
        
        trackedDolly = virtualCamera.GetCinemachineComponent<CinemachineTrackedDolly>();
        trackedDolly.m_AutoDolly.m_Enabled = true;
    }

    public override void Freeze() {
        virtualCamera.enabled = false;
    }

    public override void EnableMovement() {
        virtualCamera.enabled = true;
    }
}
