/// <summary>
/// The button the player pressed on the question panel; No until a button is pressed.
/// </summary>
public enum QuestionPanelAnswers
{
    No,
    Yes,
    OK,
}
