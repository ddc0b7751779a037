/*
 * Places Sikki at the sculpting spawn in the ice world. While the AA4_SikkiSnowmenIntroduction
 * dialog is unfinished, he gets a highlighted click dialog that plays it; after that he has no
 * behaviour. A quest-assigned listener forces a loader check when AA4_ExtractAquamarinesFromIce is
 * assigned, and that same assignment is the readiness test for moving on to the singing loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{
	public class SBA_Sikki_IntroducesHimself_Loader : StoryBehaviourLoader
	{
		protected override string NextStoryStateLoader
		{
			get { return "SBA_Sikki_Singing_Loader"; }
		}

		public override bool IsReadyForNextBehaviour
		{
			get { return QuestMan.IsAssigned(QuestId.AA4_ExtractAquamarinesFromIce); }
		}

		protected override bool ActiveInStory
		{
			get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_SikkiSnowmenIntroduction); }
		}

		public override void SetActiveStoryState()
		{
			Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
			Actor.State.SpawnPoint = "SikkiIceSculptureCaveSculptingSpawn";

			// ActiveInStory is read again here, so a reload after the introduction has been heard
			// skips the dialog setup and clears the behaviour instead.
			if (ActiveInStory)
			{
				var data = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
				data.OnClickDialog = DialogNames.AA4_SikkiSnowmenIntroduction;
				data.HighlightOnStart = true;
				data.DisableHighlightOnDialog = true;

				data.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			}
			else
			{
				Actor.State.CurrentBehaviour = string.Empty;
			}
		}

		private void Awake()
		{
			// The listener is added in Awake and removed in OnDestroy, so a destroyed loader no
			// longer receives quest messages.
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		}

		private void OnDestroy()
		{
			Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		}

		private void OnQuestAssigned(QuestMessageArgs args)
		{
			// Other quest assignments are ignored; only the quest that IsReadyForNextBehaviour
			// tests can change its answer.
			if (args.quest.Id == (int)QuestId.AA4_ExtractAquamarinesFromIce)
			{
				Actor.ForceLoaderCheck();
			}
		}
	}
}
