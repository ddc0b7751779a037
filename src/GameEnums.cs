/// <summary>
/// Point of the character the camera aims at.
/// </summary>
public enum CameraFocus
{
  Feet,
  Center,
  Head,
}

/// <summary>
/// Screens and outcomes of an external game.
/// </summary>
public enum ExternalGameState
{
  StartScreen,
  HelpScreen,
  StopScreen,
  InGame,
  GameOver,
  GameWon,
  LevelOver,
  LevelFailed,
  TryAgain,
}

/// <summary>
/// Shapes for debug helpers; None draws nothing.
/// </summary>
public enum HelperType
{
  Cube,
  Sphere,
  WireCube,
  WireSphere,
  Dot,
  Cross,
  X,
  Circle,
  Polygon,
  None,
}

/// <summary>
/// Lifecycle of a hint from locked to unlocked.
/// </summary>
public enum HintState
{
  Locked,
  Openable,
  Opening,
  Unlocked,
}

/// <summary>
/// Which HUD elements are shown.
/// </summary>
public enum HudMode
{
  All,
  Normal,
  Maze,
  Exitable,
  Darkroom,
  Equipped,
  ExitOnly,
  /// <summary>
  /// First-person rooms where items are dragged from the backpack (store room), without and with
  /// the flashlight charge.
  /// </summary>
  DragItemWithBackPack,
  DragItemWithBackPackAndFlashlight,
}

public enum ItemContainerStates
{
  ItemsCollected,
  NoItemsCollected,
}

public enum MonocleMood
{
  Normal,
  Bored,
  Overdrive,
}

/// <summary>
/// Situations that trigger a one-liner.
/// </summary>
public enum OnelinerCatagory
{
  NoMoney,
  DressCompliment,
  Laughing,
  HasNoWateringcan,
  EmptyWateringcan,
  Timelock,
  Awesome,
  Locked,
  Megaphone,
  Dancing,
  CantUse,
}

public enum PaintTool
{
  PaintBrush,
  Bucket,
}

public enum PhysicsTriggerType
{
  TriggerEnter,
  TriggerExit,
  TriggerStay,
}
