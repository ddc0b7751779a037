/*
 * Keeps Norman idle with no behaviour at the helicopter platform on the cosmic mountain. The
 * bananas loader follows once the harp recovery quest is completed.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Norman_StartAct2_Loader : StoryBehaviourLoader
{

	protected override string NextStoryStateLoader { get { return "SBA_Norman_TalksAboutBananas_Loader"; } }
    
    public override bool IsReadyForNextBehaviour
    {
    	get
    	{
            return QuestMan.IsCompleted(QuestId.AA2_RecoverHarpFromHydira);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "NormanHelicopterPlatformIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
