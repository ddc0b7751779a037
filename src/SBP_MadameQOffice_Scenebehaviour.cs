/*
 * Sets the indoor sky through its base class. While alive, it turns collection of
 * ActorId.WrongScrewdriver into the shared collected-screwdriver button action, as the other scene
 * behaviours here do.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_MadameQOffice_Scenebehaviour : SBP_LornevelIndoor_SetSky
{
    private void Awake()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.WrongScrewdriver)
        {
            Actions.PressedButtonAction(SBP_PlanetapieNdotoKoloni_Scenebehaviour.CollectedScrewdriverAction);
        }
    }
}
