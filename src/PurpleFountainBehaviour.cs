/*
 * Purple settings for the fountain base class: an RGB colour of (0.39, 0.07, 0.57), the purple
 * use-target child, the purple-entrance quest, the purple bucket and the dialog played after
 * painting.
 */
using Lornevel.Story;
using UnityEngine;

public class PurpleFountainBehaviour : DierieFountainBehaviour
{
	protected override Color FountainColor
	{
		get { return new Color(0.39f, 0.07f, 0.57f); }
	}

	protected override string TargetName
	{
		get { return "PurpleFountainUseTarget"; }
	}

	protected override QuestId FountainQuest
	{
		get { return QuestId.DA5_OpenPurpleEntrance; }
	}

	protected override ActorId Bucket
	{
		get { return ActorId.BucketPurple; }
	}

	protected override string DialogName
	{
		get { return DialogNames.DA5_UseIconPaarseVerf; }
	}
}
