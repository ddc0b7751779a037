/*
 * A platform whose IsGood flag toggles on a timer, so the player is safe only while it is
 * surfaced. It starts in a random state. The loop runs as a coroutine on the controller, because
 * the model is not a MonoBehaviour. Each cycle waits, broadcasts DolphinWarning with itself, and
 * then switches. A surfaced dolphin warns warningTime before it dives. A dived one resurfaces
 * right at the warning, and the wait after that lengthens its surfaced phase.
 */
using System.Collections;
using UnityEngine;

public class RRDolphinModel : RRPlatformModel {

	private bool _isSwitching;

	private readonly float _surfaceTime = 5f;
	private readonly float _diveTime = 2.5f;
	private readonly float _warningTime = 1f;

	private readonly float _dolphinSpeed = 2f;
	private readonly float _dolphinLength = 3f;
	private readonly float _dolphinSurfaceHeight = 0.47f;

	public RRDolphinModel(int lane, float zPos, bool movingForward) : base(lane, zPos, movingForward) {
		this.Speed = this._dolphinSpeed;
		this.IsGood = Random.Range(0, 2) == 0;

		this.Length = this._dolphinLength;
		this.SurfaceHeight = this._dolphinSurfaceHeight;

		RiskyRescueController.Instance.StartCoroutine(this.DoSwitch());
	}

	protected override string CrashMessage { get { return RiskyRescueMessages.PlayerDrowned;  } }

	private IEnumerator DoSwitch() {
		this._isSwitching = true;

		bool firstTime = true;
		while(this._isSwitching) {
			float switchTime = this.IsGood ? this._surfaceTime : this._diveTime;
			// Only the first wait is random and unscaled. At GameSpeed 1 the later cycles surface
			// for 1 + 4 + 1 = 6 seconds and stay under for 1.5.
			float waitTime = firstTime
				? Random.Range(0f, switchTime - this._warningTime)
				: (switchTime - this._warningTime) / RiskyRescueController.Instance.PlayField.GameSpeed;

			yield return new WaitForSeconds(waitTime);

			Lornevel.Messenger.Broadcast(RiskyRescueMessages.DolphinWarning, this);

			firstTime = false;

			if(this.IsGood) {
				yield return new WaitForSeconds(this._warningTime / RiskyRescueController.Instance.PlayField.GameSpeed);
				this.SwitchAlignment();
			} else {
				this.SwitchAlignment();
				yield return new WaitForSeconds(this._warningTime / RiskyRescueController.Instance.PlayField.GameSpeed);
			}
		}
	}

	private void SwitchAlignment() {
		this.IsGood = !this.IsGood;
	} 

	public override void Destroy() {
		base.Destroy();
		// The loop checks this flag only at its top, so after Destroy one running cycle can still
		// warn and switch.
		this._isSwitching = false;
	}
}
