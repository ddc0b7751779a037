/*
 * Waits frame by frame until a profile exists, then deactivates the backpack for users who are not
 * Kabas users. A click opens the Kabas trainer only while a player exists and is not suspended.
 */
using System.Collections;
using Lornevel;
using Lornevel.Networking;
using UnityEngine;

public class KabasStarterBackpack : MonoBehaviour
{
	private IEnumerator Start()
	{
		while (!ProfileMan.HasProfile)
		{
			yield return null;
		}
		if (!MonoSingleton<ProfileMan>.Instance.Profile.IsKabasUser)
		{
			base.gameObject.SetActive(false);
		}
		yield break;
	}

	private bool CanInteract
	{
		get
		{
			return MonoSingleton<GameController>.Instance != null && MonoSingleton<GameController>.Instance.HasPlayer && !MonoSingleton<GameController>.Instance.PlayerController.Suspended;
		}
	}

	private void OnMouseDown()
	{
		if (this.CanInteract)
		{
			MonoSingleton<ProfileMan>.Instance.OpenKabasTrainer();
		}
	}
}
