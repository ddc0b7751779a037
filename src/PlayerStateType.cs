/// <summary>
/// Player state ids as shorts; NoState is -1.
/// </summary>
public static class PlayerStateType
{
  public const short NoState = -1;
  public const short Default = 0;
  public const short Suspended = 1;
  public const short Secretia = 2;
  public const short Dancing = 3;
  public const short Diving = 4;
  public const short Naftoflex = 5;
  public const short Teleport = 6;
  public const short CondorHeight = 7;
  public const short InSceneMiniscope = 8;
  public const short TrapdoorMaze = 9;
  public const short FollowPath = 10;
  public const short ReverseRainDance = 11;
  /// <summary>
  /// Highest is one above the largest real state, usable as a count.
  /// </summary>
  public const short Highest = 12;
}
