/*
 * Places the control panel at the Ndoto colony. While the start-dreamline quest is incomplete, the
 * panel accepts the OriginBattery through a use icon. Using the battery completes the
 * started-dreamline condition and removes the battery. The panel never hands over to another
 * loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_DreamlineControlPanel_AcceptBattery_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return false; } }
	protected override bool ActiveInStory { get { return !QuestMan.IsCompleted(QuestId.PA5_StartDreamline); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = "PlanetapieNdotoKoloni";
		Actor.State.SpawnPoint = "DreamlineControlPanelSpawn";
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters par = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			par.AddUseIconItem(ActorId.OriginBattery);
			par.ActionsOnItem.SetConditionToComplete(QuestId.PA5_StartDreamline, QuestConditions.PA5_StartDreamline.StartedDreamline);
			par.ActionsOnItem.AddItemToRemove(ActorId.OriginBattery);
			Actor.State.CurrentBehaviour = "SBP_DreamlineControlPanel_AcceptBattery";
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
