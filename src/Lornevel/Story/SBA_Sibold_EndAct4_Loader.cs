/*
 * Parks Sibold at the onsen spawn on the mountain with no behaviour for the rest of act 4. The
 * chain hands off to the act 5 loader once the story's current act reaches 5.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{
	public class SBA_Sibold_EndAct4_Loader : StoryBehaviourLoader
	{
		protected override string NextStoryStateLoader
		{
			get { return "SBA_Sibold_StartAct5_Loader"; }
		}

		public override bool IsReadyForNextBehaviour
		{
			// Act 5 or any later act counts as ready.
			get { return GameController.Story.CurrentAct >= 5; }
		}

		public override void SetActiveStoryState()
		{
			Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
			Actor.State.SpawnPoint = "SiboldOnsenJacuzziSpawn";

			// Overwrites any behaviour name stored by the previous state in the chain.
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
