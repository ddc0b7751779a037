/*
 * Before the default behaviour runs, this switches the actor's portrait property and prefab to
 * Alfred and submits that state in a save request.
 */
using Lornevel.Story;

public class SBV_Oppervulkama_GiveMissionRepairSwitch : DefaultStoryBehaviour
{
	private static readonly string AlfredPortraitName = "Alfred";
	private static readonly string AlfredPrefabName = "Alfred";

	protected override void DoInit()
	{
		var ssr = new StateSaveRequest();
		Actor.State.SetString(AdditionalActorPortraits.PortraitProperty, AlfredPortraitName);
		Actor.State.Prefab = AlfredPrefabName;
		ssr.Add(Actor.State, false);
		ssr.Execute();

		base.DoInit();
	}
}
