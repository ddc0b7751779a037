/*
 * Puts Aras at the pilot spawn in the Kosmon office and lets him hand out the mysterious-monkey
 * quest through a click dialog. Which dialog setup he gets depends on that quest's state. He is
 * ready for the weigh-anchor loader once the protect-crew quest is completed.
 */
using Lornevel.Story;

public class SBA_Aras_GivesQuestMysteriousMonkey_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Aras_WeighAnchor_Loader";
		}
	}
	
	protected override bool ActiveInStory
	{
		get
		{
			// True until the quest is assigned; once the dialog assigns it, the highlight and
			// assign actions below stop being applied.
			return !StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA5_QuestionMysteriousMonkey);
		}
	}
	
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA1_ProtectCrew);
		}
	}
	
	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		this.Actor.State.SpawnPoint = "ArasNavigatiaPilotSpawn";

        // Three cases: if the quest is completed, there is no behaviour; if it is assigned but
        // still open, there is a plain click dialog; if it is not assigned, the dialog also
        // highlights, assigns the quest and uses ForceLoader evaluation.
        if (StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA5_QuestionMysteriousMonkey))
        {
            this.Actor.State.CurrentBehaviour = string.Empty;
        }
        else
        {
            DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA5_ArasGivesQuestMysteriousMonkey;
            if (this.ActiveInStory)
            {
                parameters.HighlightOnStart = true;
                parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA5_QuestionMysteriousMonkey);
                parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            }
        }
	}
}
