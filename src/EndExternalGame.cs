/*
 * On an OnClick message, logs an error and broadcasts the game-ended message.
 */
using UnityEngine;
using Lornevel;

[System.Obsolete("This should not be used anymore",true)]
public class EndExternalGame : MonoBehaviour {

	void OnClick()
	{
		Debug.LogError("This should not be used anymore!");
		Messenger.Broadcast(Messages.GameEnded);
	}

}
