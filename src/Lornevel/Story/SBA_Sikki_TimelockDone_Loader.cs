/*
 * Final act 4 state for Sikki at the singing spawn in the ice world. While the current act is 4 or
 * lower, he gets a highlighted click dialog and the timelock-done behaviour, which plays the act 4
 * cutscene. From act 5 on he has no behaviour, and the chain hands off to the act 5 loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{
	public class SBA_Sikki_TimelockDone_Loader : StoryBehaviourLoader
	{
		protected override string NextStoryStateLoader
		{
			get { return "SBA_Sikki_StartAct5_Loader"; }
		}

		public override bool IsReadyForNextBehaviour
		{
			get { return GameController.Story.CurrentAct >= 5; }
		}

        protected override bool ActiveInStory
        {
            get { return GameController.Story.CurrentAct <= 4; }
        }

		public override void SetActiveStoryState()
		{
			Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
			Actor.State.SpawnPoint = "SikkiIceSculptureCaveSingingSpawn";

		    if (ActiveInStory)
		    {
		        var data = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		        data.OnClickDialog = DialogNames.AA4_SikkiTimelock_Done;
		        data.HighlightOnStart = true;
		        data.DisableHighlightOnDialog = true;

		        // The behaviour is stored by its full type name, so renaming or moving that class
		        // changes the stored string.
		        Actor.State.CurrentBehaviour = typeof(SBA_Sikki_TimelockDone).FullName;
		    }
		    else
		    {
		        Actor.State.CurrentBehaviour = string.Empty;
		    }
		}
	}
}
