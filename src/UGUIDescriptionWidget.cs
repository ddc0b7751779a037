/*
 * Fills the title and description texts from the display. A coroutine started on the widget then
 * loads the displayed actor's audio and plays its tooltip clip, followed by its description clip.
 * A missing clip is logged and skipped without stopping the other one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UGUIDescriptionWidget : Widget
{
	private static readonly float TooltipDescriptionPause = 0.5f;

	public Text itemTitle;
	public Text itemDescription;

	#region implemented abstract members of Widget

	public override void SetDisplayObject (WidgetDisplay display)
	{
		itemTitle.text = display.Title;
		itemDescription.text = display.Description;

		Lornevel.Story.Actor actor = (display as ActorDisplay).Actor;
		ActorAudio actorAudio = actor.ActorInstance.GetComponent<ActorAudio>();

		StartCoroutine( PlayAudio(actorAudio) );
	}

	private IEnumerator PlayAudio (ActorAudio actorAudio)
	{
		actorAudio.LoadAudio();

		// Polls once per frame. Nothing ends this wait except IsLoaded becoming true.
		while( !actorAudio.IsLoaded )
		{
			yield return null;
		}

		if(!actorAudio.IsAvailable)
		{
			yield break;
		}

		// Check for null
		if(actorAudio.Tooltip == null)
		{
			Debug.LogWarningFormat("Tooltip audio for {0} is missing", actorAudio.ActorKey);
		}
		else
		{
			DisplayPanel.PlayAudio(actorAudio.Tooltip, true);
			// With a 2 s tooltip clip, the description starts 2.5 s later: the clip length plus
			// TooltipDescriptionPause.
			yield return new WaitForSeconds( actorAudio.Tooltip.length + TooltipDescriptionPause );
		}

		// Check for null
		if(actorAudio.Description == null)
		{
			Debug.LogWarningFormat("Description audio for {0} is missing", actorAudio.ActorKey);
		}
		else
		{
			DisplayPanel.PlayAudio(actorAudio.Description, true);
		}
	}

	#endregion
}
