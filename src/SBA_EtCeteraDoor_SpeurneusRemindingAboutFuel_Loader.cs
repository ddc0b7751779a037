/*
 * Keeps the actor at the corridor door with a reminder dialog on click while the onsen-clearing
 * quest is open. After that quest is done, the behaviour is cleared. Hands over once the
 * sleep-helping quest is completed.
 */
using Lornevel.Story;

public class SBA_EtCeteraDoor_SpeurneusRemindingAboutFuel_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_EtCeteraDoor_SpeurneusWantsAmulet_Loader"; } }

	protected override bool ActiveInStory
	{
		get { return !QuestMan.IsCompleted(QuestId.AA2_ClearWaterOnsen); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.AA2_HelpBalthasarSleep); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			param.OnClickDialog = DialogNames.AA2_SpeurneusReminderAltFuel;
			param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			// Highlights only until the reminder has played once, so a reload after hearing it
			// leaves the actor unmarked.
			param.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_SpeurneusReminderAltFuel);
			param.DisableHighlightOnDialog = true;
		}
		else
			Actor.State.CurrentBehaviour = string.Empty;
	}
}
