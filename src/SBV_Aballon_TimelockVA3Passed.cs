/// <summary>
/// Highlights Aballon and, on an in-range click, saves act three as finished before starting that
/// act's closing cutscene.
/// </summary>
public class SBV_Aballon_TimelockVA3Passed : StoryBehaviour
{
	protected override void DoInit()
	{
		Actor.Highlighted = true;
	}

	protected override void OnClickInRange()
	{
		var ssr = new Lornevel.Story.StateSaveRequest();
		GameController.Story.SetActFinished(3, ssr);
		ssr.Execute();

		UIController.StartCutscene(GlobalNames.VernieAct3CutsceneName);
	}
}
