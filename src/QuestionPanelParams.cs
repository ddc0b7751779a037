/*
 * Carries the message text, the panel type, and either an audio clip name or a clip for the
 * question panel.
 */
using UnityEngine;

public class QuestionPanelParams
{
	public string Text
	{
		get;
		set;
	}

	public string ClipName
	{
		get;
		set;
	}

	public QuestionPanelType PanelType
	{
		get;
		set;
	}

	public AudioClip audioClip
	{
		get;
		set;
	}
}
