/*
 * Until the light-qulliq quest completes, the qulliq runs the LightQulliq behaviour. It accepts a
 * firestone, which plays a dialog, is removed, completes conditions on two quests and assigns
 * another quest. After completion, it shows the lit behaviour instead. It advances to GoneAgain
 * when the get-home quest completes.
 */
using Lornevel.Story;

public class SBA_LitQulliq_LightQulliq_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_LitQulliq_GoneAgain_Loader;

	public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA4_GetMickyAndKwickyHome);

	/// <summary>
	/// Readiness depends on a different quest, so after the light-qulliq quest completes, this
	/// loader stays current and only swaps to the lit behaviour.
	/// </summary>
	protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.AA4_LightQulliq);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "LitQulliqSpawn";

		if (ActiveInStory)
		{
			var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.UseIconItem = ActorId.FireStone;
			parameters.OnItemDialog = DialogNames.AA4_SpeurneusUseIconFirestone;

			parameters.ActionsOnItem.AddItemToRemove(ActorId.FireStone);

			parameters.ForceLoaderOnItem = true;
			parameters.ActionsOnItem.SetConditionToComplete(QuestId.AA4_LightQulliq, QuestConditions.AA4_LightQuliq.Firestone);
			parameters.ActionsOnItem.SetConditionToComplete(QuestId.AA4_GetSpeurneusDry, QuestConditions.AA4_GetSpeurneusDry.Dry);
			parameters.ActionsOnItem.AddQuestToAssign(QuestId.AA4_FindArcticSuitSpeurneus);

			Actor.State.CurrentBehaviour = GlobalNames.SBA_LitQulliq_LightQulliq;
		}
		else
		{
			Actor.State.CurrentBehaviour = GlobalNames.SBA_LitQulliq_QulliqIsLit;
		}
	}
}
