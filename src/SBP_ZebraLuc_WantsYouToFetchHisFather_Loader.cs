/*
 * Places the actor in Jismondi with a click dialog that hands out the fetch-father quest. While
 * that quest is unassigned, the actor is highlighted, and the dialog assigns the quest and forces
 * the loader afterwards. Once the black zebra's refusal dialog has finished, it hands over to the
 * on-his-own loader. A dialog-ended listener forces a loader check for that dialog.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_ZebraLuc_WantsYouToFetchHisFather_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_ZebraLuc_OnHisOwn_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_BlackZebraRefusesHelp); } }
	protected override bool ActiveInStory { get { return !QuestMan.IsAssigned(QuestId.PA4_FetchFatherLukeSkywalker); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "ZebraLucSpawn";
		DefaultStoryBehaviourParameters par = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        
		par.OnClickDialog = DialogNames.PA4_ZebraLucGivesQuestFetchFather;
		// Follows ActiveInStory, so the highlight is on only until the quest is assigned.
		par.HighlightOnStart = ActiveInStory;

		if (ActiveInStory)
		{
			par.DisableHighlightOnDialog = true;
			par.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			par.ActionsOnDialog.AddQuestToAssign(QuestId.PA4_FetchFatherLukeSkywalker);
		}
	}

	void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	void OnDialogFinished(DialogMessageArgs args)
	{
		// Only the refusal dialog matters, because IsReadyForNextBehaviour depends on it; other
		// dialogs are ignored.
		if (args.dialog == DialogNames.PA4_BlackZebraRefusesHelp)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
