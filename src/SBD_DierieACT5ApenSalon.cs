/*
 * Sets up the act 5 ape salon scene once the story state and actors are ready. The signboard is
 * shown only when the scene-state flag minigameactive is set. Depending on whether the water slide
 * quest is complete, the scene shows either the broken pipes or the repaired leak. If the scene
 * parameter is a won repair-leak result and the quest is still open, it completes and saves the
 * quest condition, then lowers the water and hides it over eight seconds. The dialog listener is
 * added in Awake, so it can turn the flag on even before Start has found the signboard.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using UnityEngine;

public class SBD_DierieACT5ApenSalon : MonoBehaviour, ISceneLoadable
{

	/// <summary>
	/// Fetched in Start, or earlier by OnDialogFinished if the dialog ends before Start gets that
	/// far.
	/// </summary>
	SceneState apenSalonSceneState;
	GameObject signboard;
	GameObject pipes;
	/// <summary>
	/// Scene parameter handed over by GameController; a null or non-GameParams value counts as not
	/// won.
	/// </summary>
	GameParams repairLeakGameResult;
	/// <summary>
	/// Used both as the tween duration and as the wait before the water is disabled, so the move
	/// finishes before the object is hidden.
	/// </summary>
	private readonly float waterMoveTime = 8f;

	public bool IsLoadableLoaded { get; private set; }

	public bool UnregisterWhenFinished { get { return true; } }

	bool WonRepairLeakGame
	{
		get
		{
			return repairLeakGameResult != null && repairLeakGameResult.HasWon;
		}
	}

	void Awake()
	{
		// Registered in Awake so a dialog ending while Start is still waiting is not missed.
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	IEnumerator Start()
	{
		// Wait until the story state is loaded and the actormanagers are done
		while (!GameController.Story.IsStoryStateLoaded ||
			   !GameController.Story.ActorMan.AreActorsStarted)
		{
			yield return null;
		}

		signboard = GameObject.Find("bordje");
		pipes = GameObject.Find("Optional");

		apenSalonSceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct5ApenSalonSceneName);
		repairLeakGameResult = Lornevel.MonoSingleton<GameController>.Instance.GetSceneParam() as GameParams;
		ActivateSignboard();

		if (GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FinishWaterSlide))
		{
			FixedLeak();
			DisableWater();
		}
		else
		{
			PipesBroken();
		}

		// Set before the water coroutine starts, so the flag does not depend on the eight-second
		// animation.
		IsLoadableLoaded = true;

		// The completed check keeps the animation and quest completion from repeating on later
		// visits, when the branch above has already shown the final state.
		if (WonRepairLeakGame && !GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FinishWaterSlide))
		{
			StartCoroutine(LetWaterFlowAway());
		}
	}

	void PipesBroken()
	{
		pipes.SetActive(false);
	}

	void FixedLeak()
	{
		GameObject water = GameObject.Find("physics_water");
		water.SetActive(false);
		pipes.SetActive(true);

		// Drops the highlight that ActivateSignboard adds while the quest is open.
		if (signboard.GetComponent<ActorHighlight>() != null)
		{
			Destroy(signboard.GetComponent<ActorHighlight>());
		}

		// Hides pool2(Clone) through pool7(Clone), six objects, each expected to exist in the
		// scene.
		for (int i = 2; i < 8; i++)
		{
			GameObject spillingWater = GameObject.Find("pool" + i + "(Clone)");
			spillingWater.SetActive(false);
		}

		// Hides WaterSpilling1 and WaterSpilling2.
		for (int i = 1; i < 3; i++)
		{
			GameObject spillingWater = GameObject.Find("WaterSpilling" + i);
			spillingWater.SetActive(false);
		}
	}

	IEnumerator LetWaterFlowAway()
	{
		// Checked again so the condition is completed and saved only once.
		if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FinishWaterSlide))
		{
			StateSaveRequest ssr = new StateSaveRequest();
			GameController.Story.QuestMan.CompleteCondition(QuestId.DA5_FinishWaterSlide, QuestConditions.DA5_FinishWaterSlide.FinishedWaterSlide, ssr);
			ssr.Execute();
		}

		FlowWaterAway();
		FixedLeak();
		yield return new WaitForSeconds(waterMoveTime);
		DisableWater();
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so the null check makes this a no-op once the water
	/// is already hidden.
	/// </summary>
	static void DisableWater()
	{
		GameObject water = GameObject.Find("water");
		if (water != null)
		{
			water.SetActive(false);
		}
	}

	void FlowWaterAway()
	{
		GameObject water = GameObject.Find("water");
		// Moves the water one unit down over waterMoveTime with cubic easing in and out.
		iTween.MoveTo(water, iTween.Hash(iTweenX.position, water.transform.position + new Vector3(0, -1, 0), iTweenX.time,
			waterMoveTime, iTweenX.easeType, iTween.EaseType.easeInOutCubic));
	}

	void ActivateSignboard()
	{
		// The flag both shows the signboard and gates the highlight; a highlight is added only
		// while the quest is open and none is present, so repeated calls add at most one.
		signboard.SetActive(apenSalonSceneState.GetBool("minigameactive"));
		if (!apenSalonSceneState.GetBool("minigameactive")) return;
		if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FinishWaterSlide)
			&& signboard.GetComponent<ActorHighlight>() == null)
		{
			signboard.AddComponent<ActorHighlight>();
		}
	}

	void OnDialogFinished(Lornevel.Story.DialogMessageArgs args)
	{
		if (args.dialog != DialogNames.DA5_PinguinGeeftMissie)
		{
			return;
		}

		// The dialog can end before Start has fetched the scene state.
		if (apenSalonSceneState == null)
		{
			apenSalonSceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct5ApenSalonSceneName);
		}

		// Returns early so the flag is set and queued for saving only once.
		if (apenSalonSceneState.GetBool("minigameactive"))
		{
			return;
		}

		apenSalonSceneState.SetBool("minigameactive", true);
		// Queues the scene state on the save request carried by the dialog message instead of
		// saving it here.
		args.ssr.Add(apenSalonSceneState, false);

		// Start shows the signboard itself once it has found it.
		if (signboard != null)
		{
			ActivateSignboard();
		}
	}
}
