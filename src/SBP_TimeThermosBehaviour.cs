/*
 * Keeps the time thermos hidden until the time-machine symbol rock is clicked; it is shown at init
 * if already clicked, otherwise on SymbolClickedMessage. When PA4_StopTimeThiefTwo completes, it
 * clears the actor's scene and spawn point. It then adds that state to the quest's own save
 * request and reinitializes the actor.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_TimeThermosBehaviour	: StoryBehaviour
{

	protected override void DoInit()
	{
		if (!SBP_SymbolRockTimeTravelMachine_StartAct4.SymbolHasBeenClicked)
		{
			GetComponent<TimeThermos>().HideTimeThermos();
			Messenger.AddListener(SBP_SymbolRockTimeTravelMachine_StartAct4.SymbolClickedMessage, Show);
		}
		else
		{
			Show();
		}
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}
	
	void OnDestroy()
	{
		Messenger.RemoveListener(SBP_SymbolRockTimeTravelMachine_StartAct4.SymbolClickedMessage, Show);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}
	
	void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.PA4_StopTimeThiefTwo)
		{
			Actor.State.CurrentScene = string.Empty;
			Actor.State.SpawnPoint = string.Empty;
			args.ssr.Add(Actor.State, false);
			Actor.ForceInitialize();
		}
	}
	
	void Show()
	{
		GetComponent<TimeThermos>().ShowTimeThermos();
	}
}
