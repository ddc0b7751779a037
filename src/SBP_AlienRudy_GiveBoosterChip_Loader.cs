/*
 * Puts the actor at the Ndoto colony. While the construct-fire-starter quest is incomplete, it
 * gets the booster chip behaviour: it is highlighted, and clicking plays a dialog that completes
 * one condition in each of two quests and then forces the loader. Once the school invitation
 * dialog has finished, it hands over to the end party loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_AlienRudy_GiveBoosterChip_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_SpeurneusInvitesYouToCyrimexschool); } }
	protected override string NextStoryStateLoader { get { return "SBP_AlienRudy_EndParty_Loader"; } }
	protected override bool ActiveInStory { get { return !QuestMan.IsCompleted(QuestId.PA5_ConstructFireStarter); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "AlienRudySpawn";
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters par = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			par.HighlightOnStart = true;
			par.OnClickDialog = DialogNames.PA5_AlienRudyBringsBoosterChip;
			par.ActionsOnDialog.SetConditionToComplete(QuestId.PA5_ConstructFireStarter, QuestConditions.PA5_ConstructFireStarter.Constructed);
			par.ActionsOnDialog.SetConditionToComplete(QuestId.PA1_YourInvention, QuestConditions.PA1_YourInvention.MadeInvention);
			par.DisableHighlightOnDialog = true;
			// After the dialog the loader is forced to run again, so the now completed quest turns
			// ActiveInStory false.
			par.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			Actor.State.CurrentBehaviour = "SBP_AlienRudy_GiveBoosterChip";
		}
		else
		{
			// Once the quest is completed, the actor keeps its spawn but has no behaviour.
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
