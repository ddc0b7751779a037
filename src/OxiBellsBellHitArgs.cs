/// <summary>
/// Event arguments object so a hit bell can communicate 
/// its position, identity and ID to neighbouring bells.
/// </summary>
public class OxiBellsBellHitArgs
{
	/// <summary>
	/// Empty constructor leaves every field at its default, for callers that fill properties
	/// afterwards.
	/// </summary>
	public OxiBellsBellHitArgs()
	{
	}

	public OxiBellsBellHitArgs(int row, int column, OxiBellsColor color, bool isWide)
	{
		Row = row;
		Column = column;
		Color = color;
		IsInWideRow = isWide;
	}

	public int Row { get; set; }
	public int Column { get; set; }
	public OxiBellsColor Color { get; set; }
	public bool IsInWideRow { get; set; }
	
	/// <summary>
	/// Set by whoever handles the hit to point at a neighbouring bell; not set by either
	/// constructor.
	/// </summary>
	public OxiBellsGridBell Other { get; set; }
}
