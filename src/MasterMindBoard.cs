/*
 * Activates the board's rows one at a time. GameStarted and each FeedbackGiven advance to the next
 * row, and GameEnded deactivates all of them.
 */
using System.Collections.Generic;
using UnityEngine;
using Lornevel;

public class MasterMindBoard : MonoBehaviour
{
	public List<MasterMindRow> rows;

	/// <summary>
	/// Starts at -1 so the first GameStarted moves to row 0.
	/// </summary>
	private int _activeRowIndex = -1;
	public MasterMindRow ActiveRow { get { return rows[_activeRowIndex]; } }

	private void Awake()
	{
		DeActivateAllRows();

		Messenger.AddListener(MasterMindMessages.GameStarted, ActivateNextRow);
		Messenger.AddListener(MasterMindMessages.FeedbackGiven, ActivateNextRow);
		Messenger.AddListener(MasterMindMessages.GameEnded, DeActivateAllRows);
	}

	public void ActivateNextRow()
	{
		_activeRowIndex++;

		// After the last row the index keeps rising, and no row is activated.
		if (_activeRowIndex < rows.Count)
		{
			ActiveRow.SetActiveState(true);
		}
	}

	private void DeActivateAllRows()
	{
		foreach (var row in rows)
		{
			row.SetActiveState(false);
		}
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(MasterMindMessages.GameStarted, ActivateNextRow);
		Messenger.RemoveListener(MasterMindMessages.FeedbackGiven, ActivateNextRow);
		Messenger.RemoveListener(MasterMindMessages.GameEnded, DeActivateAllRows);
	}
}
