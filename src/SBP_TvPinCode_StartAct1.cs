/*
 * Highlights the TV. When it is clicked without the pin code tablet in the backpack, it opens the
 * pin code panel in generate mode. If the tablet is in the backpack when the panel closes, it
 * records the Planetapie landing in the level state, saves it and plays the rocket landing
 * cutscene, which leads to the corridor.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_TvPinCode_StartAct1 : StoryBehaviour
{
    static readonly string LandedOnPlanetapieState = "LandedOnPlanetapie";

    public static bool LandedOnPlanetapie { 
        get {
            return (GameController.Story.GetLevelState ().GetBool (LandedOnPlanetapieState));
        }
    }

    protected override void DoInit ()
    {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange ()
    {
        if (!GameController.Story.BackPack.ContainsActorByObjectId (ActorId.PinCodeTablet))
        {
            var pars = new PinCodePasswordPanelParams ()
            {
                generatePincodeMode = true
            };
            Lornevel.MonoSingleton<UIController>.Instance.OpenPanel ("PinCodePasswordPanel", pars, (p) => {
                // The panel can close without the tablet being obtained; then nothing changes and
                // the TV stays highlighted for another try.
                if (GameController.Story.BackPack.ContainsActorByObjectId (ActorId.PinCodeTablet))
                {
                    Actor.Highlighted = false;
                    var levelState = GameController.Story.GetLevelState ();
                    levelState.SetBool (LandedOnPlanetapieState, true);
                    StateSaveRequest.SaveState (levelState);
                    var parameters = new CutscenePanelParams ()
                    {
                        AssetBundleName = GlobalNames.PA1RocketLandingCutscene,
                        NextScene = GlobalNames.CorridorSceneName,
                        SpawnPoint = "PlayerAtPlanetapieDoor"
                    };
                    // After the cutscene, the actor's loader is rechecked.
                    UIController.StartCutscene (parameters, (_) => Actor.ForceLoaderCheck ());
                }
                return;
            });
        }
    }
}
