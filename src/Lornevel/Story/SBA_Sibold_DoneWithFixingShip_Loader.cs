/*
 * Places Sibold at the beach working spawn on the mountain with a highlighted click dialog. The
 * dialog's actions give the infrared lens and complete the FixedShip condition of
 * AA3_FixShipBalthasar. The chain moves to the end-of-act-4 loader once that quest is completed.
 */
using Lornevel;
using Lornevel.Story;
namespace Lornevel.Story
{
	public class SBA_Sibold_DoneWithFixingShip_Loader : StoryBehaviourLoader
	{
		protected override string NextStoryStateLoader {		
			get { return "SBA_Sibold_EndAct4_Loader"; }
		}
        
		public override bool IsReadyForNextBehaviour {
			get { return QuestMan.IsCompleted(QuestId.AA3_FixShipBalthasar); }
		}

		public override void SetActiveStoryState()
		{
			Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
			Actor.State.SpawnPoint = "SiboldBeachWorkingSpawn";

			var data = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			data.HighlightOnStart = true;
			data.DisableHighlightOnDialog = true;
			data.OnClickDialog = DialogNames.AA4_SiboldDoneFixShip;

			data.ActionsOnDialog.AddItemToGive(ActorId.InfraredLens);
			// This condition belongs to the same quest whose completion IsReadyForNextBehaviour
			// checks.
			data.ActionsOnDialog.SetConditionsToComplete(QuestId.AA3_FixShipBalthasar, QuestConditions.AA3_FixShipBalthasar.FixedShip);

			data.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceInitialize;
		}
	}
}
