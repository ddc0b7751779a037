/*
 * Red settings for the fountain base class: an RGB colour of (0.65, 0.08, 0), the red use-target
 * child, the red-entrance quest, the red bucket and the dialog played after painting.
 */
using Lornevel.Story;
using UnityEngine;

public class RedFountainBehaviour : DierieFountainBehaviour
{
	protected override Color FountainColor
	{
		get { return new Color(0.65f, 0.08f, 0f); }
	}

	protected override string TargetName
	{
		get { return "RedFountainUseTarget"; }
	}

	protected override QuestId FountainQuest
	{
		get { return QuestId.DA5_OpenRedEntrance; }
	}

	protected override ActorId Bucket
	{
		get { return ActorId.BucketRed; }
	}

	protected override string DialogName
	{
		get { return DialogNames.DA5_UseIconRodeVerf; }
	}
}
