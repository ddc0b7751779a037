/// <summary>
/// Display state of a quest flag.
/// </summary>
public enum QuestFlagMode {
  Default,
  Selected,
  Disabled
}
