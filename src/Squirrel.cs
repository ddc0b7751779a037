/*
 * Moves this squirrel NPC onto and off a swing. MountSwing finds the swing actor in the current
 * scene and starts a coroutine that waits for its instance, stops and disables navigation and the
 * CharacterController, parents the squirrel to a named anchor and triggers the swing animation.
 * DismountSwing unparents it, moves it to a named spot and re-enables navigation.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class Squirrel : MonoBehaviour {

	public string dismountedNav;
	public string onSwingNav;

	/// <summary>
	/// True only while the squirrel is parented directly to an object named onSwingNav, as
	/// GetOnSwing does.
	/// </summary>
	public bool IsSwinging { get { return transform.parent != null && transform.parent.name == onSwingNav; } }
	
	public void MountSwing()
	{
		Actor swing = GetSceneSwing();
		
		if (swing == null)
		{
			Debug.LogError("Cannot mount swingset! No swingset in current scene!", gameObject);
			return;
		}
		
		StartCoroutine(GetOnSwing(swing));
	}
	
	public void DismountSwing()
	{
		GameObject dismountedGO = GameObject.Find(dismountedNav);

		if (dismountedGO == null)
		{
			Debug.LogError("DismountedNav not found", gameObject);

			return;
		}

		transform.SetParent(null);
		transform.ResetLocal();
		
		transform.position = dismountedGO.transform.position;
		transform.rotation = dismountedGO.transform.rotation;
		
		GetComponent<NPCController>().enabled = true;
	}
	
	IEnumerator GetOnSwing(Actor swing)
	{
		// The swing actor may not be spawned yet, so this waits frame by frame until its instance
		// exists.
		while (swing.ActorInstance == null)
			yield return null;

        NPCController npcController = GetComponent<NPCController>();
        npcController.Stop();
        npcController.enabled = false;
		yield return null;
		
		GetComponent<CharacterController>().enabled = false;
		
		Transform swingAnchor = GameObject.Find(onSwingNav).transform;
		// Passing worldPositionStays as false keeps the local transform values instead of
		// preserving the world position.
		transform.SetParent(swingAnchor, false);
		transform.ResetLocal();
		
		// play animation
		
		GetComponent<Animator>().SetTrigger("Swinging");
		yield return new WaitForSeconds(1.0f);
		GetComponent<CharacterController>().enabled = true;
	}
	
	Actor GetSceneSwing()
	{
		return GameController.Story.ActorMan.FindActorsByObjectId(ActorId.Swingset)
			.FirstOrDefault(a => a.State.CurrentScene == MonoSingleton<GameController>.Instance.CurrentScene);
	}
}
