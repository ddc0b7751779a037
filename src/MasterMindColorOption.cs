/*
 * A clickable color button that swaps its sprite when selected. Clicks count only between
 * GameStarted and GameEnded. Selecting broadcasts ColorPicked, and every option hears that
 * broadcast, so picking one color clears the others.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class MasterMindColorOption : MonoBehaviour
{
	public MasterMindColor color;
	public Sprite defaultState;
	public Sprite selectedState;

	private bool _selected;
	public bool IsSelected { get { return _selected; } }

	private bool _acceptMouseInput;

	private Image _image;

	private void Awake()
	{
		_image = GetComponent<Image>();
		_image.sprite = defaultState;

		Lornevel.Messenger.AddListener(MasterMindMessages.GameStarted, OnGameStarted);
		Lornevel.Messenger.AddListener<MasterMindColor>(MasterMindMessages.ColorPicked, OnColorPicked);
		Lornevel.Messenger.AddListener(MasterMindMessages.GameEnded, OnGameEnded);
	}

	private void OnGameStarted()
	{
		_acceptMouseInput = true;
	}

	private void OnMouseDown()
	{
		if (_acceptMouseInput)
		{
			Select();
		}
	}

	public void Select()
	{
		// This guard stops repeated clicks on an already selected option from broadcasting again.
		if (!_selected)
		{
			_selected = true;
			_image.sprite = selectedState;
			Lornevel.Messenger.Broadcast(MasterMindMessages.ColorPicked, color);
		}
	}

	private void DeSelect()
	{
		if (_selected)
		{
			_selected = false;
			_image.sprite = defaultState;
		}
	}

	/// <summary>
	/// Only an option whose color differs from the pick deselects. The option that was just picked
	/// keeps its selection.
	/// </summary>
	private void OnColorPicked(MasterMindColor pickedColor)
	{
		if (_selected)
		{
			if (pickedColor != color)
			{
				DeSelect();
			}
		}
	}

	private void OnGameEnded()
	{
		DeSelect();
		_acceptMouseInput = false;
	}

	private void OnDestroy()
	{
		Lornevel.Messenger.RemoveListener(MasterMindMessages.GameStarted, OnGameStarted);
		Lornevel.Messenger.RemoveListener<MasterMindColor>(MasterMindMessages.ColorPicked, OnColorPicked);
		Lornevel.Messenger.RemoveListener(MasterMindMessages.GameEnded, OnGameEnded);
	}
}
