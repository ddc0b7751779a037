/*
 * A hatch that opens and then loads the engine room. A click from within InteractionDistance, or a
 * collision with the player, opens it. OpenHatch does its work only once because of opened: it
 * plays the default animation clip, suspends the player for 2 seconds and, after half a second,
 * loads sceneName at spawnName.
 */
using System.Collections;

using Lornevel;
using Lornevel.Story;

using UnityEngine;
using UnityEngine.EventSystems;

public class QHatch : MonoBehaviour, IPointerClickHandler
{
	private static readonly float InteractionDistance = 20f;
	private static readonly string sceneName = "EngineRoom";
	private static readonly string spawnName = "navpoint0";

	public AnimationClip openHatch;
	private bool opened;

	public void OnPointerClick(PointerEventData eventData)
	{
		eventData.Use();
		GameController game = GameController.Instance;
		// Only within 20 units: the player, when not suspended, is sent walking to the hatch, and it opens.
		if (game.HasPlayer && Vector3.Distance(game.Player.transform.position, transform.position) < InteractionDistance)
		{
			PlayerController player = game.PlayerController;
			if (!player.Suspended)
				player.WalkTo(transform.position);
			OpenHatch();
		}
	}

	/// <summary>
	/// A player collision also reports entering the room and loads the engine room at once, with
	/// the "gamestarter" spawn name instead of the delayed load's spawnName.
	/// </summary>
	public void OnCollisionEnter(Collision other)
	{
		if (other.gameObject != GameController.Instance.Player)
			return;

		OpenHatch(); 
		Actions.ReportEnteredRoomAction(GlobalNames.EngineRoomSceneName, string.Empty, 0.0f);
		GameController.Instance.LoadScene(GlobalNames.EngineRoomSceneName, "gamestarter");
	}

	private void OpenHatch()
	{
		Debug.Log("OpeningHatch");
		if (opened)
			return;

		opened = true;
		Animation animation = GetComponent<Animation>();
		animation.Play(animation.clip.name);
		GameController.Instance.PlayerController.Suspend(2f);
		StartCoroutine(GoToEngineRoom());
	}

	private IEnumerator GoToEngineRoom()
	{
		yield return new WaitForSeconds(.5f);
		GameController.Instance.LoadScene(sceneName, spawnName);
	}
}
