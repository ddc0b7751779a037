/*
 * Custom behaviour for Hydira when the harp is handed over. After the default item actions it
 * starts the vortex cutscene and adds the harp and the letter as collectibles in other scenes to
 * the same save request. When the cutscene ends it moves the player to a named spawn and
 * reinitializes both actors.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Hydira_WaitingForHarp : DefaultStoryBehaviour
{
	/// <summary>
	/// Looked up during the item handling and kept so OnCutsceneEnded can reinitialize the letter.
	/// </summary>
	Actor _letterBalthasar;

	public SBA_Hydira_WaitingForHarp ()
	{
	}

	override protected void AfterItemPickedActions (StateSaveRequest ssr, ItemPickedParams ipp)
	{
		base.AfterItemPickedActions (ssr, ipp);

		UIController.StartCutscene (GlobalNames.AA1HydiraVortexCutscene);
		// Subscribed only for the duration of one cutscene. OnCutsceneEnded removes itself on its
		// first call.
		Messenger.AddListener<string> (Messages.CutsceneEnded, OnCutsceneEnded);

		Actor a = ipp.pickedItem;
		SpawnCollectible (a, GlobalNames.AquarieCosmicMountain, "HarpSpawn", ssr);

		_letterBalthasar = GameController.Story.ActorMan.GetActorByStateId (InstanceIds.LetterFromBalthasar);
		SpawnCollectible (_letterBalthasar, GlobalNames.AquarieCaveOfHydira, "LetterFromBalthasarSpawn", ssr);
	}

	/// <summary>
	/// Marks the actor as a collectible at the given scene and spawn point, and adds its state to
	/// the caller's save request rather than saving on its own.
	/// </summary>
	static void SpawnCollectible (Actor a, string scene, string spawn, StateSaveRequest ssr)
	{
		a.State.CurrentBehaviour = "CollectibleItem";
		a.State.CurrentScene = scene;
		a.State.SpawnPoint = spawn;
		ssr.Add (a.State, false);
	}

	void OnCutsceneEnded (string arg1)
	{
		Messenger.RemoveListener<string> (Messages.CutsceneEnded, OnCutsceneEnded);

		// GameObject.Find returns null if no object with this name exists in the loaded scene, and
		// .transform would then throw.
		Transform playerSpawn = GameObject.Find ("GaveHarpCutsceneFinishedPlayerSpawn").transform;
		Transform player = MonoSingleton<GameController>.Instance.Player.transform;
		player.position = playerSpawn.position;
		player.rotation = playerSpawn.rotation;

		_letterBalthasar.ForceInitialize ();
		Actor.ForceInitialize ();
	}
}
