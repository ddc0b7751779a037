/*
 * Shows the computer's code: on AICodeCreated each color is equipped into the slot at the same
 * index, so slots needs at least as many entries as colors.
 */
using System.Collections.Generic;
using Lornevel;
using UnityEngine;

public class MasterMindAIRow : MonoBehaviour
{
	public List<MasterMindSlot> slots;

	private void Awake()
	{
		Messenger.AddListener<List<MasterMindColor>>(MasterMindMessages.AICodeCreated, OnAICodeCreated);
	}

	public void OnAICodeCreated(List<MasterMindColor> colors)
	{
		for (var i = 0; i < colors.Count; i++)
		{
			slots[i].EquipColor(colors[i], false);
		}
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<List<MasterMindColor>>(MasterMindMessages.AICodeCreated, OnAICodeCreated);
	}
}
