using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Represents an act of the game.
/// Holds its reference number. Instantiate as many as acts in the game.
/// Allows to set the visual aspect of the flag via several sub-game objects (default, selected, disabled).
/// Contains a callback system to get notified of the user selecting it.
/// </summary>
public class UGUIQuestlogChapterFlag : MonoBehaviour
{
	/// <summary>
	/// Is triggered when the flag is clicked.
	/// </summary>
	public Action<int> FlagClickedHandler;
	
	/// <summary>
	/// Sub-Game-Object for the flag in its default state.
	/// </summary>
	public GameObject defaultFlag;

	/// <summary>
	/// Sub-Game-Object for the flag in its selected state.
	/// </summary>
	public GameObject selectedFlag;
	
	/// <summary>
	/// Sub-Game-Object for the flag in its disabled state.
	/// </summary>
	public GameObject disabledFlag;

	/// <summary>
	/// A chapter flag has a big number on it, which gets set as the Act property.
	/// </summary>
	public Text[] actNrs;
	
	/// <summary>
	/// The act nr this flag belongs to for the player.
	/// </summary>
	private int act;
	
	/// <summary>
	/// The act this flag represents. Overwritten on Init.
	/// </summary>
	public int Act
	{
		get
		{
			return act;
		}
		set
		{
			act = value;
			
			// Every text in actNrs shows the same number, one higher than the stored act: act 0
			// shows "1", act 4 shows "5".
			for(int i = 0; i < actNrs.Length;i++)
			{
				actNrs[i].text = (value + 1).ToString();
			}
		}
	}
	
	/// <summary>
	/// Changes sub-Game-Objects states corresponding to the visual state we want to display.
	/// </summary>
	/// <param name="mode">Integer that links to the game object we want to display and to its parameters.</param>
	public void SetMode(QuestFlagMode mode)
	{
		// Exactly one of the three sub-objects stays active for any of the three modes; a value
		// outside them hides all three.
		defaultFlag.SetActive(mode == QuestFlagMode.Default);
		selectedFlag.SetActive(mode == QuestFlagMode.Selected);
		disabledFlag.SetActive(mode == QuestFlagMode.Disabled);
	}
	
	/// <summary>
	/// Triggered when this flag is clicked.
	/// </summary>
	public void OnFlagClicked()
	{
		// A flag with no handler ignores clicks; the handler receives the zero-based act, not the
		// number shown on the flag.
		if (FlagClickedHandler != null)
		{
			FlagClickedHandler(act);
		}
	}
}
