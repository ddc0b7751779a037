/*
 * Until AA2_SpeurneusWarnsAboutHydira is finished, places the actor agitated at the onsen with
 * that warning dialog highlighted. Afterwards it moves the actor to SpeurneusNavigatiaReadingSpawn
 * in the Kosmon office. Completing AA2_FindKeySpybond hands over to the Etcetera loader.
 */
using Lornevel.Story;

public class SBA_Speurneus_WarnsAboutHydira_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_Speurneus_AtEtCeteraWantsAmulet_Loader";

	protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_SpeurneusWarnsAboutHydira);

	public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA2_FindKeySpybond);

	public override void SetActiveStoryState()
	{
		if (ActiveInStory)
		{
			Actor.State.SpawnPoint = "SpeurneusOnsenAgitatedSpawn";
			Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_SpeurneusWarnsAboutHydira;
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			// The warning dialog forces a loader check, which finds the dialog finished and
			// switches to the office spawn. This flag makes the actor teleport on that check.
			defaultStoryBehaviourParameters.TeleportOnForceLoader = true;
		}
		else
		{
			Actor.State.SpawnPoint = "SpeurneusNavigatiaReadingSpawn";
			Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
