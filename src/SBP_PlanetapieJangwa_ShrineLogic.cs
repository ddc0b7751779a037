/*
 * Sets the Jangwa shrine's visual state when created. It sets it again when the
 * PA2_RavenTimelock_active dialog ends or PA2_CloseTimePortal completes, and each handler
 * unsubscribes itself after its event.
 */
using Lornevel.Story;
using UnityEngine;
using Lornevel;

public class SBP_PlanetapieJangwa_ShrineLogic : MonoBehaviour
{
	private JangwaShrine _jangwaShrine;
	
	/// <summary>
	/// Looks the shrine up lazily and caches it; because of Unity's null check, a destroyed shrine
	/// is searched for again.
	/// </summary>
	JangwaShrine JangwaShrine
	{
		get
		{
			if (_jangwaShrine == null)
			{
				_jangwaShrine = GameObject.FindObjectOfType<JangwaShrine> ();
			}
			
			return _jangwaShrine;
		}
	}

	JangwaShrine.VisualState ShrineState
	{
		get
		{
			// A completed portal quest wins over everything else. For example, act 3 with the
			// quest incomplete gives Opened, while an earlier act without the finished dialog
			// gives Closed.
			if (GameController.Story.QuestMan.IsCompleted (QuestId.PA2_CloseTimePortal)) {
				return JangwaShrine.VisualState.Disabled;
			}
			else if (GameController.Story.CurrentAct >= 3 || GameController.Story.DialogMan.IsDialogFinished (DialogNames.PA2_RavenTimelock_active))
			{
				return JangwaShrine.VisualState.Opened;
			}

			return JangwaShrine.VisualState.Closed;
		}
	}

	void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		JangwaShrine.SetShrineVisual (ShrineState);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnQuestCompleted(QuestMessageArgs args)
	{
		if(args.quest.Id == (int)QuestId.PA2_CloseTimePortal)
		{
			Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
			JangwaShrine.SetShrineVisual (ShrineState);
		}
	}

	void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.PA2_RavenTimelock_active)
		{
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
			JangwaShrine.SetShrineVisual (ShrineState);
		}
	}
}
