/*
 * Keeps Sikki at the singing spawn in the ice world with no behaviour. He stays there until both
 * AA4_ExtractAquamarinesFromIce and AA4_FindLyricsForSelma are completed, and then the chain
 * advances to the timelock loader. Completion of either quest forces a loader check.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{
	public class SBA_Sikki_Jamming_Loader : StoryBehaviourLoader
	{
		protected override string NextStoryStateLoader
		{
			get { return "SBA_Sikki_Timelock_Loader"; }
		}

		public override bool IsReadyForNextBehaviour
		{
			get { return QuestMan.IsCompleted(QuestId.AA4_ExtractAquamarinesFromIce) && QuestMan.IsCompleted(QuestId.AA4_FindLyricsForSelma); }
		}

		public override void SetActiveStoryState()
		{
			Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
			Actor.State.SpawnPoint = "SikkiIceSculptureCaveSingingSpawn";
            Actor.State.CurrentBehaviour = string.Empty;            
		}

        private void Awake()
        {
            // Subscribed for the loader's lifetime and removed in OnDestroy.
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }

	    private void OnDestroy()
	    {
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }

	    private void OnQuestCompleted(QuestMessageArgs args)
        {
            // Either quest triggers a check because the two can finish in either order; the
            // readiness test still needs both, so the first completion alone does not advance the
            // state.
            if (args.quest.Id == (int)QuestId.AA4_ExtractAquamarinesFromIce || args.quest.Id == (int)QuestId.AA4_FindLyricsForSelma)
            {
                Actor.ForceLoaderCheck();
            }
        }
	}
}
