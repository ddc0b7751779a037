/*
 * Drawing table behaviour that acts on the first click in range. It moves the fire starter design
 * actor to the Etcetera scene as a CollectibleItem at the table's output spawn, sets its drawn
 * flag and saves that state. It then plays the drawing animation and calls ForceInitialize on the
 * design actor when the animation ends. The static DrewFireStarterDesign reads the same flag for
 * the loader.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_DrawingTable_DrawUpFireStarterDesign
    : StoryBehaviour
{
    private static readonly string DoneDrawingProperty = "CreatedByDrawingTable";

    public static bool DrewFireStarterDesign => GameController.Story.ActorMan
        .FindActorByObjectId(ActorId.DesignFirestarter).State.GetBool(DoneDrawingProperty);

    private bool _triggered;
    private EtceteraDrawingTable _tableBehaviour;
    private Actor _designFireStarter;

    protected override void DoInit()
    {
        _tableBehaviour = GetComponent<EtceteraDrawingTable>();

        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        // _triggered stops repeat clicks on this instance, while the saved flag below stops a
        // second drawing across reloads.
        if (!_triggered)
        {
            _triggered = true;
            _designFireStarter = GameController.Story.ActorMan.FindActorByObjectId(ActorId.DesignFirestarter);

            var state = _designFireStarter.State;

            if (!state.GetBool(DoneDrawingProperty))
            {
                var ssr = new StateSaveRequest();

                state.CurrentScene = GlobalNames.EtceteraSceneName;
                state.SpawnPoint = "DrawingTableOutDesignSpawn";
                state.CurrentBehaviour = "CollectibleItem";
                state.SetBool(DoneDrawingProperty, true);

                // The state is written and executed before the animation starts, so the flag is
                // saved even if the animation never finishes.
                ssr.Add(state, false);
                ssr.Execute();

                _tableBehaviour.AnimateDrawing(DoneDrawing);

                Actor.Highlighted = false;
            }
        }
    }

    void DoneDrawing()
    {
        _designFireStarter.ForceInitialize();
    }
}
