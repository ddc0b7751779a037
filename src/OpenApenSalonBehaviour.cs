/*
 * On click, finds the Speurneus actor and starts the salon sequence on its
 * SBD_Sp0rn0s_OpenApenSalon component.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class OpenApenSalonBehaviour : MonoBehaviour {
    public void OnClick() {
        var speurneus = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Speurneus);

        var speurneusBehaviour = speurneus.ActorInstance.gameObject.GetComponent<SBD_Sp0rn0s_OpenApenSalon>();

        speurneusBehaviour.StartOpenApenSalon();
    }
}
