/*
 * Supplies the second flamingo's dancing spawn and its act 5 loader to the shared flamingo loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_FlamingoTwo_StartAct4_Loader : SBA_Flamingo_StartAct4_Loader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_Flamingo2_StartAct5_Loader"; }
	}

    protected override string SpawnLocation
    {
        get { return "Flamingo2CosmicStageDancingSpawn"; }
    }
}
