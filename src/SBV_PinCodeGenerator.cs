/*
 * Drives the pincode machine. While the own-pincode quest is unfinished, the machine is
 * highlighted and a click opens the generator panel. The highlight gates clicks, and OnPanelClosed
 * restores it unless the panel controller reports a completed pin. UpdateMachineVisually shows
 * each pincode part from the profile once its quest is completed and sets the OK button; it runs
 * on init and on each pin code changed message.
 */
using System.Linq;
using Lornevel;
using Lornevel.Networking;
using Lornevel.Story;
using Lornevel.UI;
using UnityEngine;

public class SBV_PinCodeGenerator : StoryBehaviour
{
	protected override void DoInit()
	{
		if (!GameController.Story.QuestMan.IsCompleted(QuestId.VA3_GetOwnPincode))
		{
			this.Actor.Highlighted = true;
			this.GetComponent<PinCodeGeneratorBehaviour>().SetPlayerPortrait();
		}

		UpdateMachineVisually();
	}

	void Awake()
	{
		// Paired with the removal in OnDestroy.
		Messenger.AddListener("The pin code combination has been changed.", OnPincodeChanged);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener("The pin code combination has been changed.", OnPincodeChanged);
	}

	void OnPincodeChanged()
	{
		UpdateMachineVisually();
	}

	protected override void OnClickInRange()
	{
		// Clearing the highlight below blocks repeat clicks until OnPanelClosed decides whether to
		// restore it.
		if (!Actor.Highlighted)
		{
			return;
		}

		MonoSingleton<UIController>.Instance.OpenPanel("PinCodeGeneratorPanel", OnPanelClosed);

		Actor.Highlighted = false;
	}

	void OnPanelClosed(IPanelController panel)
	{
		var controller = panel as PinCodeGeneratorController;
		if (!controller.GaveCompletedPin)
		{
			this.Actor.Highlighted = true;
		}
		else
		{
			this.Actor.Highlighted = false;
		}
	}

	void UpdateMachineVisually()
	{
		var questMan = GameController.Story.QuestMan;
		var profile = MonoSingleton<ProfileMan>.Instance.Profile;
		var behaviour = GetComponent<PinCodeGeneratorBehaviour>();

		if (questMan.IsCompleted(QuestId.VA3_FindSymbol))
		{
			behaviour.SetSymbol(profile.PinCodeSymbolIndex);
		}
		if (questMan.IsCompleted(QuestId.VA3_GetNumber))
		{
			behaviour.SetNumber(profile.PinCodeNumber);
		}
		if (questMan.IsCompleted(QuestId.VA3_ChooseColor))
		{
			behaviour.SetColor(profile.PinCodeColorIndex);
		}
		if (questMan.IsCompleted(QuestId.VA3_GetLetter))
		{
			behaviour.SetLetter(profile.PinCodeLetter);
		}

		// The OK button turns green only when all four part quests are complete.
		var allComplete = indicatorRelatedQuests.All(q => GameController.Story.QuestMan.IsCompleted(q));
		behaviour.SetOkButton(allComplete ? PinCodeGeneratorBehaviour.OkButtonColor.Green : PinCodeGeneratorBehaviour.OkButtonColor.Gray);
	}

	/// <summary>
	/// Order does not affect the All check; an empty array would make All true and the button
	/// green.
	/// </summary>
	public static readonly QuestId[] indicatorRelatedQuests =
		{
		 QuestId.VA3_FindSymbol,
		 QuestId.VA3_ChooseColor,
		 QuestId.VA3_GetLetter,
		 QuestId.VA3_GetNumber,
		};
}
