/// <summary>
/// Which API backend the game connects to.
/// </summary>
public enum ApiLocation
{
  Local,
  Staging,
  Dev,
  Live,
  PublicTest,
}
