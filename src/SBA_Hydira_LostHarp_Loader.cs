/*
 * Loader for Hydira singing in her cave before the harp quest. She is highlighted, and her click
 * dialog assigns the harp quest, disables the highlight and forces a loader check. She becomes
 * ready once that quest is assigned, naming the waiting-for-harp loader as next.
 */
using UnityEngine;

using Lornevel.Story;

public class SBA_Hydira_LostHarp_Loader : StoryBehaviourLoader
{

	public SBA_Hydira_LostHarp_Loader ()
	{
	}

	override public bool IsReadyForNextBehaviour {
		get {
			return QuestMan.IsAssigned (QuestId.AA1_GetHarp);
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
		Actor.State.SpawnPoint = "HydiraCaveSingingSpawn";

		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
		param.HighlightOnStart = true;
		param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		param.DisableHighlightOnDialog = true;
		param.OnClickDialog = DialogNames.AA1_HydiraGivesQuestGetHarp;
		param.ActionsOnDialog.AddQuestToAssign (QuestId.AA1_GetHarp);
	}

	override protected string NextStoryStateLoader {
		get {
			return typeof(SBA_Hydira_WaitingForHarp_Loader).ToString ();
		}
	}
}
