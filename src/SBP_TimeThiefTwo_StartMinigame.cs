/*
 * Supplies SBP_TimeThief_BaseStartMinigame with the second thief's settings: the
 * PA4_StopTimeThiefTwo quest and its Stopped condition, the TimeThiefBattle2 scene and the
 * player's post-game spawn, plus oneliners for winning and losing.
 */
using Lornevel.Story;

public class SBP_TimeThiefTwo_StartMinigame : SBP_TimeThief_BaseStartMinigame
{
	protected override QuestId idQuest { get { return QuestId.PA4_StopTimeThiefTwo; } }
	protected override string QuestCondition { get { return QuestConditions.PA4_StopTimeThiefTwo.Stopped; } }
	protected override string MinigameScene { get { return GlobalNames.TimeThiefBattle2; } }
	protected override string PostGameSpawn { get { return "PlayerTimeThiefMinigameSpawn"; } }

	protected override void OnGameWon(StateSaveRequest ssr)
	{
		PlayerOneliners.SpeakOneliner("StopTimeThiefTwo_Succeed");
	}

	protected override void OnGameFail()
	{
		PlayerOneliners.SpeakOneliner("StopTimeThiefTwo_Fail");
	}
}
