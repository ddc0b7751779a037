/*
 * Makes the hive a target for one backpack item once story state and actors are ready. The
 * coroutine fetches the bee dialog state, then adds or reuses a BackpackItemTarget aimed at the
 * HiveUseTarget child. A pick on the object named "hive" loads the hive scene, and the first pick
 * sets interactionWithBees and adds the dialog state to the pick's save request.
 */
using System.Collections;
using Lornevel.Story;
using UnityEngine;

//Behaviour for the "DA1_Voorwerp_bijenkorf_bijen" object.

public class SBDAct1BeehiveBehaviour : MonoBehaviour
{
	private static readonly float ShowIconDistance = 6.0f;
	private static readonly int MiniscopeObjectId = 279;
	private static readonly string HiveUseTargetName = "HiveUseTarget";
	private static readonly string OnelinerParentName = "hive";
	private DialogState beeDialogState;

	private void Start()
	{
		StartCoroutine(InitializeBehaviour());
	}

	private IEnumerator InitializeBehaviour()
	{
		while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
		{
			yield return null;
		}

		beeDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Bijen);

		SetUseIcon();
	}

	private void SetUseIcon()
	{
		BackpackItemTarget itemTarget = GetComponent<BackpackItemTarget>();
		// An existing target keeps its own settings; only a new one gets the icon distance and
		// picked target.
		if (itemTarget == null)
		{
			itemTarget = gameObject.AddComponent<BackpackItemTarget>();
			itemTarget.itemPickedTarget = gameObject;
			itemTarget.showIconDistance = ShowIconDistance;
		}

		itemTarget.Init(gameObject.FindChild(HiveUseTargetName).transform, MiniscopeObjectId);
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		if (ipp.targetObject.name == OnelinerParentName)
		{
			GameController.Instance.LoadScene(GlobalNames.DierieAct1BeeHiveSceneName, "navpoint1");
		}

		// The flag makes this happen once, so the dialog state joins a save request only on the
		// first pick.
		if (!beeDialogState.GetBool("interactionWithBees"))
		{
			beeDialogState.SetBool("interactionWithBees", true);
			ipp.ssr.Add(beeDialogState);
		}
	}
}
