/*
 * Handles the door while it can still be opened. It is highlighted on init, and a click in range
 * saves an "Opened" flag, plays the gate cutscene, then asks the actor to re-check its loader.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_DecompressionChamberDoor_Openable : StoryBehaviour
{
	public SBA_DecompressionChamberDoor_Openable ()
	{
	}

	override protected void DoInit ()
	{
		Actor.Highlighted = true;
	}

	override protected void OnClickInRange ()
	{
		base.OnClickInRange ();

		CutscenePanelParams param = new CutscenePanelParams {
			AssetBundleName = GlobalNames.AA1OpenGateCutscene,
		};

		StateSaveRequest ssr = new StateSaveRequest ();
		// The flag is saved before the cutscene starts, so the loader's IsReadyForNextBehaviour
		// already reads true when OnCutsceneEnded forces the check.
		Actor.State.SetBool ("Opened", true);
		ssr.Add (Actor.State, false);
		ssr.Execute ();
		UIController.StartCutscene (param, OnCutsceneEnded);
	}

	void OnCutsceneEnded (IPanelController obj)
	{
		Actor.ForceLoaderCheck ();
	}
}
