/*
 * First flamingo: supplies its own pool spawn point and its dancing successor loader.
 */
using Lornevel.Story;

public class SBA_FlamingoOne_Standing_Loader : SBA_Flamingo_Standing_Loader
{
	protected override string NextStoryStateLoader { get { return "SBA_FlamingoOne_Dancing_Loader"; } }

	protected override string SpawnLocation { get { return "Flamingo1WaterPoolIdleSpawn"; } }
}
