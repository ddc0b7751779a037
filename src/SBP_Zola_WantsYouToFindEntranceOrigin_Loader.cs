/*
 * Places the actor with Omar in Jismondi. ActiveInStory is true only after the find-stone quest is
 * completed. Until then the actor has no behaviour. After that it has a click dialog; while the
 * find-entrance quest is still unassigned, the actor is also highlighted and the dialog assigns
 * that quest. When the find-entrance quest is completed, it hands over to the end act 4 loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Zola_WantsYouToFindEntranceOrigin_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Zola_EndAct4_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA4_FindEntranceOrigin); } }
	/// <summary>
	/// Not negated here: the behaviour starts once the stone quest is done, rather than stopping
	/// then.
	/// </summary>
	protected override bool ActiveInStory { get { return QuestMan.IsCompleted(QuestId.PA4_FindStoneOriginalFire); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "ZolaWithOmarSpawn";
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters par = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            
			// Once the quest is assigned, clicks only replay the dialog; there is no highlight and
			// no second assignment.
			if (!GameController.Story.QuestMan.IsAssigned(QuestId.PA4_FindEntranceOrigin))
			{
				par.HighlightOnStart = true;
				par.DisableHighlightOnDialog = true;
				par.ActionsOnDialog.AddQuestToAssign(QuestId.PA4_FindEntranceOrigin);
			}

			par.OnClickDialog = DialogNames.PA4_ZolaGivesQuestFindEntranceOrigin;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnQuestCompleted(QuestMessageArgs args)
	{
		// Either quest changes this loader's outcome: the stone quest switches ActiveInStory on,
		// and the entrance quest makes it ready for the next loader.
		if (args.quest.Id == (int)QuestId.PA4_FindEntranceOrigin || args.quest.Id == (int)QuestId.PA4_FindStoneOriginalFire)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
