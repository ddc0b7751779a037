/*
 * Parks Najade with no behaviour at an angry spawn in the office scene. Once the story's current
 * act is 3 or more, it names the act 3 loader as next.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Najade_IsAtMadameQ_Loader : StoryBehaviourLoader
{

	protected override string NextStoryStateLoader { get { return "SBA_Najade_StartAct3_Loader"; } }
    
    public override bool IsReadyForNextBehaviour
    {
    	get
    	{
    		return GameController.Story.CurrentAct >= 3;
    	}
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "NajadeAngrySpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
