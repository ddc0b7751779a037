/*
 * Behaviour for Sibold at the kettle. On init it moves the object to the spawn point named in
 * Actor.State, triggers the stirring animation if there is an Animator, and highlights the actor
 * once the QA1_Sibold timelock has passed. If the timelock has not passed at Awake, it listens for
 * timelock updates and stops listening once the highlight is set. A click in range starts the
 * kettle dialog.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_Sibold_MeltingIron : StoryBehaviour
{
	private bool IsTimelockPassed
	{
		get
		{
			global::Lornevel.Story.TimelockManager timelockManager = MonoSingleton<global::Lornevel.Story.TimelockManager>.Instance;
			return timelockManager.IsTimelockPassed(global::Lornevel.Story.TimeLockId.QA1_Sibold);
		}
	}

	protected override void DoInit()
	{
		AddHighlight();
		// The spawn point named in state must exist in the scene; GameObject.Find returns null
		// otherwise and .transform would throw.
		Transform spawn = GameObject.Find(Actor.State.SpawnPoint).transform;
		base.gameObject.transform.position = spawn.position;
		base.gameObject.transform.rotation = spawn.rotation;
		if (GetComponent<Animator>() != null)
		{
			GetComponent<Animator>().SetTrigger("Stirring");
		}
	}

	private void Awake()
	{
		if (!IsTimelockPassed)
		{
			Messenger.AddListener(Messages.UnlockedTimelocksUpdated, new Callback(OnTimelocksUpdated));
		}
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, new Callback(OnTimelocksUpdated));
	}

	private void OnTimelocksUpdated()
	{
		AddHighlight();
	}

	private void AddHighlight()
	{
		if (IsTimelockPassed)
		{
			// Once highlighted there is nothing left to wait for, so further timelock updates are
			// not handled.
			Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, new Callback(OnTimelocksUpdated));
			Actor.Highlighted = true;
		}
	}

	protected override void OnClickInRange()
	{
		GameController.Story.DialogMan.StartDialog(DialogNames.QA1_SiboldUseIconKetel);
	}
}
