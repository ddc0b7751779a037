/// <summary>
/// Colors used by the bells memory mini-game.
/// </summary>
public enum OxiBellsColor
{
  Blue,
  Green,
  Red,
  Purple,
  Yellow,
  Pink,
  Oxi,
}

public enum OxiBellsAudioClipName {
  ShootCanon,
  ReloadCanon,
  BubbleSquash,
  Pop,
  FishSwim,
  LevelStart,
  Win,
  Lose,
}

/// <summary>
/// Where the bells game is being played from.
/// </summary>
public enum OxiBellsPointInGame
{
  Story1,
  Story2,
  Arcadia
}
