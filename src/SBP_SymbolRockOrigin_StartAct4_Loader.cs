/*
 * Shows the origin symbol rock at its spawn with the click-only StartAct4 behaviour until
 * PA4_FindEntranceOrigin is assigned, then hands over to the active loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_SymbolRockOrigin_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_SymbolRockOrigin_Active_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.PA4_FindEntranceOrigin); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "SymbolRockOriginSpawn";
		Actor.State.CurrentBehaviour = "SBP_SymbolRockOrigin_StartAct4";
	}
	
	void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	/// <summary>
	/// Reacts only to the quest that IsReadyForNextBehaviour checks, so the loader check is forced
	/// right when it can pass.
	/// </summary>
	void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.PA4_FindEntranceOrigin)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
