/// <summary>
/// Which buttons the question panel shows: yes and no, one OK button, or none (the panel stays
/// until the game closes it).
/// </summary>
public enum QuestionPanelType
{
    YesNo,
    Ok,
    Unclosable,
}
