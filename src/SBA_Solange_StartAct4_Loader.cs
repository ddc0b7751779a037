/*
 * Keeps Solange at the jungle tree idle spawn on the mountain with no behaviour for the rest of
 * act 4. The chain hands off to the act 5 loader once the current act reaches 5; no message
 * listener forces an earlier check.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

	public class SBA_Solange_StartAct4_Loader : StoryBehaviourLoader
	{
		protected override string NextStoryStateLoader
		{
			get { return "SBA_Solange_StartAct5_Loader"; }
		}

		public override bool IsReadyForNextBehaviour
		{
			// Act 5 or any later act counts as ready.
			get { return GameController.Story.CurrentAct >= 5; }
		}

		public override void SetActiveStoryState()
		{
			Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
			Actor.State.SpawnPoint = "SolangeJungleTreeIdleSpawn";

            Actor.State.CurrentBehaviour = string.Empty;
        }
	}
