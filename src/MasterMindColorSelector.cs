/*
 * Stores the most recently picked color from ColorPicked broadcasts, and whether a selection
 * currently counts.
 */
using UnityEngine;

public class MasterMindColorSelector : MonoBehaviour
{
	private MasterMindColor _selectedColor;
	public MasterMindColor SelectedColor { get { return _selectedColor; } }
	/// <summary>
	/// Only this flag is cleared on GameEnded. SelectedColor keeps its last value.
	/// </summary>
	public bool HasActiveSelection { get; set; }

	private void Awake()
	{
		Lornevel.Messenger.AddListener<MasterMindColor>(MasterMindMessages.ColorPicked, OnColorPicked);
		Lornevel.Messenger.AddListener(MasterMindMessages.GameEnded, OnGameEnded);
	}

	public void OnColorPicked(MasterMindColor color)
	{
		_selectedColor = color;
		HasActiveSelection = true;
	}

	public void OnGameEnded()
	{
		HasActiveSelection = false;
	}

	private void OnDestroy()
	{
		Lornevel.Messenger.RemoveListener<MasterMindColor>(MasterMindMessages.ColorPicked, OnColorPicked);
		Lornevel.Messenger.RemoveListener(MasterMindMessages.GameEnded, OnGameEnded);
	}
}
