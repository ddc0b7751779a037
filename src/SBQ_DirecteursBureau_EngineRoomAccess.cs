/*
 * Registers as a scene loadable and waits until the player exists and actors have started. Then it
 * calls DirecteursBureau_EngineRoomAccess.ToggleEngineRoomAccess if the engine room scene state
 * records roomentered. loaded then reports completion.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_DirecteursBureau_EngineRoomAccess : MonoBehaviour, ISceneLoadable {
	private bool loaded;

	public bool IsLoadableLoaded { get { return loaded; } }

	public bool UnregisterWhenFinished { get; private set; }

	private IEnumerator Start() {
		MonoSingleton<GameController>.Instance.RegisterLoadable(this);

		while(!MonoSingleton<GameController>.Instance.HasPlayer || !GameController.Story.ActorMan.AreActorsStarted)
			yield return null;

		// Reads the engine room scene's state, not the current scene's.
		if(GameController.Story.SceneStateMan.GetSceneState(GlobalNames.EngineRoomSceneName).GetBool("roomentered")) 
			DirecteursBureau_EngineRoomAccess.ToggleEngineRoomAccess();		

		loaded = true;
	}
}
