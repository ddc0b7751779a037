/*
 * Holds Sikki at the singing spawn in the ice world with no behaviour. The state advances to the
 * jamming loader once the AA4_BabyDragonComesToIceCave dialog has finished.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{
	public class SBA_Sikki_Singing_Loader : StoryBehaviourLoader
	{
		protected override string NextStoryStateLoader
		{
			get { return "SBA_Sikki_Jamming_Loader"; }
		}

		public override bool IsReadyForNextBehaviour
		{
			get { return (GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_BabyDragonComesToIceCave)); }
		}

		public override void SetActiveStoryState()
		{
			Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
			Actor.State.SpawnPoint = "SikkiIceSculptureCaveSingingSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
