/*
 * Reports entering roomName after the base click behaviour has run.
 */
using UnityEngine;

public class DoorClickable : ClickableObject {

	public string roomName;

	protected override void OnClick() {
		base.OnClick();

		Actions.ReportEnteredRoomAction(roomName, string.Empty, 0.0f);
	}

}
