/*
 * Shows the broken ship at its cosmic mountain spawn with no behaviour until the far-away glass
 * quest is assigned, then hands over to the fixed-ship loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_BalthasarShip_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_BalthasarShip_ShipFixed_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.AA4_MakeFarAwayGlass); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "BalthasarShipBroken";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
