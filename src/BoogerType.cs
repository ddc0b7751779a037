/// <summary>
/// Colors a booger can have.
/// </summary>
public enum BoogerType
{
  Pink,
  Green,
  Blue,
  Grey
}
