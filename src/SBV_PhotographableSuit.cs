/*
 * Ties a photographable suit to the VA4_WinFireTest quest and to the backpack. UpdateState runs at
 * init and whenever the backpack changes, a scene loads or quest Id 222 is assigned. The listeners
 * exist only between OnEnable and OnDisable.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_PhotographableSuit : CollectibleItem
{
	private UVPhotographable photographable;

	private bool IsActive => GameController.Story.QuestMan.IsAssigned(QuestId.VA4_WinFireTest);

	protected override void DoInit()
	{
		photographable = GetComponent<UVPhotographable>();
		UpdateState();
	}

	private void OnEnable()
	{
		Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
		Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
		Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnSceneLoaded(string scene)
	{
		UpdateState();
	}

	private void OnBackpackChanged()
	{
		UpdateState();
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == 222)
		{
			UpdateState();
		}
	}

	public void UpdateState()
	{
		// With the quest assigned, holding the resulting photo gives SetActivated true and
		// disables photographing, and lacking it gives false and enables photographing. Without
		// the quest, both get false.
		bool hasPhoto = GameController.Story.BackPack.ContainsActorByObjectId(photographable.resultingPhoto);
		SetActivated(hasPhoto && IsActive);
		photographable.enabled = !hasPhoto && IsActive;
	}
}
