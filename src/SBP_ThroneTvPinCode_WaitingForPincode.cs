/*
 * Highlights the throne pin-code actor and opens PinCodePasswordPanel on click. When access is
 * granted, it plays the throne's Open animation and saves HasThroneBeenOpened on the current scene
 * state. The loader reads that flag to retire this behaviour.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_ThroneTvPinCode_WaitingForPincode : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        UIController.Instance.OpenPanel("PinCodePasswordPanel", delegate(IPanelController p)
        {
            PinCodePasswordPanelController controller = p as PinCodePasswordPanelController;
            // Closing the panel without access, or a panel of another controller type, leaves
            // highlight, animation and scene state unchanged.
            if(controller != null && controller.AccessGranted)
            {
                Actor.Highlighted = false;

                GameObject curGo = GameObject.Find("THRONEROOM");
                GameObject animGo = curGo.FindChild("Throne");
                animGo.GetComponent<Animator>().SetTrigger("Open");

                SceneState state = GameController.Story.SceneStateMan.GetCurrentSceneState();
                state.SetBool(SBP_PlanetapieCyrimexSchool_Scenebehaviour.HasThroneBeenOpened, true);
                StateSaveRequest ssr = new StateSaveRequest();
                ssr.Add(state);
                ssr.Execute();
            }
        });
    }
}
