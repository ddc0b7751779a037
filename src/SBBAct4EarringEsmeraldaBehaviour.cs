/*
 * Controls the earring pickup that starts the earring minigame. It is only valid from act 4
 * onward, while the BA4_FindEarringEsmeralda quest is open and the earring is not yet in the
 * backpack. Clicks start the minigame only after the BA4_TEnCOorringBoom dialog has finished. The
 * object deactivates itself as soon as the backpack gains the earring.
 */
using Lornevel.Story;

public class SBBAct4EarringEsmeraldaBehaviour : StoryBehaviour
{
	private static readonly string SpawnName = "AfterEarringGameSpawn";

	private void OnEnable()
	{
		Lornevel.Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
	}

	private void OnDisable()
	{
		Lornevel.Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
	}

	private void OnBackpackChanged()
	{
		// Any backpack change triggers this check, but only the earring's arrival hides the
		// object.
		if (!GameController.Story.BackPack.ContainsActor(InstanceIds.EarringEsmeralda))
			return;
		gameObject.SetActive(false);
	}

	protected override void DoInit()
	{
		if (GameController.Story.CurrentAct <= 3 || GameController.Story.QuestMan.IsCompleted(QuestId.BA4_FindEarringEsmeralda) || GameController.Story.BackPack.ContainsActor(InstanceIds.EarringEsmeralda))
			Destroy(gameObject);

		// Highlight as clickable when dialog with Toon/Esmeralda was played
		if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_TEnCOorringBoom))
			Actor.Highlighted = true;

		Actor.ActorInstance.transform.localScale = new UnityEngine.Vector3(5, 5, 5);
	}

	protected override void OnClickInRange()
	{
		// Start minigame only if the dialog with Toon/Esmeralda was played already
		if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_TEnCOorringBoom))
		{	
			EarringGameParams parameters = UnityEngine.ScriptableObject.CreateInstance<EarringGameParams>();
			parameters.IsStoryGame = true;
			// Random.Range with ints excludes its maximum, so the level is GlobalNames.GameEarring
			// followed by 1, 2 or 3.
			parameters.Level = GlobalNames.GameEarring + UnityEngine.Random.Range(1, 4);
			GameController.Instance.StartGame(GlobalNames.GameEarring, SpawnName, GameController.Instance.CurrentScene, true, parameters);
		}
	}
}
