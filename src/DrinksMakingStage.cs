public enum DrinksMakingStage
{
  PickGlass,
  PickBottle,
  PickDecoration,
  /// <summary>
  /// UNINITED follows the last real stage.
  /// </summary>
  UNINITED,
}
