/*
 * Prepares the act 5 bathhouse scene once the story state and actors are ready. It records in the
 * scene state that the snowball minigame was played, saving right away, and hides the throw zone
 * until the minigameactive flag is set. While the flag is unset, it waits for one specific dialog
 * to end, then sets and queues the flag and shows the throw zone.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using UnityEngine;

public class SBD_DierieACT5Bathhouse : MonoBehaviour, ISceneLoadable
{
	SceneState bathhouseSceneState;
	GameObject throwZone;

	public bool IsLoadableLoaded { get; private set; }

	public bool UnregisterWhenFinished { get { return true; } }


	IEnumerator Start()
	{
		// Wait until the story state is loaded and the actormanagers are done
		while (!GameController.Story.IsStoryStateLoaded ||
			   !GameController.Story.ActorMan.AreActorsStarted)
		{
			yield return null;
		}

		bathhouseSceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct5BathHouseSceneName);
		// Saved only the first time, so later visits do not write the flag again.
		if(!bathhouseSceneState.GetBool("playedSnowballMinigame"))
		{
			bathhouseSceneState.SetBool("playedSnowballMinigame", true);
			StateSaveRequest.SaveState(bathhouseSceneState);
		}

		throwZone = GameObject.Find("ThrowZone");
		if (!bathhouseSceneState.GetBool("minigameactive"))
		{
			throwZone.SetActive(false);
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		}

		IsLoadableLoaded = true;
	}

	void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.DA5_DealSpeurneus_SubmissieWaterballonnen)
		{
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

			// The listener removes itself first, so the flag and throw zone are handled once per
			// scene load.
			if (!bathhouseSceneState.GetBool("minigameactive"))
			{
				bathhouseSceneState.SetBool("minigameactive", true);
				args.ssr.Add(bathhouseSceneState, false);

				if (throwZone != null)
				{
					throwZone.SetActive(true);
				}
			}
		}
	}
}
