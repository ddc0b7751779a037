/*
 * Places Soorak at the sculpting spawn in the ice world with no behaviour. A quest-assigned
 * message for AA4_ExtractAquamarinesFromIce forces a loader check. The assignment of that same
 * quest is the readiness test for moving on to the singing loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{
	public class SBA_Soorak_IntroductionWithSikki_Loader : StoryBehaviourLoader
	{
		protected override string NextStoryStateLoader
		{
			get { return "SBA_Soorak_Singing_Loader"; }
		}

		public override bool IsReadyForNextBehaviour
		{
			get { return QuestMan.IsAssigned(QuestId.AA4_ExtractAquamarinesFromIce); }
		}

		public override void SetActiveStoryState()
		{
			Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
			Actor.State.SpawnPoint = "SoorakIceSculptureCaveSculptingSpawn";

            Actor.State.CurrentBehaviour = string.Empty;        
		}
        
		private void Awake()
		{
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		}

		private void OnDestroy()
		{
			Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		}

		private void OnQuestAssigned(QuestMessageArgs args)
		{
			// Filtering on this id matches IsReadyForNextBehaviour, so other quest assignments do
			// not trigger checks.
			if (args.quest.Id == (int)QuestId.AA4_ExtractAquamarinesFromIce)
			{
				Actor.ForceLoaderCheck();
			}
		}
	}
}
