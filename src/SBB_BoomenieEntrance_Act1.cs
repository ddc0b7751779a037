/*
 * Act 1 setup for the Boomenie entrance. After act 1 it replaces itself with the act 2 behaviour.
 * Otherwise it sets the colliders and waterfall and, once the story state is loaded, offers the
 * giga balloon in the shop. The offer is retried on timelock updates until the timelock has
 * passed.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;

public class SBB_BoomenieEntrance_Act1 : SBB_BoomenieEntranceBehaviour
{
	private bool IsTimelockPassed
	{
		get
		{
			return TimelockManager.Instance.IsTimelockPassed(TimeLockId.BA1_GigaBalloons);
		}
	}

	private IEnumerator Start()
	{
		if (GameController.Story.CurrentAct > 1)
		{
			gameObject.AddComponent<SBB_BoomenieEntrance_Act2>();
			Destroy(this);
			yield break;
		}
		InitializeBoomenieEntrance();
		var questMan = GameController.Story.QuestMan;
		// The flower collider stays on until both the throat pills and candy pie quests are
		// complete.
		SetFlowerCollider(!questMan.IsCompleted(QuestId.BA1_GetThroatPills) || !questMan.IsCompleted(QuestId.BA1_MakeCandyPie));
		SetBeehiveCollider(true);
		SetCleanWaterfall();
		while (!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		TryToAddGigaBalloonToShop();
	}

	/// <summary>
	/// The balloon goes on sale only if the repair quest is assigned, the timelock has passed, and
	/// the balloon is neither already listed nor bought. The change is then saved through one
	/// request.
	/// </summary>
	private void TryToAddGigaBalloonToShop()
	{
		if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA1_RepairBeehive))
			return;

		if (!IsTimelockPassed)
			return;

		if (shop.ContainsActor(InstanceIds.GigaBalloon))
			return;

		var balloon = actorMan.GetActorByStateId(InstanceIds.GigaBalloon);
		if (balloon.State.GetBool("ispurchased"))
			return;

		var saveRequest = new StateSaveRequest();
		shop.SetForSale(balloon, saveRequest);
		saveRequest.Execute();
	}

	private void Awake()
	{
		// The listener is added only while the timelock is closed; OnTimelockUpdated removes it
		// once the timelock has passed.
		if (!IsTimelockPassed)
		{
			Messenger.AddListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
		}
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
	}

	private void OnTimelockUpdated()
	{
		if (!IsTimelockPassed)
			return;

		Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
		TryToAddGigaBalloonToShop();
	}
}
