/*
 * Shows the dream machine parts that match the completed conditions of the make-dream-machine
 * quest, once at init and again on each update of that quest. Each part is checked on its own, so
 * any subset can appear, and later passes call the show methods again for parts that are already
 * done.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_PlanetapieDreamMachine_StartAct1 : StoryBehaviour
{
	protected override void DoInit()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		ActivateGivenItems();
	}

	private void OnDestroy ()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
	}

	/// <summary>
	/// Updates to quests other than the make-dream-machine quest are ignored.
	/// </summary>
	private void OnQuestUpdated(QuestMessageArgs args) {
		if (args.quest.Id == (int)QuestId.PA1_MakeDreamMachine) {
			ActivateGivenItems();
		}
	}

	private void ActivateGivenItems() {
		// For example, with only the Bed and Pump conditions complete, a pass calls just ShowBed
		// and ShowPump.
		Lornevel.Story.Quest makeDreamMachine = GameController.Story.QuestMan.GetQuest(QuestId.PA1_MakeDreamMachine);
		
		// Needs a PlanetapieDreamMachineBehaviour on the same GameObject.
		PlanetapieDreamMachineBehaviour dreamMachine = this.GetComponent<PlanetapieDreamMachineBehaviour>();

		if (makeDreamMachine.HasCompletedCondition(QuestConditions.PA1_MakeDreamMachine.Bed)) {
			dreamMachine.ShowBed();
		}

		if (makeDreamMachine.HasCompletedCondition(QuestConditions.PA1_MakeDreamMachine.Bolts)) {
			dreamMachine.ShowBolts();
		}

		if (makeDreamMachine.HasCompletedCondition(QuestConditions.PA1_MakeDreamMachine.ChewingGumMachine)) {
			dreamMachine.ShowChewingGumMachine();
		}

		if (makeDreamMachine.HasCompletedCondition(QuestConditions.PA1_MakeDreamMachine.Chimney)) {
			dreamMachine.ShowChimney();
		}

		if (makeDreamMachine.HasCompletedCondition(QuestConditions.PA1_MakeDreamMachine.Handles)) {
			dreamMachine.ShowHandles();
		}

		if (makeDreamMachine.HasCompletedCondition(QuestConditions.PA1_MakeDreamMachine.Monitor)) {
			dreamMachine.ShowMonitor();
		}

		if (makeDreamMachine.HasCompletedCondition(QuestConditions.PA1_MakeDreamMachine.Pump)) {
			dreamMachine.ShowPump();
		}
	}
}
