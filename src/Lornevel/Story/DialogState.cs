using Lornevel;

namespace Lornevel.Story
{
	/// <summary>
	/// The stored state of one dialog (game object type "dialog", named after the dialog title): the
	/// values its conditions read and its commands write, and whether it was played to its end.
	/// </summary>
	public class DialogState : StoryState
	{
		public DialogState(JSONObject state, JSONObject data) : base(state, data)
		{
		}

		/// <summary>
		/// Set ("isfinished") when the dialog reached its end; behaviours may reset it to play a dialog
		/// again.
		/// </summary>
		public bool IsFinished
		{
			get { return GetBool("isfinished"); }
		}
	}
}
