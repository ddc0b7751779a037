/*
 * Turns the FootDown sound cue into a PlayerSetsAStep broadcast; other ids are ignored.
 */
using UnityEngine;

public class RiskyRescuePlayerSoundHandler : MonoBehaviour {

	public void OnSoundCue(string id) {
		switch(id) {
			case "FootDown":
				Lornevel.Messenger.Broadcast(RiskyRescueMessages.PlayerSetsAStep);
				break;
		}
	}
}
