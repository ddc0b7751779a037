/*
 * Opening act 4 state for Soorak: it clears his scene, spawn point and behaviour, leaving him
 * without placement. Once AA4_GetMickyAndKwickyHome is completed, the chain moves to the
 * introduction-with-Sikki loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{
	public class SBA_Soorak_StartAct4_Loader : StoryBehaviourLoader
	{
		protected override string NextStoryStateLoader
		{
			get { return "SBA_Soorak_IntroductionWithSikki_Loader"; }
		}

		public override bool IsReadyForNextBehaviour
		{
			get { return QuestMan.IsCompleted(QuestId.AA4_GetMickyAndKwickyHome); }
		}

		public override void SetActiveStoryState()
		{
			Actor.State.CurrentScene = string.Empty;
			Actor.State.SpawnPoint = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
