/*
 * Highlights the table. On the first click in range it moves the design actor's saved state to the
 * table's output spawn, marks it as drawn, saves, and plays the drawing animation. When the
 * animation ends, the design actor is initialized again so it shows up at that spawn.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_DrawingTable_DrawUpWasilangoRayDesign : StoryBehaviour
{
	private static readonly string DoneDrawingProperty = "CreatedByDrawingTable";
	
	private EtceteraDrawingTable _tableBehaviour;
	private Actor _designWasilangoRay;
	/// <summary>
	/// This is set on the first click, so later clicks do nothing, even when the design had already
	/// been drawn.
	/// </summary>
	private bool _triggered;

	protected override void DoInit()
	{
		_tableBehaviour = GetComponent<EtceteraDrawingTable>();
		Actor.Highlighted = true;
	}

	protected override void OnClickInRange()
	{
		if (!_triggered)
		{
			_triggered = true;
			Actor.Highlighted = false;

			_designWasilangoRay = GameController.Story.ActorMan.FindActorByObjectId(ActorId.DesignWasilangoRay);
			ActorState state = _designWasilangoRay.State;
			
			if (!state.GetBool(DoneDrawingProperty))
			{
				StateSaveRequest ssr = new StateSaveRequest();

				state.CurrentScene = GlobalNames.EtceteraSceneName;
				state.SpawnPoint = "DrawingTableOutDesignSpawn";
				state.SetBool(DoneDrawingProperty, true);
				ssr.Add(state, false);
				ssr.Execute();

				_tableBehaviour.AnimateDrawing(DoneDrawing);
			}
		}
	}

	private void DoneDrawing()
	{
		_designWasilangoRay.ForceInitialize();
	}
}
