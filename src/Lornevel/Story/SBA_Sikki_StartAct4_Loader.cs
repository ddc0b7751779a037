/*
 * Opening act 4 state for Sikki: it clears his scene, spawn point and behaviour so he has no
 * placement. Once AA4_GetMickyAndKwickyHome is completed, the chain moves to the introduction
 * loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{
	public class SBA_Sikki_StartAct4_Loader : StoryBehaviourLoader
	{
		protected override string NextStoryStateLoader
		{
			get { return "SBA_Sikki_IntroducesHimself_Loader"; }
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
