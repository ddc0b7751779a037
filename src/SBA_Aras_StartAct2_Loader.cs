/*
 * Keeps Aras at the Navigatia pilot spawn in the Kosmon office with no behaviour, and hands over
 * once AA2_FindKeySpybond is assigned.
 */
using UnityEngine;

public class SBA_Aras_StartAct2_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader { get { return "SBA_Aras_WantsYouToFindKosmonAndKey_Loader"; } }
    public override bool IsReadyForNextBehaviour
	{
		get { 
			return QuestMan.IsAssigned(QuestId.AA2_FindKeySpybond);
		}
	}
	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "ArasNavigatiaPilotSpawn";
		Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.CurrentBehaviour = string.Empty;
	}
}
