/// <summary>
/// Colors an achievement button can take.
/// </summary>
public enum AchievementButtonColors {
  Purple,
  Blue,
  Red,
  Orange,
}
