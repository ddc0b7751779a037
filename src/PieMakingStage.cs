/// <summary>
/// Stages of pie making, in order.
/// </summary>
public enum PieMakingStage
{
  PickBase,
  PickFruit,
  PickDecoration,
  UNINITED,
}
