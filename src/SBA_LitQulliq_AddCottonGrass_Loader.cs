/*
 * At the qulliq spawn, it accepts cotton grass from the backpack, plays a feedback dialog,
 * completes the light-qulliq quest's cotton grass condition and forces a loader check. When that
 * condition is complete, it advances to the LightQulliq loader.
 */
using Lornevel.Story;

public class SBA_LitQulliq_AddCottonGrass_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_LitQulliq_LightQulliq_Loader;

	public override bool IsReadyForNextBehaviour => QuestMan.GetQuest(QuestId.AA4_LightQulliq).HasCompletedCondition(QuestConditions.AA4_LightQuliq.CottonGrass);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "LitQulliqSpawn";

		var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.UseIconItem = ActorId.NorthPoleCottonGrass;
		parameters.ActionsOnItem.AddItemToRemove(ActorId.NorthPoleCottonGrass);
		parameters.OnItemDialog = DialogNames.AA4_SpeurneusFeedbackNorthPoleCottonGrass;
		parameters.ActionsOnItem.SetConditionToComplete(QuestId.AA4_LightQulliq, QuestConditions.AA4_LightQuliq.CottonGrass);

		// This loader registers no listener, so the forced check on item use is what re-evaluates
		// readiness.
		parameters.ForceLoaderOnItem = true;

		Actor.State.CurrentBehaviour = GlobalNames.SBA_LitQulliq_AddCottonGrass;
	}
}
