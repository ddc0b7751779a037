/*
 * Puts Balthasar in the tired cave pose with the plain amulet behaviour, and hands over to the
 * introduction loader once AA1_FindMusicBox is completed.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Balthasar_StartAct2_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader { get { return "SBA_Balthasar_GivesIntroduction_Loader"; } }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.AA1_FindMusicBox);
        }
    }
	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "BalthasarCaveTiredSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.CurrentBehaviour = typeof(SBA_Balthasar_WearingAmulet).Name; 
	}
}
