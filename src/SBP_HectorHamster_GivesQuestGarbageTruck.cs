/*
 * After the quest dialog, ending at node 31 launches the hard garbage sort game with API reporting
 * off, passing this spawn name and the Jangwa scene.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_HectorHamster_GivesQuestGarbageTruck : DefaultStoryBehaviour
{
	public static readonly string playerMinigameGarbageTruckSpawn = "PlayerMinigameGarbageTruckSpawn";
	
	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		if (args.node == 31)
		{
			SnotSorterParams sp = ScriptableObject.CreateInstance<SnotSorterParams>();
			sp.Difficulty = SnotSorterDifficulty.Hard;
			sp.ReportToAPI = false;
			MonoSingleton<GameController>.Instance.StartGame(GlobalNames.GarbageSortGame, playerMinigameGarbageTruckSpawn, GlobalNames.PlanetapieJangwa, true, sp);
		}
	}
}
