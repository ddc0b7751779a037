/// <summary>
/// Message keys shared by the MasterMind components for Messenger subscriptions and broadcasts. A
/// sender and its listeners must use the same field. Listeners on ColorPicked, AICodeCreated and
/// RowActivated expect a payload: a MasterMindColor, a List of MasterMindColor and a MasterMindRow
/// respectively. Broadcasts on those keys must therefore pass that type, while the other keys shown
/// here are broadcast without data.
/// </summary>
public static class MasterMindMessages
{
	public static readonly string GameStarted = "MasterMind started";
	public static readonly string AICodeCreated = "MasterMindAiCodeCreated";
	public static readonly string ColorPicked = "MasterMind color picked";
	public static readonly string RowActivated = "MasterMind row activated";
	public static readonly string SlotFilled = "MasterMind slot filled";
	public static readonly string FullRow = "MasterMind full row";
	public static readonly string IncompleteRow = "MasterMind incomplete row";
	public static readonly string CodeValidated = "MasterMind code validated";
	public static readonly string CompletelyCorrect = "MasterMind completely correct";
	public static readonly string ColorCorrect = "MasterMind color correct";
	public static readonly string CompleteFailure = "MasterMind complete failure";
	public static readonly string PartiallyCorrect = "MasterMind partially correct";
	public static readonly string FeedbackGiven = "MasterMind feedback given";
	public static readonly string SolutionAnimationEnded = "MasterMind solution animation ended";
	public static readonly string GameEnded = "MasterMind game ended";
	public static readonly string GameWon = "MasterMind game won";
	public static readonly string GameOver = "MasterMind game over";
}
