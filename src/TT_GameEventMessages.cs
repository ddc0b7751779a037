/*
 * Defines the message keys sent through the Messenger during the time thief battle, plus an
 * argument class carrying whether strategy mode is active. Broadcasters and listeners match on
 * these exact strings, so changing a value breaks every pairing that uses it.
 */
using Lornevel;

public class TT_StrategyModeChangedArgs
{
  public bool modeIsActive;
}

public static class TT_Messages
{
  public static readonly string TimeThiefBattleStartGame = "TimeThiefBattle StartGame";

  public static readonly string CharacterSelectedMessage = "TimeThiefBattle characterSelected";
  public static readonly string CharacterJoinedGameMessage = "TimeThiefBattle characterJoined";
  public static readonly string StrategymodeChanged = "TimeThiefBattle strategyModeChanged";
  public static readonly string TimethiefHackedMessage = "TimeThiefBattle timethiefBeenHacked";
  public static readonly string AllTimethiefHackedMessage = "TimeThiefBattle alltimethiefBeenHacked";

  public static readonly string CompanionDied = "TimeThiefBattle companionDied";
  public static readonly string TimeThiefDied = "TimeThiefBattle timeThiefDiedDied";
}
