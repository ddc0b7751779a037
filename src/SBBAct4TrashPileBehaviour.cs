using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBBAct4TrashPileBehaviour : StoryBehaviour
{
	/// <summary>
	/// Blocks repeat clicks while the save below is still pending.
	/// </summary>
	private bool canClick = true;

	private SBBAct4TrashPileModel trashInfo;
	
	protected override void DoInit()
	{
		trashInfo = gameObject.GetComponent<SBBAct4TrashPileModel>();		
		if (Actor.State.GetBool("canBeCleaned") == true)
		{	
			// Add highlight
			gameObject.AddComponent<ActorHighlight>();
			Actor.Highlighted = true;
		}
		else if (GameController.Story.CurrentAct > 3)
		{
			// Remove script, so we get the cursor back when we're in act 4
			Destroy(this);
		}
		else
		{
			// destroy all objects, only needed in act 4
			Destroy(gameObject);
		}
	}

	protected override void OnClickInRange()
	{
		if (!Actor.State.GetBool("canBeCleaned") || !canClick)
		{
			return;
		}
		canClick = false;
		SendMessage("ItemCollected", SendMessageOptions.DontRequireReceiver);
		gameObject.GetComponent<Renderer>().enabled = false;

		// Hide the child game objects
		var children = gameObject.GetChildren();
		foreach (var child in children)
		{
			child.SetActive(false);
		}

		var requests = new StateSaveRequest();
		
		if (trashInfo.TrashObjects != null)
		{
			var nrOfTrash = trashInfo.TrashObjects.Length;
			for (var i = 0; i < trashInfo.nrOfGivenTrash; i++)
			{
				// Picks are made with replacement, so the same trash type can be given more than
				// once.
				var trashObject = trashInfo.TrashObjects[Random.Range(0, nrOfTrash)];
				var actor = GameController.Story.ActorMan.FindActorByObjectId(trashObject);

				var clonedActor = GameController.Story.ActorMan.CreateNewActor(actor);
				clonedActor.State.SetBool("waterfallGarbage", true);
				// All backpack additions and the pile's own state share one save request.
				clonedActor.AddToBackPack(requests, AddToBackpackAcquireOption.WhenNew);
			}
		}

		
		// Clear spawnpoint of trash pile so there is no
		// incorrect spawning after reload
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SetBool("isCleaned", true);
		requests.Add(Actor.State);
		// The pile is destroyed only after the save completes.
		requests.Execute(result => Destroy(gameObject));
	}
}
