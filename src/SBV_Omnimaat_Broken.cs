/*
 * Keeps this actor broken until VA5_FixOmnimaat completes. DoInit disables its OmnimaatController
 * and sets the animator's Broken flag. A QuestCompleted listener then re-enables the controller
 * and clears the flag.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_Omnimaat_Broken : StoryBehaviour
{
	private static readonly string Broken = "Broken";

	private OmnimaatController _omnimaatController;
	private Animator _animator;

	protected override void DoInit()
	{		
		_omnimaatController = GetComponent<OmnimaatController>();
		if (_omnimaatController != null)
		{
			_omnimaatController.enabled = false;
		}
		
		_animator = GetComponent<Animator>();
		_animator.SetBool(Broken, true);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		//NOTE: hard-coded questId, no way of finding the quest id from editor
		if (args.quest.Id == (int)QuestId.VA5_FixOmnimaat && _omnimaatController != null)
		{
			_omnimaatController.enabled = true;
            _animator.SetBool(Broken, false);
		}
	}

	private void Awake()
	{
		// The listener is added here and removed in OnDestroy, so it lives as long as the
		// component.
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}
}
