/*
 * Lets the player pick the letter Sibold will forge. A click starts the dialog stored in the actor
 * state. When the letter dialog ends on a non-neutral node, OnDialogEnded maps the node to a pin
 * letter, stores it with the forging flag cleared, drops any pincode letter from the backpack, and
 * forces a loader check after a successful save.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_Sibold_ChooseLetter : StoryBehaviour
{
	/// <summary>
	/// ChooseLetter_Loader repeats this key's literal, so both must match.
	/// </summary>
	public static readonly string LetterToForgeProperty = "forgeletter";
	public static readonly string DoneForgingProperty = "madepincodeletter";

	/// <summary>
	/// Endings at these nodes change nothing.
	/// </summary>
	static readonly int[] NeutralNodes =
	{
		70,
		74,
	};

	void OnEnable()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	void OnDisable()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	protected override void DoInit()
	{
		var spawnPoint = GameObject.Find(Actor.State.SpawnPoint);
		this.gameObject.transform.position = spawnPoint.transform.position;
		this.gameObject.transform.rotation = spawnPoint.transform.rotation;

		// Highlighted only while the backpack lacks a pincode letter.
		this.Actor.Highlighted = !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PincodeLetter);
	}

	protected override void OnClickInRange()
	{
		GameController.Story.DialogMan.StartDialog(this.Actor.State.CurrentDialog);
	}

	void OnDialogEnded(DialogMessageArgs args)
	{
		if (args.dialog != DialogNames.VA3_SiboldVoldoendeIjzer || NeutralNodes.Contains(args.node))
		{
			return;
		}

		this.Actor.Highlighted = false;

		//Set forge letter
		string letter = GetOwnPincodeMonitor.DiaNodeToPinLetter(args.node);
		this.Actor.State.SetString(LetterToForgeProperty, letter);
		this.Actor.State.SetBool(DoneForgingProperty, false);
		args.ssr.Add(this.Actor.State, false);

		var backpack = GameController.Story.BackPack;
		var scrapIron = backpack.GetFirstActorByObjectId(ActorId.PincodeLetter);
		if (scrapIron != null)
		{
			backpack.Remove(scrapIron.Id, args.ssr);
		}

		args.ssr.AddCallback(r =>
		{
			if(r.SavedSuccesfull)
			{
				this.Actor.ForceLoaderCheck();
			}
		});
	}
}
