/*
 * Puts Sikki at the singing spawn with the timelock behaviour and a click dialog; that behaviour
 * starts the shipping timelock. The state waits until the TimelockManager reports that timelock as
 * passed. Each unlocked-timelocks update message forces a loader check so the pass is noticed, and
 * the chain then moves to the timelock-done loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{
	public class SBA_Sikki_Timelock_Loader : StoryBehaviourLoader
	{
		protected override string NextStoryStateLoader
		{
			get { return "SBA_Sikki_TimelockDone_Loader"; }
		}

		public override bool IsReadyForNextBehaviour
		{
			get { return MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.AA4_ShippingAquamarines); }
		}

        protected override bool ActiveInStory
        {
            get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_SikkiTimelock_Active); }
        }

        public override void SetActiveStoryState()
		{
			Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
			Actor.State.SpawnPoint = "SikkiIceSculptureCaveSingingSpawn";

			var data = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			data.OnClickDialog = DialogNames.AA4_SikkiTimelock_Active;
            // Only the highlight depends on ActiveInStory; the dialog and behaviour stay set, so
            // after AA4_SikkiTimelock_Active has finished the click dialog remains but without a
            // highlight.
            data.HighlightOnStart = ActiveInStory;
			data.DisableHighlightOnDialog = true;

			Actor.State.CurrentBehaviour = typeof(SBA_Sikki_Timelock).FullName;
		}

		private void Awake()
		{
			Messenger.AddListener(Messages.UnlockedTimelocksUpdated, OnTimelocksUpdated);
		}

		private void OnDestroy()
		{
			Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelocksUpdated);
		}

		/// <summary>
		/// No filtering by timelock id here, because the readiness test itself checks the specific
		/// AA4_ShippingAquamarines timelock.
		/// </summary>
		private void OnTimelocksUpdated()
		{
			Actor.ForceLoaderCheck();
		}
	}
}
