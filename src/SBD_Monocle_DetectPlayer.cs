/*
 * Monocle follows the player. Init enables oneliners and starts a coroutine that runs every frame.
 * Each pass teleports near the player when farther than maxDistance, turns on the Y axis toward
 * the player, moves through the CharacterController at MySpeed and sets the Animator's Speed
 * parameter. Update destroys any BackpackItemTarget each frame, so no use icon stays on this
 * actor.
 */
using System.Collections;
using System.Linq;
using Lornevel;
using UnityEngine;

public class SBD_Monocle_DetectPlayer : StoryBehaviour
{
	public bool teleporting = false;

	public float standStillThreshold = 0.02f;
	public float slowFlyingThreshold = 0.05f;

	public float minDistTreshold = 1f;
	public float maxSpeed = 10f;
	public float maxDistance = 10f;
	/// <summary>
	/// Per-frame step: (distance minus minDistTreshold), divided by maxDistance and capped at 1,
	/// times maxSpeed times deltaTime. At distance 6 with the defaults: (6-1)/10 = 0.5, giving 5
	/// units per second, or about 0.083 per frame at 60 fps. At a distance of 1 or less the step is
	/// 0.
	/// </summary>
	float MySpeed  
	{
		get
		{
            GameObject player = MonoSingleton<GameController>.Instance.Player;
            float distToPlayer = Vector3.Distance(transform.position, player.transform.position);
			float distWithTreshold = Mathf.Max(0f, distToPlayer - minDistTreshold);
			float factor = Mathf.Min(1f, distWithTreshold / maxDistance);
			return Mathf.Abs(factor * maxSpeed) * Time.deltaTime;
		}
	}

	protected override void DoInit()
	{
		actorOneliners.enabled = true;
		// Range(4, 3) gives oneliner keys with suffixes 4, 5 and 6.
		actorOneliners.oneliners = Enumerable.Range(4, 3).Select(i => "oneliner_Monocle_A5_" + i).ToArray();

		StartCoroutine(FollowPlayer());
	}
	
	void Update()
	{
		if (GetComponent<BackpackItemTarget>() != null)
		{
			Destroy(GetComponent<BackpackItemTarget>());
		}
	}
	
	IEnumerator FollowPlayer()
	{
        GameObject player = MonoSingleton<GameController>.Instance.Player;

        while (true)
        {
			float distance = Vector3.Distance(transform.position, player.transform.position);
			if(distance > maxDistance)
			{
				teleporting = true;
				TeleportToPlayer();
			}

			// TeleportToPlayer clears teleporting before it returns.
			while(teleporting)
			{
				yield return null;
			}

			Vector3 targetDirection = player.transform.position - transform.position;
			// Zeroing Y keeps the turn to a rotation around the vertical axis.
			targetDirection.y = 0;
			if (targetDirection != Vector3.zero)
			{
				targetDirection = Quaternion.LookRotation(targetDirection).eulerAngles;
				targetDirection.x = 0;
				targetDirection.z = 0;
				iTween.RotateUpdate(gameObject, targetDirection, controller.rotateSpeed * Time.deltaTime);
			}

            // The move direction is the full 3D vector to the player, so height differences are
            // closed too.
            GetComponent<CharacterController>().Move((player.transform.position - transform.position).normalized * MySpeed);
            
            Animator anim = GetComponent<Animator>();
			if (anim != null)
			{
				// Compared against a per-frame distance, so whether Monocle counts as standing
				// still depends on the frame time.
				if(MySpeed < standStillThreshold)
                {
					anim.SetFloat("Speed", 0);
				}
                else
                {
					anim.SetFloat("Speed", 0.5f);
				}
			}

			yield return null;
		}
	}

	private void TeleportToPlayer()
	{
		GameObject player = MonoSingleton<GameController>.Instance.Player;
		// The integer Random.Range gives an X offset from -5 to 4. The position is 1 unit above
		// the player and 6 units along world Z.
		Vector3 teleportPosition = new Vector3(player.transform.position.x + Random.Range(-5,5), player.transform.position.y + 1, player.transform.position.z + 6);
		transform.position = teleportPosition;
		teleporting = false;
	}
}
