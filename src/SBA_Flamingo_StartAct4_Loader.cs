/*
 * Shared act 4 flamingo loader. Subclasses override SpawnLocation, and it places them on the
 * cosmic mountain with no behaviour and one-liner group 1 until act 5.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Flamingo_StartAct4_Loader : StoryBehaviourLoader
{
    protected virtual string SpawnLocation { get; private set; }

    public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 5; }
	}

	public override void SetActiveStoryState()
	{
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = SpawnLocation;
		Actor.State.CurrentBehaviour = string.Empty;
	    Actor.State.OnelinerGroup = 1;
	}
}
