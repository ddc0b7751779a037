/*
 * Supplies the first flamingo's dancing spawn and its act 5 loader to the shared flamingo loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_FlamingoOne_StartAct4_Loader : SBA_Flamingo_StartAct4_Loader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_Flamingo1_StartAct5_Loader"; }
	}

    protected override string SpawnLocation
    {
        get { return "Flamingo1CosmicStageDancingSpawn"; }
    }
}
