namespace Lornevel.Story
{
    /// <summary>
    /// Sent with Messages.DialogEnded: the dialog's name, the node it ended on and the save
    /// request that listeners add their state changes to.
    /// </summary>
    public class DialogMessageArgs
    {
        public string dialog;
        public int node;
        public StateSaveRequest ssr;
    }
}
