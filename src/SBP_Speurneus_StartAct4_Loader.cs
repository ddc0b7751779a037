/*
 * Keeps Speurneus at SpeurneusDreamlabSpawn in PlanetapieNdotoKoloni with no behaviour until quest
 * PA3_RemoveTelepolserAlienRudy is completed, then hands over to
 * SBP_Speurneus_WantsToHelpYouWithTimeThiefs_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Speurneus_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Speurneus_WantsToHelpYouWithTimeThiefs_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsCompleted(QuestId.PA3_RemoveTelepolserAlienRudy);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "SpeurneusDreamlabSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	private void Awake()
	{
		// Pairs with the removal in OnDestroy; the handler calls Actor.ForceInitialize only for
		// the quest IsReadyForNextBehaviour checks.
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if(args.quest.Id == (int)QuestId.PA3_RemoveTelepolserAlienRudy)
		{
			Actor.ForceInitialize();
		}
	}
}
