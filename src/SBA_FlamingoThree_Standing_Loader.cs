/*
 * Third flamingo: supplies its own pool spawn point and the dancing loader that follows.
 */
using Lornevel.Story;

public class SBA_FlamingoThree_Standing_Loader : SBA_Flamingo_Standing_Loader
{
	protected override string NextStoryStateLoader { get { return "SBA_FlamingoThree_Dancing_Loader"; } }

	protected override string SpawnLocation { get { return "Flamingo3WaterPoolIdleSpawn"; } }
}
