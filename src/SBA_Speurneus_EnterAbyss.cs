/*
 * Makes Speurneus in the abyss walk toward a spot by Polpo only while the player leads. A
 * coroutine started in DoInit waits for the actors to start, then re-checks distances every second
 * until the arrival flag is set. When Polpo's mystery-quest dialog ends, the actor teleports and
 * then forces a loader check. The listener added in DoInit is removed in OnDestroy.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Speurneus_EnterAbyss : StoryBehaviour
{
	private const float _waitForPlayerInterval = 1f;
		
	private const float _playerLeadDistance = 1f;

	private bool _arrived;

	protected override void DoInit()
	{
		StartCoroutine(FollowPlayerToPolpo());
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private IEnumerator FollowPlayerToPolpo()
	{
		WaitForSeconds waitInterval = new WaitForSeconds(_waitForPlayerInterval);
		ActorManager aMan = GameController.Story.ActorMan;

		// Wait until the actors are started
		while(!aMan.AreActorsStarted)
		{
			yield return null;
		}
		// GameObject.Find returns null for a missing name, so this walk-to object and Polpo's
		// actor must both exist in the loaded scene.
		Transform targetPosition = GameObject.Find("SpeurneusPolpoWalkto").transform;
		var player = MonoSingleton<GameController>.Instance.Player.transform;
		var polpo = aMan.FindActorByObjectId(ActorId.Polpo).ActorInstance.transform;

		// Keep moving toward polpo, until arriving 
		while (!_arrived)
		{
			float distFromPolpo = Vector3.Distance(transform.position, polpo.position);
			float playerDistFromPolpo = Vector3.Distance(player.position, polpo.position);
			// With Speurneus 6 from Polpo, a player at 4.5 gives 5.5 <= 6, so he walks; a player
			// at 5.5 gives 6.5, so he stops.
			bool playerIsAhead = playerDistFromPolpo + _playerLeadDistance <= distFromPolpo;

			// Walking starts only from idle and stopping only while moving, so the check each
			// second does not reissue orders.
			if (controller.IsIdle && playerIsAhead)
			{
				controller.WalkTo(targetPosition.position);
			}
			if (!controller.IsIdle && !playerIsAhead)
			{
				controller.Stop();
			}
			
			yield return waitInterval;
		}
	}

	/// <summary>
	/// Setting this ends the follow loop at its next one-second check.
	/// </summary>
	private void OnAlmostEndOfPath()
	{
		_arrived = true;
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.AA1_PolpoGivesQuestSolveMysteryAquarie)
		{
			InitiateTeleport(() =>
			{
				base.Actor.ForceLoaderCheck();
			});
		}
	}
}
