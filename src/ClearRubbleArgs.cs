using Lornevel;

// The message that gets broadcasted when rubble is cleared.
public class ClearRubbleArgs
{
    /// <summary>
    /// The pile that was cleared.
    /// </summary>
    public CleanableRubblePile Sender { get; set; }
}
