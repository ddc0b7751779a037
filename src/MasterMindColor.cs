/// <summary>
/// Peg colors for the mastermind mini-game.
/// </summary>
public enum MasterMindColor
{
  Blue,
  Yellow,
  Green,
  Pink,
  Purple,
  Red
}
