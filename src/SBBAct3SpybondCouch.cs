using Lornevel;
using Lornevel.Story;

public class SBBAct3SpybondCouch : StoryBehaviour
{
	private BackpackItemTarget target;
	private readonly string startSpawnName = "gamestarter";

	/// <summary>
	/// UpdateCouchState runs first so the cleaning stage is set before any backpack target exists.
	/// </summary>
	protected override void DoInit()
	{
		UpdateCouchState();
		CheckMinigameState();
	}

	//if the minigame isnt played & isnt completed then a backpack target is created
	private void CheckMinigameState()
	{
		// A target exists only after the mission dialog, before the kobolds quest completes, and
		// while the minigame is not won.
		if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA5_SchrijfwijzeGeeftMissieKobolden)
			|| GameController.Story.QuestMan.IsCompleted(QuestId.BA5_DriveAwayKobolds)
			|| GameController.Story.SceneStateMan.GetCurrentSceneState().GetBool("wonminigame"))
		{
			return;
		}
		CreateTarget();
	}

	//creates the backpack item when the couch needs to be unlocked
	private void CreateTarget()
	{
		// Guards against a second component, since the dialog event and DoInit can both get here.
		if (target != null)
		{
			return;
		}
		target = gameObject.AddComponent<BackpackItemTarget>();
		target.Init(Info.UseIconAnchor, ActorId.MiniScope);
	}

	//creates the backpack target when the mission dialog has ended
	private void OnDiaEnded(Lornevel.Story.DialogMessageArgs args)
	{
		if (args.dialog != DialogNames.BA5_SchrijfwijzeGeeftMissieKobolden)
			return;
		CreateTarget();
	}

	//picking the scope loads the minigame
	private void OnItemPicked(ItemPickedParams pickedResult)
	{
		GameController.Instance.LoadScene(GlobalNames.BoomenieSpybondChairSceneName, startSpawnName);
	}

	//applies the couch cleaning state
	public void UpdateCouchState()
	{
		string cleanState;
		if (Actor.State.HasValue("cleaningstate"))
			cleanState = Actor.State.GetString("cleaningstate");

		else
			cleanState = "Dirty";
		
		// Enum.Parse is case-sensitive and throws on a name that is not a CleaningStage member.
		SpybondCouch.CleaningStage stage = (SpybondCouch.CleaningStage) System.Enum.Parse(typeof (SpybondCouch.CleaningStage), cleanState);

		SpybondCouch scouch = GetComponent<SpybondCouch>();
		scouch.SetCleaningStage(stage);
	}

	private void OnEnable()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDiaEnded);
	}

	private void OnDisable()
	{
		// The target is destroyed with the listener, so a re-enable recreates it through DoInit.
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDiaEnded);
		if (target != null)
			Destroy(target);
	}
}
