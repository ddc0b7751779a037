/// <summary>
/// Body parts an avatar item can cover.
/// </summary>
public enum BodyParts
{
  Hair,
  Top,
  Skin,
  Shirt,
  Sack,
  Pants,
  Shoes,
  Accesoire,
  Legging,
  Nose,
}

public enum DisplaySlots
{
  Hair,
  Skin,
  Shirt,
  Dress,
  Sack,
  Pants,
  Legging,
  Shoes,
  Accesoire,
  /// <summary>
  /// Count is the number of slots, not a slot; keep it last.
  /// </summary>
  Count,
}
