/*
 * Holds Soorak at the singing spawn in the ice world with no behaviour until the
 * AA4_BabyDragonComesToIceCave dialog has finished; then it hands off to
 * SBA_Soorak_WarnsAboutHydira_Loader. Sikki's singing state waits on the same dialog.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{
	public class SBA_Soorak_Singing_Loader : StoryBehaviourLoader
	{
		protected override string NextStoryStateLoader
		{
			get { return "SBA_Soorak_WarnsAboutHydira_Loader"; }
		}

		public override bool IsReadyForNextBehaviour
		{
			get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_BabyDragonComesToIceCave); }
		}

		public override void SetActiveStoryState()
		{
			Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
			Actor.State.SpawnPoint = "SoorakIceSculptureCaveSingingSpawn";
			Actor.State.CurrentBehaviour = string.Empty;			
		}
	}
}
