/*
 * Drives a board through two item uses in order, wallpaper paste first and then the APB poster,
 * and stores each step as a bool on the actor's saved state. DoInit rebuilds the visuals and the
 * use icon from those flags on load. OnItemPicked advances the state when a picked backpack item
 * reaches the board and saves it through the request in the parameters. AllAPBsPosted lets other
 * code ask whether every board of this kind has its poster.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_APBBoardMorten_AcceptAPB : StoryBehaviour
{
	public static readonly string apbAppliedProperty = "apbApplied";
	private static readonly string wallpaperPasteAppliedProperty = "wallpaperPasteApplied";
	/// <summary>
	/// AllAPBsPosted needs exactly this many boards: with 7 or 9 found it returns false, even if
	/// every board found has its poster.
	/// </summary>
	private static readonly int nbAPBBoards = 8;
	public static readonly string APBAppliedMessage = "apbApplied";

	private BackpackItemTarget _target;

	public static bool AllAPBsPosted
	{
		get
		{
			IEnumerable<Actor> actors = GameController.Story.ActorMan.FindActorsByObjectId(ActorId.APBBoardMorten);
			if (actors.Count() == nbAPBBoards)
			{
				bool done = true;
				foreach (Actor actor in actors)
				{
					if (!actor.State.GetBool(apbAppliedProperty))
					{
						done = false;
						break;
					}
				}
				return done;
			}
			return false;
		}
	}
	
	protected override void DoInit()
	{
		// The flags are checked from most to least progress. A board with the poster shows it and
		// gets no icon, and a board with only paste asks for the poster.
		if (Actor.State.GetBool(apbAppliedProperty))
		{
			GetComponent<APBBoardMorten>().ShowApbPoster(false);
		}
		else if (Actor.State.GetBool(wallpaperPasteAppliedProperty))
		{
			GetComponent<APBBoardMorten>().ShowWallpaperPaste(false);
			CreateUseIcon(ActorId.APBMorten);
		}
		else if(GameController.Story.QuestMan.IsAssigned(QuestId.PA3_RestoreTimeline) && 
			GameController.Story.BackPack.ContainsActorByObjectId(ActorId.WallpaperPaste))
		{
			CreateUseIcon(ActorId.WallpaperPaste);
		}
	}

	private void CreateUseIcon(ActorId id)	
	{
		// Replacing any existing target keeps a single use icon on the board.
		if (_target != null)
		{
			Destroy(_target);
		}
		_target = gameObject.AddComponent<BackpackItemTarget>();
		_target.Init(Info.UseIconAnchor, id);
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		Destroy(_target);
		_target = null;

		if (ipp.pickedItem.ActorId == ActorId.WallpaperPaste)
		{
			Actor.State.SetBool(wallpaperPasteAppliedProperty, true);
			ipp.ssr.Add(Actor.State, false);
			GetComponent<APBBoardMorten>().ShowWallpaperPaste(true);
			CreateUseIcon(ActorId.APBMorten);
		}

		if (ipp.pickedItem.ActorId == ActorId.APBMorten)
		{
			Actor.State.SetBool(apbAppliedProperty, true);
			ipp.ssr.Add(Actor.State, false);
			// Only the poster is taken out of the backpack at this step.
			GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
			GetComponent<APBBoardMorten>().ShowApbPoster(true);
			Messenger.Broadcast(APBAppliedMessage);
			Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
		}
	}
}
