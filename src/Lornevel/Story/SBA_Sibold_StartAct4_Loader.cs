/*
 * Opening act 4 state for Sibold: he stands at the beach working spawn on the mountain with no
 * behaviour. The chain hands off to the done-with-fixing-ship loader once AA4_MakeFarAwayGlass is
 * assigned.
 */
using Lornevel;
using Lornevel.Story;
namespace Lornevel.Story
{
	public class SBA_Sibold_StartAct4_Loader : StoryBehaviourLoader
	{
		protected override string NextStoryStateLoader {		
			get { return "SBA_Sibold_DoneWithFixingShip_Loader"; }
		}
        
		public override bool IsReadyForNextBehaviour {
			get { return QuestMan.IsAssigned(QuestId.AA4_MakeFarAwayGlass); }
		}

		public override void SetActiveStoryState()
		{
			Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
			Actor.State.SpawnPoint = "SiboldBeachWorkingSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
