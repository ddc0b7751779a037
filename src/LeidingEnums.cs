public enum ConnectionLeiding
{
  Top,
  Left,
  Down,
  Right,
  NONE,
}

public enum LekkendeLeidingMode
{
  LekkendeLeiding,
  Mole,
}
