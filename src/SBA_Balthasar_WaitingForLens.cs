/*
 * After an item is used on the actor, this speaks the far-away glass one-liner and takes the
 * Q_telescope object's b_base telescope out of planet mode.
 */
using Lornevel.Story;
using UnityEngine;

public class SBA_Balthasar_WaitingForLens : DefaultStoryBehaviour
{
	protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
	{
		PlayerOneliners.SpeakOneliner("AA4_LookThroughFarAwayGlass", 1f, true);
		
		GameObject qTelescopeObj = GameObject.Find("Q_telescope");
		GameObject qTelescopeBaseObj = qTelescopeObj.FindChild("b_base");
		qTelescopeBaseObj.GetComponent<QTelescoperoomBehaviour>().SetOnPlanetapieMode(false);
	}
}
