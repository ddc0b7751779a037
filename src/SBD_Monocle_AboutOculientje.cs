/*
 * Sets up four numbered oneliners for this actor on each init, and ends its waypoint walk and
 * rechecks its loader once the DA5_NoodzaakVerrekijker dialog ends.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBD_Monocle_AboutOculientje : StoryBehaviour
{
	private void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	private void OnDialogEnded(DialogMessageArgs args)
	{
		// Walking stops when this dialog ends, and the loader check lets the DetectPlayer loader
		// take over.
		if (args.dialog == DialogNames.DA5_NoodzaakVerrekijker)
		{
			GetComponent<WaypointFollower>().StopTraversal(true);
			Actor.ForceLoaderCheck();
		}
	}

	protected override void DoInit()
	{
		// The component is added only when absent, so repeated inits reuse one instance.
		if (GetComponent<ActorOneliners>() == null)
		{
			gameObject.AddComponent<ActorOneliners>();
		}

		// Range(0, 4) yields keys oneliner_Monocle_A5_0 through oneliner_Monocle_A5_3, replacing
		// any earlier array.
		GetComponent<ActorOneliners>().oneliners =
			Enumerable.Range(0, 4).Select(i => "oneliner_Monocle_A5_" + i).ToArray();
	}
}
