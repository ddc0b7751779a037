/*
 * Sets up the director's office after the sky is set. It registers as a loadable, waits until a
 * player exists and the actors have started, then hides the engine room access object and marks
 * itself loaded. When the player arrives from the engine room scene or at the cutscene spawn
 * point, it also flips the iron door lever trigger and plays the lever's down animation.
 */
using Lornevel;
using System.Collections;
using System.Collections.Generic;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using UnityEngine.Timeline;
using UnityEngine.Playables;

public class SBP_DirecteursBureau_Scenebehaviour : SBP_LornevelIndoor_SetSky, ISceneLoadable
{
	static readonly string EngineRoomAccess = "EngineRoomAccess";
	static readonly string TriggerIronDoorName = "TriggerIronDoor";
	static readonly string DirecteursLeverName = "DirecteursLever";
	static readonly string DirecteursLeverAnim = "DirecteursLever_down";
	static readonly string PlayerSpybondCutsceneSpawn = "PlayerSpybondCutsceneSpawn";

	private bool loaded;

	public bool IsLoadableLoaded
	{
		get
		{
			return loaded;
		}
	}

	public bool UnregisterWhenFinished { get; private set; }

	protected override void OnBehaviourStarted()
	{
		StartCoroutine(DoStart());
	}

	private IEnumerator DoStart()
	{
		MonoSingleton<GameController>.Instance.RegisterLoadable(this);

		while (!MonoSingleton<GameController>.Instance.HasPlayer || !GameController.Story.ActorMan.AreActorsStarted)
		{
			yield return null;
		}

		ToggleEngineRoomAccess();
		loaded = true;
	}

	public static void ToggleEngineRoomAccess()
	{
		GameObject.Find (EngineRoomAccess).SetActive (false);

		// Either condition alone is enough; otherwise the lever and iron door keep their default
		// state.
		if (MonoSingleton<GameController>.Instance.PreviousScene != GlobalNames.EngineRoomSceneName && MonoSingleton<GameController>.Instance.CurrentSpawnPoint != PlayerSpybondCutsceneSpawn) {
			return;
		}

		GameObject triggerIronDoor = GameObject.Find(TriggerIronDoorName);
		triggerIronDoor.GetComponent<LeverTrigger>().ChangeState();
		GameObject directeursLever = GameObject.Find(DirecteursLeverName);
		Animation lever = directeursLever.GetComponent<Animation>();
		lever.Play(DirecteursLeverAnim);
	}
}
