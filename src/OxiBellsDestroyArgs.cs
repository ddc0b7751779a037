/// <summary>
/// Carries one flag, set at construction, telling whether an oxi was cleared.
/// </summary>
public class OxiBellsDestroyArgs
{
	public OxiBellsDestroyArgs(bool oxiCleared)
	{
		OxiCleared = oxiCleared;
	}
	public bool OxiCleared { get; set; }
}
