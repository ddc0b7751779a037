/*
 * Decides whether the actor appears at the start of act four. It is placed at the ice-world
 * chocolate spawn only while the catch-thieves quest is assigned; otherwise it is absent from
 * every scene. It advances to the NoMoreChocolate loader after one dialog finishes. Both the end
 * of that dialog and the assignment of that quest force a loader check.
 */
using Lornevel.Story;
using Lornevel;

public class SBA_Kwicky_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_Kwicky_NoMoreChocolate_Loader;

	public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_MickyUseIconFruit);

	protected override bool ActiveInStory => QuestMan.IsAssigned(QuestId.AA4_CatchThiefs);

	public override void SetActiveStoryState()
	{
		// Example: before the catch-thieves quest is assigned, scene and spawn are empty. When it
		// is assigned, the forced check lets this branch place the actor.
		if (ActiveInStory)
		{
			Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
			Actor.State.SpawnPoint = "KwickyIceWallChocolateSpawn";
		}
		else
		{
			Actor.State.CurrentScene = string.Empty;
			Actor.State.SpawnPoint = string.Empty;
		}

		Actor.State.CurrentBehaviour = string.Empty;
	}

	void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnDialogEnded(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.AA4_MickyUseIconFruit)
			Actor.ForceLoaderCheck();
	}

	void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.AA4_CatchThiefs)
			Actor.ForceLoaderCheck();
	}
}
